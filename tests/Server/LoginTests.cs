/*
 * Exercises the login and web API clients against a StandIn server. It covers LoginAsync with
 * right, wrong and unknown credentials, and WebApiClient's typed GET and POST. It also covers the
 * XException thrown for an unknown route and the replacement of a session token before a post.
 */
using System.Net;
using XFoundationOpen.Exceptions;
using XFoundationOpen.Login;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;
using XFoundationOpen.Web;
using Xunit;

namespace Tests.Server;

public class LoginTests
{
    [Fact]
    public async Task LoginAsyncGivesATokenOnlyForTheRightPasswordOfAKnownSystem()
    {
        await using var server = await StandIn.StartAsync();

        using var right = new BusinessSystemLogin(server.Address);
        Assert.True(await right.LoginAsync(StandIn.System, StandIn.Password));
        // A successful login stores the session token on the login object.
        Assert.NotEmpty(right.SessionToken);

        using var wrong = new BusinessSystemLogin(server.Address);
        Assert.False(await wrong.LoginAsync(StandIn.System, "wrong"));
        // A failed login returns false and puts the name of the result's enum value in
        // ErrorMessage.
        Assert.Contains(nameof(EApiResult.InvalidPassword), wrong.ErrorMessage);
        // Assert.Empty would throw on null, so a failed login leaves SessionToken as an empty
        // string.
        Assert.Empty(wrong.SessionToken);

        using var unknown = new BusinessSystemLogin(server.Address);
        Assert.False(await unknown.LoginAsync("NoSuchSystem", StandIn.Password));
        Assert.Contains(nameof(EApiResult.InvalidSystem), unknown.ErrorMessage);
    }

    [Fact]
    public async Task WebApiClientDecodesTypedRepliesAndThrowsOnAMissingRoute()
    {
        await using var server = await StandIn.StartAsync();
        // The routes passed to GetAsync and PostAsync below are relative to this prefix.
        using var client = new WebApiClient(server.Address, "api2025/BusinessSystem/");

        // The second argument is the query string of the GET.
        var salt = await client.GetAsync<MGetSaltResult>("GetLoginSalt", $"systemCode={StandIn.System}");
        Assert.Equal(EApiResult.Success, salt!.Result);
        Assert.NotEmpty(salt.Salt!);

        // The dynamic salt was never handed out, so the server turns the request down.
        var login = await client.PostAsync<MLoginResult>("login", new MLoginRequest { SystemCode = StandIn.System, DynamicSalt = "made-up" });
        Assert.Equal(EApiResult.InvalidSalt, login!.Result);

        // An unknown route throws XException, and LastStatusCode keeps the 404 of that reply.
        await Assert.ThrowsAsync<XException>(() => client.GetAsync<MGetSaltResult>("NoSuchRoute"));
        Assert.Equal(HttpStatusCode.NotFound, client.LastStatusCode);
    }

    [Fact]
    public async Task ANewSessionTokenReplacesTheOldOne()
    {
        await using var server = await StandIn.StartAsync();
        using var login = new BusinessSystemLogin(server.Address);
        Assert.True(await login.LoginAsync(StandIn.System, StandIn.Password));

        using var client = new WebApiClient(server.Address, "api2025/log");
        client.SetSessionToken("expired");
        client.SetSessionToken(login.SessionToken);
        // The log route answers an unknown token with NotLogin, so Success here shows that the
        // later token replaced "expired".
        var posted = await client.PostAsync<MPostLogResult>("PostLogs", new MLogPackage { Logs = [new MHLog { Title = "relogin" }] });
        Assert.Equal(EApiResult.Success, posted!.Result);
    }
}
