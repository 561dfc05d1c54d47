/*
 * Base layout that registers itself as WasmApp.Instance.ActiveLayout on construction and supplies
 * the IJSRuntime that WasmApp uses for JS calls; it also owns the side-menubar open flag.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using XFoundationOpen;

namespace XFoundationOpen.Web
{
    public class XBlazorLayout : LayoutComponentBase
    {
        [Inject]
        public IJSRuntime JsRuntime { get; set; }

        [Inject]
        public NavigationManager NavigationManager { get; set; }


        public XBlazorLayout()
        {
            WasmApp.Instance.ActiveLayout = this;
        }

        public bool OpenSideMenubar { get; set; } = true;

        public void RefreshLayout()
        {
            StateHasChanged();
        }

        public void ToggleOpenSideMenubar()
        {
            // Flips the flag, logs the new state to the console and re-renders so the menubar
            // follows.
            OpenSideMenubar = !OpenSideMenubar;
            Console.WriteLine($"Toggle Side menu: {OpenSideMenubar}");
            StateHasChanged();
        }


    }
}
