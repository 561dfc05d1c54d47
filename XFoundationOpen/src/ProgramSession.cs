/*
 * Reports the program's status to the log at start, on each timer tick and at disposal, and then
 * writes the final logs. The timer callback and Dispose both lock on the status object, so a
 * tick's report never interleaves with the end report, and the ended flag set under that lock
 * stops any later tick.
 */
using System.Reflection;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;

namespace XFoundationOpen;

/// <summary>
/// 程序会话。开始时汇报程序状态，之后每隔指定分钟再汇报一次；结束时记录结束并写出最后的日志。
/// </summary>
public class ProgramSession : IDisposable
{
    static XLog logger = new XLog(typeof(ProgramSession));

    readonly MProgramStatus status;
    readonly int maxFinalLogs;
    readonly Timer reportTimer;
    bool ended;

    /// <param name="system">程序所属系统。</param>
    /// <param name="programType">程序类型。</param>
    /// <param name="reportMinutes">状态汇报的间隔分钟数。</param>
    /// <param name="maxFinalLogs">结束时写出的最后日志条数。</param>
    public ProgramSession(EHWaresSystem system, EProgramType programType, int reportMinutes, int maxFinalLogs)
    {
        this.maxFinalLogs = maxFinalLogs;
        status = new MProgramStatus()
        {
            System = system,
            ProgramType = programType,
            Version = XAssemblyInfo.GetAssemblyVersion(Assembly.GetEntryAssembly()),
            ClientID = Environment.MachineName,
        };
        // The start report runs before the timer exists, so no tick can overlap it.
        Report("程序开始");

        // The first tick comes one full period after start, and then one every period.
        var period = TimeSpan.FromMinutes(reportMinutes);
        reportTimer = new Timer(_ =>
        {
            lock (status)
            {
                // A tick already queued when the session ends reports nothing.
                if (ended) return;
                status.ReportCount++;
                Report("程序运行中");
            }
        }, null, period, period);
    }

    private void Report(string statusDescription)
    {
        status.StatusDescription = statusDescription;
        logger.Infor($"{status.System} {statusDescription}", XJson.ToJson(status, XJsContext.Get()));
    }

    public void Dispose()
    {
        reportTimer.Dispose();
        lock (status)
        {
            ended = true;
            Report("程序结束");
        }
        BelvoTorLogSystem.DumpFinalLogs(maxFinalLogs);
    }
}
