/*
 * Checks that DumpFinalLogs writes the newest logs, oldest first, as JSON that keeps module,
 * level, tag and inner exception text. The LogSystem collection keeps this test from running
 * alongside other tests in that collection.
 */
using Xunit;
using XFoundationOpen;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;

namespace Tests.Foundation;

[Collection("LogSystem")]
public class LogTests
{
    [Fact]
    public void DumpFinalLogsWritesNewestLogs()
    {
        var log = new XLog(typeof(LogTests));
        log.Infor("first");
        log.Warn("second", tag: "t");
        log.Error(new InvalidOperationException("boom", new Exception("inner")));
        var file = Path.Combine(Path.GetTempPath(), $"dump-{Guid.NewGuid():N}.hlog");
        try
        {
            // Of the three logs written, a limit of two leaves out the first and returns the count
            // written.
            Assert.Equal(2, BelvoTorLogSystem.DumpFinalLogs(2, file));
            var logs = XJson.ToObjectFromFile<List<MHLog>>(file)!;
            Assert.Equal(["second", "boom"], logs.Select(l => l.Title));
            Assert.Equal(("Tests.Foundation.LogTests", ELogLevel.Warn, "t"), (logs[0].Module, logs[0].Level, logs[0].Tag));
            Assert.Contains("------ Inner exception ------", logs[1].Description);
            Assert.Contains("inner (System.Exception)", logs[1].Description);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
