/*
 * Constructing the bottom navbar component registers it as WasmApp.Instance.BottomNavbar,
 * replacing any earlier one.
 */
using Microsoft.AspNetCore.Components.Web;

namespace XFoundationOpen.Web
{
    public class PageBottomNavbar : XComponent
    {
        public PageBottomNavbar() 
        {
            WasmApp.Instance.BottomNavbar = this;
        }
    }
}
