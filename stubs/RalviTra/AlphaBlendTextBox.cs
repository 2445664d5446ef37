// Stand-in for the third-party alpha-blended text box: a TextBox that keeps its background colour
// opaque and holds the background's alpha apart, in BackAlpha. A transparent colour is kept as
// opaque white. The stand-in shows the colour without blending it.
using System.Drawing;
using System.Windows.Forms;

namespace RalviTra
{
    public class AlphaBlendTextBox : TextBox
    {
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = Color.FromArgb(255, value); }
        }

        public int BackAlpha { get; set; } = 255;
    }
}
