// Stand-in for the motion detection library. The motion level of a frame is the percentage of
// the counted pixels whose grey value changed by more than a threshold since the previous
// frame. The mask areas decide which cells of the frame are counted: those outside every area,
// or, with an inverted mask, those inside one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace FrameMotionDetector
{
    public sealed class MotionDetectorFactory
    {
        public static MotionDetectorFactory Instance { get; } = new MotionDetectorFactory();

        public IMotionDetector CreateMotionDetector()
        {
            return new MotionDetector();
        }
    }

    public interface IMotionDetector : IDisposable
    {
        double MotionTrigger { get; set; }

        Size FrameDimension { get; set; }

        void SetMaskCells(List<MaskArea> maskAreas);

        MotionDetectionResult DetectMotion(Image frame);

        void Reset();
    }

    public class MaskArea
    {
        public PointF[] Points { get; set; }

        public bool IsInverted { get; set; }
    }

    public class MotionDetectionResult
    {
        public MotionDetectionResult(double motionLevel)
        {
            MotionLevel = motionLevel;
        }

        /// <summary>Percentage, 0 to 100.</summary>
        public double MotionLevel { get; }
    }

    internal sealed class MotionDetector : IMotionDetector
    {
        private const int CellSize = 8;
        private const int GreyThreshold = 25;
        private byte[] previous;
        private Size previousSize;
        private bool[,] counted;

        public double MotionTrigger { get; set; }

        public Size FrameDimension { get; set; }

        public void SetMaskCells(List<MaskArea> maskAreas)
        {
            int columns = (FrameDimension.Width + CellSize - 1) / CellSize;
            int rows = (FrameDimension.Height + CellSize - 1) / CellSize;
            counted = new bool[columns, rows];
            bool inverted = maskAreas.Count > 0 && maskAreas[0].IsInverted;
            var paths = new List<GraphicsPath>();
            foreach (MaskArea area in maskAreas)
            {
                var path = new GraphicsPath();
                path.AddPolygon(area.Points);
                paths.Add(path);
            }
            for (int column = 0; column < columns; column++)
            {
                for (int row = 0; row < rows; row++)
                {
                    var centre = new PointF(column * CellSize + CellSize / 2f, row * CellSize + CellSize / 2f);
                    bool inside = paths.Exists(path => path.IsVisible(centre));
                    counted[column, row] = maskAreas.Count == 0 || inside == inverted;
                }
            }
            paths.ForEach(path => path.Dispose());
        }

        public MotionDetectionResult DetectMotion(Image frame)
        {
            byte[] grey = ToGrey(frame);
            byte[] last = previous;
            bool sameSize = previousSize == frame.Size;
            previous = grey;
            previousSize = frame.Size;
            if (last == null || !sameSize)
            {
                return new MotionDetectionResult(0);
            }
            int total = 0;
            int changed = 0;
            for (int y = 0; y < frame.Height; y++)
            {
                for (int x = 0; x < frame.Width; x++)
                {
                    if (!IsCounted(x, y))
                    {
                        continue;
                    }
                    total++;
                    int i = y * frame.Width + x;
                    if (Math.Abs(grey[i] - last[i]) > GreyThreshold)
                    {
                        changed++;
                    }
                }
            }
            return new MotionDetectionResult(total == 0 ? 0 : 100.0 * changed / total);
        }

        public void Reset()
        {
            previous = null;
        }

        public void Dispose()
        {
            previous = null;
        }

        private bool IsCounted(int x, int y)
        {
            if (counted == null)
            {
                return true;
            }
            int column = x / CellSize;
            int row = y / CellSize;
            return column >= counted.GetLength(0) || row >= counted.GetLength(1) || counted[column, row];
        }

        private static byte[] ToGrey(Image frame)
        {
            using (var bitmap = new Bitmap(frame))
            {
                var bounds = new Rectangle(Point.Empty, bitmap.Size);
                BitmapData data = bitmap.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                var pixels = new int[bitmap.Width * bitmap.Height];
                for (int row = 0; row < bitmap.Height; row++)
                {
                    Marshal.Copy(data.Scan0 + row * data.Stride, pixels, row * bitmap.Width, bitmap.Width);
                }
                bitmap.UnlockBits(data);
                var grey = new byte[pixels.Length];
                for (int i = 0; i < pixels.Length; i++)
                {
                    int pixel = pixels[i];
                    grey[i] = (byte)((((pixel >> 16) & 0xFF) * 299 + ((pixel >> 8) & 0xFF) * 587 + (pixel & 0xFF) * 114) / 1000);
                }
                return grey;
            }
        }
    }
}
