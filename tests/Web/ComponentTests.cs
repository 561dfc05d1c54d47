/*
 * Renders components with bUnit in a WasmAppContext and checks XComponent's protected helpers,
 * which the Helpers subclass makes public, along with PageHeader. The context records the
 * JavaScript calls made by components. Called gives back the recorded call to a browser function
 * by name, with its arguments.
 */
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using XFoundationOpen;
using XFoundationOpen.Web;
using Xunit;

namespace Tests.Web;

[Collection("WasmApp")]
public class ComponentTests : WasmAppContext
{
    public class Helpers : XComponent
    {
        public string QueryText(string key, string defValue = "") => Query(key, defValue);

        /// <summary>
        /// Query&lt;int&gt; converts the query value, so game=7 gives the number 7.
        /// </summary>
        public int QueryNumber(string key) => Query<int>(key);

        public Task Download(string filename, byte[] content) => DownloadFile(filename, content);

        public void GoBack() => NavigateGoBack();
    }

    [Fact]
    public async Task ComponentHelpersReadTheQueryAndCallTheBrowserFunctions()
    {
        Start(EHWaresSystem.Game);
        // %20 in the query decodes to a space, as the check on player below shows.
        Services.GetRequiredService<NavigationManager>().NavigateTo("/board?game=7&side=red&player=Li%20Ming");
        var helpers = Render<Helpers>().Instance;
        var header = Render<PageHeader>();

        Assert.Equal(("red", 7, "none"), (helpers.QueryText("side"), helpers.QueryNumber("game"), helpers.QueryText("missing", "none")));
        Assert.Equal("Li Ming", helpers.QueryText("player"));

        // InvokeAsync runs the call on the renderer's dispatcher, so the rendered header takes the
        // new title and subtitle.
        await header.InvokeAsync(() => helpers.SetPageTitle("Board", "Game 7", setBrowserTitle: true));
        Assert.Equal(("Board", "Game 7"), (header.Instance.Title, header.Instance.Subtitle));
        // With setBrowserTitle set, only the title goes to the browser, not the subtitle.
        Assert.Equal(["Board"], (await Called("xfSetBrowserTitle")).Arguments);

        await helpers.Download("game.txt", [1, 2, 3]);
        // The bytes are sent as Base64: 0x01 0x02 0x03 encode to AQID.
        Assert.Equal(["game.txt", "AQID"], (await Called("xfDownloadFile")).Arguments);

        helpers.Info("hello");
        // Info writes to the browser console at the level "information".
        Assert.Equal(["information", "hello"], (await Called("xfWriteConsole")).Arguments);

        helpers.GoBack();
        Assert.Empty((await Called("xfGoBack")).Arguments);
    }

    [Fact]
    public async Task PageHeaderTogglesTheSideMenuOfTheLayout()
    {
        Start(EHWaresSystem.Game);
        var header = Render<PageHeader>();
        // The side menu starts open, and one toggle from the header closes it.
        Assert.True(Layout.Instance.OpenSideMenubar);

        await header.InvokeAsync(header.Instance.ToggleSideMenubar);
        Assert.False(Layout.Instance.OpenSideMenubar);
    }
}
