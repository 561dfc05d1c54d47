/*
 * Holds one global WasmApp per session. Its constructor stores itself in the static Instance, and
 * the layout, sidebar, header and bottom navbar components write themselves into it from their
 * constructors, so it must be built before any of them. JavaScript calls go through the active
 * layout's injected IJSRuntime. The session token is cached in memory and mirrored to browser
 * localStorage through the xfReadLocalStorage and xfWriteLocalStorage JS functions. Login and
 * Logout update the account and token together.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using XFoundationOpen.BelvoTorTalk;
using XFoundationOpen.Models;

namespace XFoundationOpen.Web
{
    /// <summary>
    /// 以WasmApp的实例作为一个会话状态对象的全局单例，
    /// 当发生会话刷新时，清理应用程序的实例，进而重构新的会话环境。
    /// </summary>
    public class WasmApp
    {
        /// <summary>
        /// 当前的应用程序单例
        /// </summary>
        public static WasmApp Instance { get; private set; }

        /// <summary>
        /// 在启动Program.Main时，创建一个新的应用实例
        /// </summary>
        /// <param name="options"></param>
        public WasmApp(WasmAppOptions options)
        {
            // Set first so that later component constructors find this instance; constructing a
            // second WasmApp replaces the first.
            Instance = this;
            appOptions = options;

            ApiServiceFactory.CreateFactory(options.ServerBaseUrl, options.ApiServiceUrl);
            LoginPage = options.LoginPage;
            // An empty key falls back to "BelvoTorSessionKey", the same key GetDefaultOptions
            // uses.
            sessionTokenKey = string.IsNullOrEmpty(options.SessionTokenKey) ?
                            "BelvoTorSessionKey" : options.SessionTokenKey;
        }

        #region 4个组件的实例引用，由组件的构造函数记录

        public XBlazorLayout ActiveLayout { get; set; }
        public PageSidebar PageSidebar { get; set; }
        public PageHeader PageHeader { get; set; }
        public PageBottomNavbar BottomNavbar { get; set; }

        #endregion

        
        /// <summary>
        /// Resolved on every call, so CallJs works only after a layout has been constructed and its
        /// JsRuntime injected.
        /// </summary>
        private IJSRuntime JSRuntime => ActiveLayout.JsRuntime;

        public async Task CallJs(string funcName, params object[] args) 
        {
            await JSRuntime.InvokeAsync<object>(funcName, args);
        }

        public async Task<T> CallJs<T>(string funcName, params object[] args) 
        {
            return await JSRuntime.InvokeAsync<T>(funcName, args);
        }

        #region 与会话相关的属性、成员函数

        private readonly string sessionTokenKey;
        private string currentSessionToken = string.Empty;

        /// <summary>
        /// Reads localStorage only when the cached token is empty or noCache is true; a missing
        /// entry comes back as empty, so each call keeps retrying the read until a token appears.
        /// </summary>
        public async Task<string> GetCachedSessionToken(bool noCache = false)
        {
            if (string.IsNullOrEmpty(currentSessionToken) || noCache)
            {
                currentSessionToken = await GetSessionToken();
            }
            return currentSessionToken;
        }

        public async Task<string> GetSessionToken()
        {
            return await CallJs<string>("xfReadLocalStorage", sessionTokenKey) ?? string.Empty;
        }

        private void SetSessionToken(string newToken)
        {
            currentSessionToken = newToken;
            // The in-memory copy changes at once, but the localStorage write runs in the
            // background and is not awaited, so its failure goes unobserved and a GetSessionToken
            // call right after may still read the old value.
            _ = Task.Run(async () => await CallJs("xfWriteLocalStorage", sessionTokenKey, newToken));
        }

        public void Login(MLoginResult loginResult)
        {
            Company = loginResult.Company;
            LoginAccount = loginResult.Account;
            SetSessionToken(loginResult.SessionToken);
        }

        public void Logout()
        {
            LoginAccount = new MAccount();
            // Replaces the token with a text stamped with the local time instead of an empty
            // value, so the cached token stays non-empty after logout; Company is left as it was.
            SetSessionToken($"Logout on {DateTime.Now:yyyy-MM-dd HH:mm:ss}");
        }

        #endregion

        #region 业务相关的属性

        public MCompany Company { get; protected set; }
        public MAccount LoginAccount { get; protected set; }
        /// <summary>
        /// False when LoginAccount is null, because the lifted comparison with null yields false.
        /// </summary>
        public bool HasLogin => LoginAccount?.AccountID > 0;

        /// <summary>
        /// 从会话状态对象中获取登录后保存的值
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        protected T? GetSessionModel<T>() where T : class
        {
            return LoginAccount.TagObject as T;
        }

        #endregion

        #region login window

        /// <summary>
        /// 登录平台的地址
        /// </summary>
        public string LoginPage { get; protected set; }
        public string NavigateToPageAfterLogin { get; set; }

        #endregion
        

        /// <summary>
        /// 获取系统标识
        /// </summary>
        public EHWaresSystem System => appOptions.System;
        private readonly WasmAppOptions appOptions;

        /// <summary>
        /// 每次调用均创建一个新的客户端代理对象
        /// </summary>
        /// <typeparam name="TService"></typeparam>
        /// <returns></returns>
        public TService CreateService<TService>()
        {
            return ApiServiceFactory.Instance.CreateServiceProxy<TService>();
        }
    }
}
