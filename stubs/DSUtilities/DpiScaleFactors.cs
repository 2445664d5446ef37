// Stand-in for the DPI helper of the product's shared UI library: the screen's DPI over 96.
using System;
using System.Drawing;

namespace DSUtilities
{
    public static class DpiScaleFactors
    {
        private static readonly Lazy<SizeF> Dpi = new Lazy<SizeF>(() =>
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
            {
                return new SizeF(graphics.DpiX, graphics.DpiY);
            }
        });

        public static double ScaleFactorX
        {
            get { return Dpi.Value.Width / 96.0; }
        }

        public static double ScaleFactorY
        {
            get { return Dpi.Value.Height / 96.0; }
        }
    }
}
