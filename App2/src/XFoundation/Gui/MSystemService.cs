/*
 * A plain data model for one Windows service, filled from a ServiceController snapshot and not
 * updated afterwards. Name fields start as empty strings, and Description returns the display name
 * rather than a separate description.
 */
namespace XFoundation.Gui
{
    public class MSystemService
    {
        private System.ServiceProcess.ServiceStartMode startType;
        private System.ServiceProcess.ServiceControllerStatus status;

        public string ServiceName
        {
            get { return serviceName; }
            set { serviceName = value; }
        }
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }
        public string Description => DisplayName;
        public System.ServiceProcess.ServiceStartMode StartType
        {
            get { return startType; }
            set { startType = value; }
        }
        public System.ServiceProcess.ServiceControllerStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        private string serviceName = string.Empty;
        private string displayName = string.Empty;
    }
}
