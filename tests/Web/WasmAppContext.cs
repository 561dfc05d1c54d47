using Bunit;
using XFoundationOpen;
using XFoundationOpen.Web;

namespace Tests.Web;

/// <summary>
/// A bUnit context holding a WasmApp and its rendered layout, which hands the library's components
/// bUnit's JS runtime and navigation manager.
/// </summary>
public abstract class WasmAppContext : BunitContext
{
    protected WasmAppContext()
    {
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    protected WasmApp App { get; private set; } = null!;

    protected IRenderedComponent<XBlazorLayout> Layout { get; private set; } = null!;

    protected void Start(EHWaresSystem system, string serverBaseUrl = "http://localhost/")
    {
        App = new WasmApp(WasmAppOptions.GetDefaultOptions(system, serverBaseUrl));
        Layout = Render<XBlazorLayout>();
    }

    /// <summary>Waits for the count-th call of a JavaScript function, which some helpers make on another thread.</summary>
    protected async Task<JSRuntimeInvocation> Called(string identifier, int count = 1)
    {
        for (var i = 0; i < 100 && JSInterop.Invocations[identifier].Count < count; i++)
        {
            await Task.Delay(50);
        }
        return JSInterop.Invocations[identifier][count - 1];
    }
}
