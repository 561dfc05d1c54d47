/*
 * Checks the app of a WasmAppContext: login state kept in local storage, the redirect of business
 * pages for a visitor who is not logged in, and service proxies that call a StandIn server.
 * bUnit's JSInterop stands in for the browser, so reading local storage needs a result set up with
 * Setup, and Called gives back the recorded calls.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Tests.Server;
using XFoundationOpen;
using XFoundationOpen.Login;
using XFoundationOpen.LogSystem;
using XFoundationOpen.Models;
using XFoundationOpen.Security;
using XFoundationOpen.Web;
using Xunit;

namespace Tests.Web;

[Collection("WasmApp")]
public class WasmAppTests : WasmAppContext
{
    /// <summary>
    /// OnReady sets Ready, so Ready shows whether the guard let the page through.
    /// </summary>
    public class GuardedPage : XBusinessComponent
    {
        public bool Ready { get; private set; }

        protected override void OnReady() => Ready = true;
    }

    /// <summary>
    /// No server route exists for this interface, so calling it shows what the proxy throws on a
    /// failed call.
    /// </summary>
    public interface IMissingApi
    {
        Task<int> Missing();
    }

    /// <summary>The navigation of an app published under http://localhost/WebDemo/.</summary>
    class SubPathNavigation : NavigationManager
    {
        /// <summary>
        /// The base and the current address both start at the app's sub-path.
        /// </summary>
        public SubPathNavigation() => Initialize("http://localhost/WebDemo/", "http://localhost/WebDemo/");

        protected override void NavigateToCore(string uri, NavigationOptions options)
        {
            var target = ToAbsoluteUri(uri).AbsoluteUri;
            // A target under BaseUri leaves the base alone, so a relative path such as orders
            // resolves under /WebDemo/.
            if (!target.StartsWith(BaseUri))
            {
                // Another site: it becomes the base, as in bUnit's own navigation.
                BaseUri = new Uri(target).GetLeftPart(UriPartial.Authority) + "/";
            }
            Uri = target;
        }
    }

    [Fact]
    public async Task LoginStoresTheSessionTokenInLocalStorageAndLogoutReplacesIt()
    {
        Start(EHWaresSystem.Game);
        Assert.False(App.HasLogin);

        App.Login(new MLoginResult { SessionToken = "token-1", Account = new MAccount { AccountID = 7 } });
        Assert.True(App.HasLogin);
        var write = await Called("xfWriteLocalStorage");
        // Login writes the token to local storage under BelvoTorSessionKey.
        Assert.Equal(["BelvoTorSessionKey", "token-1"], write.Arguments);

        // The read returns the value that was written, as a browser would.
        JSInterop.Setup<string>("xfReadLocalStorage", "BelvoTorSessionKey").SetResult((string)write.Arguments[1]!);
        Assert.Equal("token-1", await App.GetSessionToken());

        App.Logout();
        Assert.False(App.HasLogin);
        // Logout writes the same key again, this time with a text that starts with "Logout on ".
        Assert.StartsWith("Logout on ", (string)(await Called("xfWriteLocalStorage", 2)).Arguments[1]!);
    }

    [Fact]
    public void ABusinessPageSendsWhoeverIsNotLoggedInToTheLoginPageOfTheSystem()
    {
        // Replaces bUnit's navigation with one whose base is the app's sub-path.
        Services.AddSingleton<NavigationManager>(new SubPathNavigation());
        var navigation = Services.GetRequiredService<NavigationManager>();

        Start(EHWaresSystem.BusinessApplication, "http://localhost/WebDemo/");
        navigation.NavigateTo("orders?id=3");
        // Without a login, the page does not become ready and navigation goes to Account/Login
        // under the base. The requested address, query included, is kept for after login.
        Assert.False(Render<GuardedPage>().Instance.Ready);
        Assert.Equal("http://localhost/WebDemo/Account/Login", navigation.Uri);
        Assert.Equal("http://localhost/WebDemo/orders?id=3", App.NavigateToPageAfterLogin);

        // After login the same page becomes ready and navigation stays at the page's address.
        App.Login(new MLoginResult { Account = new MAccount { AccountID = 7 } });
        navigation.NavigateTo("orders");
        Assert.True(Render<GuardedPage>().Instance.Ready);
        Assert.Equal("http://localhost/WebDemo/orders", navigation.Uri);

        // Last, as the navigation then takes the platform's address as its base.
        Start(EHWaresSystem.Game);
        Render<GuardedPage>();
        // For Game the login page is on the platform, so navigation goes to the address
        // SsoHelper.ToPlatform builds from the page's address.
        Assert.Equal(SsoHelper.ToPlatform(EHWaresSystem.Game, "http://localhost/WebDemo/orders"), navigation.Uri);
    }

    [Fact]
    public async Task AServiceProxyCallsTheServerAndReturnsTypedResults()
    {
        await using var server = await StandIn.StartAsync();
        // The app's base is the server's address followed by WebDemo/.
        Start(EHWaresSystem.Game, server.Address + "WebDemo/");
        // The proxy reads the session token from local storage and sends it with each call, as
        // SessionHeaders shows below.
        JSInterop.Setup<string>("xfReadLocalStorage", "BelvoTorSessionKey").SetResult("browser-session");
        var api = App.CreateService<ILoginApi>();

        var token = await api.GetLoginToken(new MLoginTokenRequest { SystemType = StandIn.System });
        var password = new XPassword(EPasswordMode.XFoundation2021);
        // Hashes the password with the stored salt, then hashes that result with the one-time salt
        // to get the hash sent to the server.
        var login = await api.Login(new MLoginRequest
        {
            SystemCode = StandIn.System,
            DynamicSalt = token.OneTimeSalt,
            TransferHash = password.GetTransferHash(password.GetStoreHash(StandIn.Password, token.Salt), token.OneTimeSalt),
        });

        Assert.Equal(EApiResult.Success, login.Result);
        Assert.NotEmpty(login.SessionToken);
        // Two calls were made, and each sent the token from local storage as its session header.
        Assert.Equal(["browser-session", "browser-session"], server.SessionHeaders);
        // Calling a method that has no server route throws ApplicationException.
        await Assert.ThrowsAsync<ApplicationException>(() => App.CreateService<IMissingApi>().Missing());
    }
}
