// Stand-in for the third-party alpha-blended text box: a TextBox that keeps the alpha of its
// background and accepts a transparent background colour.
using System.Windows.Forms;

namespace RalviTra
{
    public class AlphaBlendTextBox : TextBox
    {
        private int backAlpha = 255;

        public AlphaBlendTextBox()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        public int BackAlpha
        {
            get { return backAlpha; }
            set
            {
                backAlpha = value;
                Invalidate();
            }
        }
    }
}
