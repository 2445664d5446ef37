using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows;
using DSUtilities;
using System.Media;
using DsServiceController;

namespace Layout
{
	enum Alignment
	{
		/// <summary>
		/// As the zero value, Left is the default for any unset Alignment.
		/// </summary>
		Left,
	}
}
