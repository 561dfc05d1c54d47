/*
 * Front end for logging: each level from Debug to Fatal has a message overload and an exception
 * overload, and all of them funnel into Save. Save builds an MHLog stamped with the module name
 * and UTC time and hands it to ClientLogManager's queue. Nothing is sent while the caller waits;
 * upload happens later on the manager's background task, so records logged before initialization
 * stay queued.
 */
using XFoundationOpen.Models;

namespace XFoundationOpen.LogSystem
{
    public class XLog
    {
        public XLog(Type t)
        {
            // Type.ToString gives the namespace-qualified name, e.g.
            // XFoundationOpen.LogSystem.ClientLogManager.
            ModuleName = t.ToString();
        }

        public XLog(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; }

        /// <summary>
        /// Walks the InnerException chain, writing message, type and stack trace for each level,
        /// with a separator between levels. For example, an outer error wrapping one inner error
        /// gives two blocks and one separator line. A null input returns an empty string.
        /// </summary>
        private static string FormatException(Exception x)
        {
            string msg = String.Empty;

            while (x != null)
            {
                msg += x.Message + " (" + x.GetType().ToString() + ")" + Environment.NewLine;
                msg += x.StackTrace + Environment.NewLine;

                x = x.InnerException;

                if (x != null)
                {
                    msg += "------ Inner exception ------" + Environment.NewLine;
                }
            }
            return msg;
        }

        public void Debug(string title, string? description = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Debug, title, description, businessID, tag);
        }

        public void Debug(Exception e, string? title = null, long businessID = 0, string? tag = null)
        {
            // Exception overloads use the exception message as title when none is given, and the
            // formatted chain as description.
            Save(ELogLevel.Debug, title ?? e.Message, FormatException(e), businessID, tag);
        }

        public void Trace(string title, string? description = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Trace, title, description, businessID, tag);
        }

        public void Trace(Exception e, string? title = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Trace, title ?? e.Message, FormatException(e), businessID, tag);
        }

        public void Infor(string title, string? description = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Information, title, description, businessID, tag);
        }

        public void Infor(Exception e, string? title = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Information, title ?? e.Message, FormatException(e), businessID, tag);
        }

        public void Warn(string title, string? description = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Warn, title, description, businessID, tag);
        }

        public void Warn(Exception e, string? title = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Warn, title ?? e.Message, FormatException(e), businessID, tag);
        }

        public void Error(string title, string? description = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Error, title, description, businessID, tag);
        }

        public void Error(Exception e, string? title = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Error, title ?? e.Message, FormatException(e), businessID, tag);
        }

        public void Fatal(string title, string? description = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Fatal, title, description, businessID, tag);
        }

        public void Fatal(Exception e, string? title = null, long businessID = 0, string? tag = null)
        {
            Save(ELogLevel.Fatal, title ?? e.Message, FormatException(e), businessID, tag);
        }

        public void Save(ELogLevel level, string title, string? description, long businessID = 0, string? tag = null)
        {
            // Null title, description and tag become empty strings, so this path stores no nulls
            // in those fields.
            Save(new MHLog()
            {
                Module = ModuleName,
                Level = level,
                Title = title ?? string.Empty,
                Description = description ?? string.Empty,
                BusinessID = businessID,
                Tag = tag ?? string.Empty,
                LogUtcTime = DateTime.UtcNow,
            });
        }

        /// <summary>
        /// Only enqueues; the record is stored as given, so a caller building its own MHLog must
        /// set Module and LogUtcTime itself.
        /// </summary>
        public void Save(MHLog log)
        {
            // 将所有需要写入的日志全部放到一个队列中
            ClientLogManager.Instance.AppendLogToQueue(log);
        }
    }
}
