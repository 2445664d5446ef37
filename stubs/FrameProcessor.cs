// Stand-in for the frame processing library: a rotation filter that turns each frame by the
// settings' angle while rotation is on.
using System;
using System.Drawing;
using Cameras.Settings;

namespace FrameProcessor
{
    public sealed class FrameFilterFactory
    {
        public static FrameFilterFactory Instance { get; } = new FrameFilterFactory();

        public IFrameFilter CreateRotationFilter(IRotationSettings settings)
        {
            return new RotationFilter(settings);
        }
    }

    public interface IFrameFilter : IDisposable
    {
        void ProcessFrame(ref Image frame, DateTime time);
    }

    internal sealed class RotationFilter : IFrameFilter
    {
        private readonly IRotationSettings settings;

        public RotationFilter(IRotationSettings settings)
        {
            this.settings = settings;
        }

        /// <summary>Replaces the frame with a copy turned clockwise by the angle, on a canvas that holds all of it.</summary>
        public void ProcessFrame(ref Image frame, DateTime time)
        {
            if (!settings.EnableRotation || settings.RotationAngle % 360 == 0)
            {
                return;
            }
            double radians = settings.RotationAngle * Math.PI / 180;
            double cos = Math.Abs(Math.Cos(radians));
            double sin = Math.Abs(Math.Sin(radians));
            var rotated = new Bitmap((int)Math.Round(frame.Width * cos + frame.Height * sin), (int)Math.Round(frame.Width * sin + frame.Height * cos));
            using (Graphics graphics = Graphics.FromImage(rotated))
            {
                graphics.TranslateTransform(rotated.Width / 2f, rotated.Height / 2f);
                graphics.RotateTransform(settings.RotationAngle);
                graphics.DrawImage(frame, -frame.Width / 2f, -frame.Height / 2f, frame.Width, frame.Height);
            }
            frame.Dispose();
            frame = rotated;
        }

        public void Dispose()
        {
        }
    }
}
