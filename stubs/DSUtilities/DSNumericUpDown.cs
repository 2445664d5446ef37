// Stand-in for the numeric up-down control of the product's shared UI library.
using System.Windows.Forms;

namespace DSUtilities.Controls
{
    public class DSNumericUpDown : NumericUpDown
    {
    }
}
