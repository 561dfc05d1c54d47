using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using XFoundationOpen;
using XFoundationOpen.Login;

namespace XFoundationOpen.Web
{
    /// <summary>
    /// 当前Wasm项目使用的全局会话状态对象
    /// 由于Blazor默认约定这类会话状态对象必须继承自ComponentBase并在OnInitializedAsync进行初始化
    /// </summary>
    public class XBusinessComponent : XComponent
    {
        protected override async Task OnInitializedAsync()
        {
            // Users who are already logged in stay on the page; everyone else is redirected below.
            var session = WasmApp.Instance;
            if (session.HasLogin)
            {
                await base.OnInitializedAsync();
                return;
            }

            // External projects go to the app's own login page, and the current URI is kept so it
            // can be reopened after login.
            if (XGeneral.IsExternalProjectOrProduct(session.System))
            {
                //导航至登录页面
                session.NavigateToPageAfterLogin = NavigationManager.Uri;
                Navigate(session.LoginPage);
                return;
            }

            //导航至平台的单点登录页面
            string backUri = NavigationManager.Uri;
            // Other systems go to the platform single sign-on page with the current URI as the back URI.
            Navigate(SsoHelper.ToPlatform(session.System, backUri));
            return;
        }
    }
}
