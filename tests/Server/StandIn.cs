using System.Collections.Concurrent;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using PlatformServer;
using Xunit;

namespace Tests.Server;

/// <summary>The platform stand-in, hosted in the test process on a free loopback port.</summary>
sealed class StandIn : IAsyncDisposable
{
    public const string System = "CChessTest", Password = "secret";

    readonly WebApplication app;

    StandIn(WebApplication app)
    {
        this.app = app;
        Platform = app.Services.GetService(typeof(Platform)) as Platform ?? throw new InvalidOperationException();
    }

    public Platform Platform { get; }

    /// <summary>The session header of each typed RPC call to the app under /WebDemo/.</summary>
    public ConcurrentQueue<string> SessionHeaders { get; } = new();

    public string Address => app.Urls.Single() + "/";

    public static async Task<StandIn> StartAsync()
    {
        var app = PlatformServer.Program.Build(["http://127.0.0.1:0", $"{System}={Password}"]);
        var server = new StandIn(app);
        app.Use((context, next) =>
        {
            if (context.Request.Path == "/WebDemo/_XFoundation/BelvoTorTalkApi/Call")
            {
                server.SessionHeaders.Enqueue(context.Request.Headers["HWARESSESSIONID"].ToString());
            }
            return next(context);
        });
        // The routes answer under /WebDemo/ too, as for a web app published under that sub-path.
        app.UsePathBase("/WebDemo");
        app.UseRouting();
        await app.StartAsync(TestContext.Current.CancellationToken);
        return server;
    }

    /// <summary>Waits until the server holds a log with this title.</summary>
    public async Task<bool> WaitForLog(string title)
    {
        for (var i = 0; i < 300 && !Platform.Logs.Any(l => l.Log.Title == title); i++)
        {
            await Task.Delay(100);
        }
        return Platform.Logs.Any(l => l.Log.Title == title);
    }

    public async ValueTask DisposeAsync()
    {
        await app.StopAsync();
        await app.DisposeAsync();
    }
}
