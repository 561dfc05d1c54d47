using Xunit;
using XFoundationOpen;
using XFoundationOpen.Models;

namespace Tests.Program;

[Collection("LogSystem")]
public class ProgramSessionTests
{
    [Fact]
    public void SessionLeavesItsStatusLogsInTheFinalLogFile()
    {
        // The final-log file lies beside the executable, named by the local time of the dump.
        string folder = Path.GetDirectoryName(Environment.ProcessPath)!;
        string startName = DateTime.Now.ToString("yyyyMMddHHmmss");

        new ProgramSession(EHWaresSystem.ZhuluCChess, EProgramType.WindowsDesktopApplication, 20, 100).Dispose();

        string file = Directory.GetFiles(folder, "*.hlog").Single(f => string.CompareOrdinal(Path.GetFileNameWithoutExtension(f), startName) >= 0);
        try
        {
            // Other logs may stand in the file too; this session's are those of its module.
            var logs = XJson.ToObjectFromFile<List<MHLog>>(file)!.Where(l => l.Module == typeof(ProgramSession).ToString()).ToList();
            Assert.Equal(["ZhuluCChess 程序开始", "ZhuluCChess 程序结束"], logs.Select(l => l.Title));
            var status = XJson.ToObject<MProgramStatus>(logs[1].Description!, XJsContext.Get())!;
            Assert.Equal((EHWaresSystem.ZhuluCChess, EProgramType.WindowsDesktopApplication, Environment.MachineName, "程序结束"),
                (status.System, status.ProgramType, status.ClientID, status.StatusDescription));
            Assert.NotEmpty(status.Version);
        }
        finally
        {
            File.Delete(file);
        }
    }
}
