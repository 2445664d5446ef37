/*
 * Builds the program's camera list once from the saved camera settings and hands out that same
 * list on every later call.
 */
using System.Collections.Generic;
using System.Linq;
using AppRuntime;
using Cameras.Gdip;
using MonitoringCore;

namespace WebCamMonitor
{
    /// <summary>
    /// The program's cameras: one per configured camera, created once.
    /// </summary>
    internal static class CameraRegistry
    {
        private static List<MonitoredCamera> cameras;

        internal static IReadOnlyList<MonitoredCamera> GetCameras()
        {
            // Each settings entry is wrapped in a SimulatedCamera inside a MonitoredCamera, in
            // settings order.
            return cameras ?? (cameras = AppHost.GetCurrent().GetApplicationSettings().Cameras
                .Select(settings => new MonitoredCamera(new SimulatedCamera(settings)))
                .ToList());
        }
    }
}
