using System.Drawing;

namespace WebCamMonitor.Properties
{
    /// <summary>
    /// The program's images: blank placeholders of the sizes they are shown at.
    /// </summary>
    internal static class Resources
    {
        internal static Image InfoIcon
        {
            get { return new Bitmap(16, 16); }
        }

        internal static Image SampleImage1
        {
            get { return new Bitmap(240, 180); }
        }

        internal static Image SampleImage2
        {
            get { return new Bitmap(240, 180); }
        }
    }
}
