// Stand-in for the maker's platform server, which can't be had here: a small ASP.NET Core program
// that answers only the routes XFoundationOpen calls (business-system login, log upload, and the
// typed RPC route of its ILoginApi), in the library's own wire format (its models and XJsContext,
// and for RPC its DApiRequest/DApiResponse). Accounts are given on the command line:
//     dotnet PlatformServer.dll http://127.0.0.1:5080 SystemCode=password [SystemCode=password ...]
using System.Collections.Concurrent;
using System.Security.Cryptography;
using System.Text.Json;
using XFoundationOpen;
using XFoundationOpen.BelvoTorTalk.Dto;
using XFoundationOpen.Login;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;
using XFoundationOpen.Security;

namespace PlatformServer;

public static class Program
{
    public static void Main(string[] args) => Build(args).Run();

    /// <summary>args[0] is the address to listen on, the rest are "SystemCode=password".</summary>
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateBuilder();
        builder.WebHost.UseUrls(args[0]);
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        builder.Services.AddSingleton(new Platform(args.Skip(1).Select(a => a.Split('=', 2)).ToDictionary(a => a[0], a => a[1])));
        var app = builder.Build();

        app.MapGet("/api2025/BusinessSystem/GetLoginSalt", (string systemCode, Platform platform) => Reply(platform.GetLoginSalt(systemCode)));
        app.MapPost("/api2025/BusinessSystem/login", async (HttpRequest request, Platform platform) =>
            Reply(platform.Login(await Read<MLoginRequest>(request))));
        app.MapPost("/api2025/log/PostLogs", async (HttpRequest request, Platform platform) =>
            Reply(platform.PostLogs(request.Headers["HWARESSESSIONID"].ToString(), await Read<MLogPackage>(request))));
        app.MapPost("/_XFoundation/BelvoTorTalkApi/Call", async (HttpRequest request, Platform platform) =>
        {
            using var reader = new StreamReader(request.Body);
            var call = XJson.ToObject<DApiRequest>(await reader.ReadToEndAsync()) ?? new DApiRequest();
            return Results.Content(XJson.ToJson(await platform.Call(call)), "application/json");
        });
        app.Lifetime.ApplicationStarted.Register(() => Console.WriteLine($"PlatformServer listening on {string.Join(", ", app.Urls)}"));
        return app;
    }

    static async Task<T> Read<T>(HttpRequest request) where T : new()
    {
        using var reader = new StreamReader(request.Body);
        return XJson.ToObject<T>(await reader.ReadToEndAsync(), XJsContext.Get()) ?? new T();
    }

    static IResult Reply(object result) => Results.Content(XJson.ToJson(result, XJsContext.Get()), "application/json");
}

/// <summary>The accepted systems, the salts handed out, the sessions and the logs received.</summary>
public class Platform : ILoginApi
{
    readonly XPassword password = new XPassword(EPasswordMode.XFoundation2021);
    readonly Dictionary<string, (string Salt, string StoreHash)> systems = [];
    readonly ConcurrentDictionary<string, string> dynamicSalts = new(), sessions = new();

    public ConcurrentQueue<(string SystemCode, MHLog Log)> Logs { get; } = new();

    public Platform(Dictionary<string, string> passwords)
    {
        // Only the salt and the store hash are kept, as a server keeps them, not the password.
        foreach (var (code, plain) in passwords)
        {
            var salt = NewRandom();
            systems[code] = (salt, password.GetStoreHash(plain, salt));
        }
    }

    static string NewRandom() => Convert.ToHexString(RandomNumberGenerator.GetBytes(16));

    public MGetSaltResult GetLoginSalt(string systemCode)
    {
        if (!systems.TryGetValue(systemCode, out var system))
        {
            return new MGetSaltResult { Result = EApiResult.InvalidSystem, ErrorDescription = $"Unknown system {systemCode}" };
        }
        var dynamicSalt = NewRandom();
        dynamicSalts[dynamicSalt] = systemCode;
        return new MGetSaltResult { Result = EApiResult.Success, Salt = system.Salt, DynamicSalt = dynamicSalt };
    }

    public MLoginResult Login(MLoginRequest request)
    {
        if (!systems.TryGetValue(request.SystemCode, out var system))
        {
            return new MLoginResult { Result = EApiResult.InvalidSystem, ErrorDescription = $"Unknown system {request.SystemCode}" };
        }
        // A dynamic salt serves one login of the system it was given to.
        if (!dynamicSalts.TryRemove(request.DynamicSalt, out var saltSystem) || saltSystem != request.SystemCode)
        {
            return new MLoginResult { Result = EApiResult.InvalidSalt, ErrorDescription = "Unknown dynamic salt" };
        }
        if (!password.VerifyTransferPassword(system.StoreHash, request.DynamicSalt, request.TransferHash))
        {
            return new MLoginResult { Result = EApiResult.InvalidPassword, ErrorDescription = "Wrong password" };
        }
        var token = NewRandom();
        sessions[token] = request.SystemCode;
        return new MLoginResult { Result = EApiResult.Success, SystemCode = request.SystemCode, SessionToken = token };
    }

    public Task<MLoginTokenResult> GetLoginToken(MLoginTokenRequest requestInfo)
    {
        var salt = GetLoginSalt(requestInfo.SystemType);
        return Task.FromResult(new MLoginTokenResult
        {
            ErrorCode = (int)salt.Result, ErrorMessage = salt.ErrorDescription, Salt = salt.Salt ?? "", OneTimeSalt = salt.DynamicSalt ?? "",
        });
    }

    Task<MLoginResult> ILoginApi.Login(MLoginRequest login) => Task.FromResult(Login(login));

    /// <summary>Runs "interface full name+method name" on this platform's ILoginApi.</summary>
    public async Task<DApiResponse> Call(DApiRequest call)
    {
        var method = typeof(ILoginApi).GetMethods().FirstOrDefault(m => $"{typeof(ILoginApi).FullName}+{m.Name}" == call.ClassMethodName);
        if (method == null || method.GetParameters().Length != call.Arguments.Count)
        {
            return new DApiResponse { ErrorCode = 404, ErrorMessage = $"Unknown method {call.ClassMethodName}" };
        }
        var arguments = method.GetParameters().Select((p, i) => call.Arguments[i] is JsonElement e ? e.Deserialize(p.ParameterType) : null).ToArray();
        var task = (Task)method.Invoke(this, arguments)!;
        await task;
        return new DApiResponse { MethodCallResult = task.GetType().GetProperty("Result")!.GetValue(task) };
    }

    public MPostLogResult PostLogs(string sessionToken, MLogPackage package)
    {
        if (!sessions.TryGetValue(sessionToken, out var systemCode))
        {
            return new MPostLogResult { Result = EApiResult.NotLogin, ErrorDescription = "Unknown session" };
        }
        foreach (var log in package.Logs)
        {
            Logs.Enqueue((systemCode, log));
            Console.WriteLine($"{systemCode} {log.Level} {log.Module} {log.Title}");
        }
        return new MPostLogResult { Result = EApiResult.Success, LogCount = package.Logs.Count };
    }
}
