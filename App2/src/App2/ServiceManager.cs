/*
 * Reads and controls Windows services through ServiceController. Listing copies each service's
 * name, display name, start type and status into a plain model and disposes the controller at
 * once, so callers hold no handles. Start and stop look up a live controller by name, ignoring
 * case, and send the request. They return false only when no service of that name exists.
 */
using System.Linq;

namespace App2
{
    internal class ServiceManager
    {
        /// <summary>
        /// Searches a fresh snapshot on each call and returns null when no service name matches.
        /// </summary>
        public static XFoundation.Gui.MSystemService FindService(string serviceName) => GetAllServices().FirstOrDefault(service => service.ServiceName.Equals(serviceName, System.StringComparison.InvariantCultureIgnoreCase));

        public static System.Collections.Generic.List<XFoundation.Gui.MSystemService> GetAllServices()
        {
            System.Collections.Generic.List<XFoundation.Gui.MSystemService> list = new System.Collections.Generic.List<XFoundation.Gui.MSystemService>();
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            foreach (System.ServiceProcess.ServiceController controller in services)
            {
                list.Add(new XFoundation.Gui.MSystemService() {
                    ServiceName = controller.ServiceName,
                    DisplayName = controller.DisplayName,
                    StartType = controller.StartType,
                    Status = controller.Status
                });
                controller.Dispose();
            }
            return list;
        }
        /// <summary>
        /// Returns the first match without disposing it, so the caller owns it and must dispose it;
        /// controllers checked before the match are disposed here.
        /// </summary>
        private static System.ServiceProcess.ServiceController FindController(string serviceName)
        {
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            foreach (System.ServiceProcess.ServiceController controller in services)
            {
                if (controller.ServiceName.Equals(serviceName, System.StringComparison.InvariantCultureIgnoreCase))
                {
                    return controller;
                }
                controller.Dispose();
            }
            return null;
        }

        public static bool StartServiceByName(string serviceName)
        {
            using System.ServiceProcess.ServiceController controller = FindController(serviceName);
            if (controller is not null)
            {
                // Start only sends the request and does not wait, so true means the service was
                // found, not that it is running; errors from the service manager propagate to the
                // caller.
                controller.Start();
                return true;
            }
            return false;
        }
        public static bool StartService(XFoundation.Gui.MSystemService service) => StartServiceByName(service.ServiceName);

        public static bool StopServiceByName(string serviceName)
        {
            using System.ServiceProcess.ServiceController controller = FindController(serviceName);
            if (controller is not null)
            {
                controller.Stop();
                return true;
            }
            return false;
        }
        public static bool StopService(XFoundation.Gui.MSystemService service) => StopServiceByName(service.ServiceName);
    }
}
