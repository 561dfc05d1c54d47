/*
 * Loads the embedded xfoundation.js and checks that the functions it declares at the start of a
 * line are exactly the eight the components call through JS interop, with none missing and none
 * extra.
 */
using System.Text;
using System.Text.RegularExpressions;
using XFoundationOpen.wwwroot;
using Xunit;

namespace Tests.Web;

public class W3ResReaderTests
{
    [Fact]
    public void TheEmbeddedScriptDefinesTheFunctionsTheComponentsCall()
    {
        var script = Encoding.UTF8.GetString(W3ResReader.LoadWwwResource("xfoundation.js"));

        string[] called = ["xfDownloadFile", "xfGetClipboardText", "xfGoBack", "xfReadLocalStorage", "xfSetBrowserTitle", "xfSetClipboardText", "xfWriteConsole", "xfWriteLocalStorage"];
        Assert.Equal(called, Regex.Matches(script, @"^function (\w+)\(", RegexOptions.Multiline).Select(m => m.Groups[1].Value).Order());
    }
}
