/*
 * Public entry point for log setup: passes the system code, password and servers to the shared
 * ClientLogManager, and dumps still-queued records to a file.
 */
using XFoundationOpen.CommonModels;
using XFoundationOpen.Exceptions;

namespace XFoundationOpen.LogSystem
{
    public class BelvoTorLogSystem
    {
        public static void Initialize(EBusinessSystemType system, string password, params string[] servers)
        {
            // The enum member name becomes the system code, e.g. SupportSystem.
            ClientLogManager.Instance.Initialize(system.ToString(), password, servers);
        }

        public static void Initialize(string systemCode, string password, params string[] servers)
        {
            ClientLogManager.Instance.Initialize(systemCode, password, servers);
        }
        
        public static int DumpFinalLogs(int maxLogs, string filename = "")
        {
            if (string.IsNullOrEmpty(filename))
            {
                // Without a filename, the dump goes beside the executable, or to the temp folder
                // if that directory is missing, and is named by local time as yyyyMMddHHmmss.hlog.
                var binLocation = Path.GetDirectoryName(Environment.ProcessPath) ?? Environment.CurrentDirectory;
                if (!Directory.Exists(binLocation))
                {
                    binLocation = Path.GetTempPath();
                }

                filename = Path.Combine(binLocation, DateTime.Now.ToString("yyyyMMddHHmmss") + ".hlog");
            }
            return ClientLogManager.Instance.DumpFinalLogsTo(maxLogs, filename);
        }
    }
}
