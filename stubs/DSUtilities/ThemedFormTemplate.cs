// Stand-in for the form template of the product's shared UI library: a heading, a control area
// that fills the form and a command area along the bottom for the dialog buttons.
using System.Drawing;
using System.Windows.Forms;

namespace DSUtilities.Templates
{
    public class ThemedFormTemplate : Form
    {
        protected Label lblHeading;
        protected Panel pnlControlArea;
        protected Panel pnlCommandArea;

        public ThemedFormTemplate()
        {
            lblHeading = new Label { Name = "lblHeading", Dock = DockStyle.Top, Height = 36, Padding = new Padding(8, 0, 0, 0), TextAlign = ContentAlignment.MiddleLeft };
            lblHeading.Font = new Font(lblHeading.Font.FontFamily, 11f, FontStyle.Bold);
            pnlControlArea = new Panel { Name = "pnlControlArea", Dock = DockStyle.Fill };
            pnlCommandArea = new Panel { Name = "pnlCommandArea", Dock = DockStyle.Bottom, Height = 44 };
            pnlControlArea.Controls.Add(lblHeading);
            Controls.Add(pnlControlArea);
            Controls.Add(pnlCommandArea);
        }
    }
}
