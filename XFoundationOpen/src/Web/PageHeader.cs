/*
 * Header component that holds title and subtitle text and registers itself as
 * WasmApp.Instance.PageHeader; its toggle forwards to the active layout, doing nothing if none is
 * registered.
 */
using Microsoft.AspNetCore.Components.Web;

namespace XFoundationOpen.Web
{
    public class PageHeader : XComponent
    {
        public string Title { get; set; } = string.Empty;
        public string Subtitle { get; set; } = string.Empty;

        public PageHeader()
        {
            WasmApp.Instance.PageHeader = this;
        }

        public void ToggleSideMenubar()
        {
            WasmApp.Instance.ActiveLayout?.ToggleOpenSideMenubar();            
        }
    }
}
