/*
 * Sidebar component that registers itself as WasmApp.Instance.PageSidebar when constructed and
 * re-renders whenever a new active menu ID is set.
 */
using Microsoft.AspNetCore.Components.Web;

namespace XFoundationOpen.Web
{
    public class PageSidebar : XComponent
    {
        public PageSidebar()
        {
            WasmApp.Instance.PageSidebar = this;
        }

        public string ActiveMenuID { get; private set; }

        public void SetActiveMenuID(string menuID)
        {
            ActiveMenuID = menuID;
            StateHasChanged();
        }
    }
}
