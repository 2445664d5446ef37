using System.Drawing;
using System.Windows.Forms;

namespace WebCamMonitor.MainUI
{
    /// <summary>
    /// A borderless window that shows an image beside its anchor control.
    /// </summary>
    internal sealed class ImageToolTip : Form
    {
        public ImageToolTip(Image image, Control anchor)
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            BackgroundImage = image;
            ClientSize = image.Size;
            Location = anchor.PointToScreen(new Point(anchor.Width + 4, 0));
        }
    }
}
