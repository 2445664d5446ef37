/*
 * Displays the latest preview frame of a camera, rotated about the panel centre and scaled to fit.
 * Setting Camera swaps the frame stream and its handler. OnNewFrameArrived replaces the stored
 * image under frameLock and asks the UI thread to repaint, and OnPaint draws that image under the
 * same lock. The panel owns each frame it stores: it disposes the one it replaces, and the last
 * one on Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Cameras.Gdip;
using Cameras.Settings;

namespace ThumbnailStripControl
{
    /// <summary>
    /// Shows a camera's preview frames, turned by the rotation angle and scaled to fit, with the
    /// monitoring mask areas over them when masking is on.
    /// </summary>
    internal sealed class CameraPreviewPanel : Panel
    {
        /// <summary>
        /// Guards frame between the stream's event, painting and disposal.
        /// </summary>
        private readonly object frameLock = new object();
        private IGdipCamera camera;
        private IFrameStream frameStream;
        private Image frame;

        public CameraPreviewPanel()
        {
            DoubleBuffered = true;
        }

        public IGdipCamera Camera
        {
            get { return camera; }
            set
            {
                // The old stream is detached and disposed first, so frames from a previous camera
                // stop arriving.
                StopFrameStream();
                camera = value;
                if (camera != null)
                {
                    frameStream = camera.CreatePreviewFrameStream();
                    frameStream.NewFrameArrived += OnNewFrameArrived;
                }
            }
        }

        public bool EnableMaskArea { get; set; }

        public bool IsToShowRetryLinkLabel { get; set; }

        public IMonitoringSettings MonitoringSettings { get; set; }

        /// <summary>Clockwise, in degrees.</summary>
        public int RotationAngle { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            lock (frameLock)
            {
                if (frame == null)
                {
                    return;
                }
                // Fits the frame without cropping: a 640×480 frame in a 400×300 panel gives
                // min(0.625, 0.625) = 0.625.
                float scale = Math.Min(ClientSize.Width / (float)frame.Width, ClientSize.Height / (float)frame.Height);
                // These transforms act on drawn points in reverse order of the calls: the frame is
                // centred on its own middle, scaled, rotated, and then moved to the panel centre.
                e.Graphics.TranslateTransform(ClientSize.Width / 2f, ClientSize.Height / 2f);
                e.Graphics.RotateTransform(RotationAngle);
                e.Graphics.ScaleTransform(scale, scale);
                e.Graphics.TranslateTransform(-frame.Width / 2f, -frame.Height / 2f);
                e.Graphics.DrawImage(frame, 0, 0, frame.Width, frame.Height);
                if (EnableMaskArea && MonitoringSettings != null)
                {
                    using (var maskBrush = new SolidBrush(Color.FromArgb(96, Color.Blue)))
                    {
                        // Mask polygons are in frame coordinates, so they go through the same
                        // transform as the image.
                        MonitoringSettings.MaskAreaList.ForEach(area => e.Graphics.FillPolygon(maskBrush, area));
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopFrameStream();
                lock (frameLock)
                {
                    frame?.Dispose();
                    frame = null;
                }
            }
            base.Dispose(disposing);
        }

        private void OnNewFrameArrived(object sender, NewFrameArrivedEventArgs2 e)
        {
            Image previous;
            lock (frameLock)
            {
                previous = frame;
                frame = e.Frame;
            }
            // The old image is disposed outside the lock, once it can no longer be painted.
            previous?.Dispose();
            // BeginInvoke needs a window handle; with one, the repaint is queued on the UI thread
            // instead of running on the thread that raised the event.
            if (IsHandleCreated)
            {
                BeginInvoke(new Action(Invalidate));
            }
        }

        private void StopFrameStream()
        {
            if (frameStream == null)
            {
                return;
            }
            frameStream.NewFrameArrived -= OnNewFrameArrived;
            frameStream.Dispose();
            frameStream = null;
        }
    }
}
