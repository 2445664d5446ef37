using System;
using System.Linq;
using System.Windows.Forms;
using AppRuntime;
using CameraAdapters;
using Cameras.Settings.Ex;
using MonitoringCore;

namespace WebCamMonitor
{
    internal static class Program
    {
        /// <summary>
        /// Loads the settings, starts capture on the enabled cameras, resumes their suspended
        /// broadcasts and shows the main window; on exit the cameras are released and the
        /// settings saved.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var cameras = CameraRegistry.GetCameras();
            foreach (MonitoredCamera camera in cameras.Where(camera => !((CameraSettingsDecor)camera.Settings).Disabled))
            {
                camera.StartCapture();
            }
            CameraAdapterBase.ResumeSuspendedBroadcasts(cameras);
            Application.Run(new MainForm());
            foreach (MonitoredCamera camera in cameras)
            {
                camera.Dispose();
            }
            AppHost.GetCurrent().Save();
        }
    }
}
