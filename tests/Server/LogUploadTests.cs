/*
 * Checks that logs written through XLog reach a StandIn server after BelvoTorLogSystem.Initialize,
 * whether they were written before or after it. It also checks that after a switch to a second
 * server, which knows nothing of the first session, the logs still arrive through a new login.
 */
using XFoundationOpen.LogSystem;
using Xunit;

namespace Tests.Server;

[Collection("LogSystem")]
public class LogUploadTests
{
    [Fact]
    public async Task LogsQueuedBeforeAndAfterInitializeReachTheServer()
    {
        await using var server = await StandIn.StartAsync();
        var log = new XLog("Tests.Upload");

        // Written before the log system has a server, so it has to be kept in the queue and sent
        // once Initialize runs.
        log.Warn("before initialize");
        BelvoTorLogSystem.Initialize(StandIn.System, StandIn.Password, server.Address);
        log.Error("after initialize");

        Assert.True(await server.WaitForLog("before initialize"));
        Assert.True(await server.WaitForLog("after initialize"));
        var posted = server.Platform.Logs.Single(l => l.Log.Title == "after initialize");
        // The posted log carries the system code given to Initialize and the module named in the
        // XLog constructor.
        Assert.Equal((StandIn.System, "Tests.Upload", ELogLevel.Error), (posted.SystemCode, posted.Log.Module, posted.Log.Level));
    }

    [Fact]
    public async Task AnUnknownSessionTokenIsAnsweredNotLoginAndTheBatchIsPostedAfterANewLogin()
    {
        var log = new XLog("Tests.Relogin");
        // The first server is disposed at the end of the block, before the second one starts.
        await using (var first = await StandIn.StartAsync())
        {
            BelvoTorLogSystem.Initialize(StandIn.System, StandIn.Password, first.Address);
            log.Infor("first server");
            Assert.True(await first.WaitForLog("first server"));
        }

        // A new server knows nothing of the token the log system holds from the first one.
        await using var second = await StandIn.StartAsync();
        BelvoTorLogSystem.Initialize(StandIn.System, StandIn.Password, second.Address);
        log.Infor("second server");
        // Arrival of this log shows that the refused token led to a new login and the batch was
        // posted again.
        Assert.True(await second.WaitForLog("second server"));
    }
}
