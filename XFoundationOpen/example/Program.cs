// The library's example: logs in to a platform server, sends a few logs, and shows some helpers.
//     dotnet run --project XFoundationOpen/example -- <server address> <system code> <password>
using XFoundationOpen;
using XFoundationOpen.EnumDefine;
using XFoundationOpen.Login;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;

if (args.Length < 3)
{
    Console.WriteLine("Usage: Example <server address> <system code> <password>");
    return 1;
}
string server = args[0], systemCode = args[1], password = args[2];

using (var login = new BusinessSystemLogin(server))
{
    Console.WriteLine(await login.LoginAsync(systemCode, password)
        ? $"Session token: {login.SessionToken}"
        : login.ErrorMessage);
}

// Logs are queued at once and posted by the log system's background loop.
BelvoTorLogSystem.Initialize(systemCode, password, server);
var log = new XLog("Example");
log.Infor("Example started", $"server {server}");
log.Warn("A warning from the example");
log.Error(new InvalidOperationException("An exception from the example"));

Console.WriteLine($"Enum text of {ELogLevel.Warn}: {ELogLevel.Warn.GetText()}");
Console.WriteLine($"SHA-256 of \"xiangqi\": {XHasher.GetSha2String("xiangqi", EHashSize.S256)}");
var json = XJson.ToJson(new MHLog { Module = "Example", Level = ELogLevel.Debug, Title = "round trip" }, XJsContext.Get());
var back = XJson.ToObject<MHLog>(json, XJsContext.Get());
Console.WriteLine($"JSON round trip: {json.Length} characters, back as {back?.Level} \"{back?.Title}\"");

// The loop looks at the queue every half second; three seconds leave it time to post.
await Task.Delay(3000);
Console.WriteLine("Done");
return 0;
