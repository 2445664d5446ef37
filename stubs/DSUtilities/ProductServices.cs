// Stand-in for the product's help viewer: names the requested help topic in a message box.
using System.Windows.Forms;

namespace DSUtilities
{
    public sealed class ProductServices
    {
        public static ProductServices Instance { get; } = new ProductServices();

        public void ShowHelpGuide(string topic)
        {
            MessageBox.Show(topic, "Help", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
