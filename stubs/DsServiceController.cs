// Stand-in for the Windows service manager: the state of each service is kept in memory for the
// process, and every service starts stopped.
using System.Collections.Generic;

namespace DsServiceController
{
    public enum ServiceType
    {
        WebCamMonSvc
    }

    public class ServiceController
    {
        private static readonly HashSet<ServiceType> Running = new HashSet<ServiceType>();

        public void Start(ServiceType service)
        {
            lock (Running)
            {
                Running.Add(service);
            }
        }

        public bool IsStopped(ServiceType service)
        {
            lock (Running)
            {
                return !Running.Contains(service);
            }
        }

        internal void Stop(ServiceType service)
        {
            lock (Running)
            {
                Running.Remove(service);
            }
        }
    }
}
