/*
 * Carries the settings WasmApp reads at startup; GetDefaultOptions fills in the API path, login
 * page and session key with fixed defaults for a given system and server base URL.
 */
namespace XFoundationOpen.Web
{
    public class WasmAppOptions
    {
        /// <summary>
        /// System and ServerBaseUrl have private setters, so outside this class they can only be
        /// given through GetDefaultOptions.
        /// </summary>
        public EHWaresSystem System { get; private set; }

        /// <summary>
        /// 访问地址(ssl加密，包含最后反斜杠、IIS的Root名)，如：
        /// https://localhost:44311/WebDemo/
        /// </summary>
        public string ServerBaseUrl { get; private set;}

        /// <summary>
        /// 通信数据交换地址，不以反斜杠为前缀和后缀
        /// </summary>
        public string ApiServiceUrl { set; get;}

        /// <summary>
        /// 登录页面的地址
        /// </summary>
        public string LoginPage { get; set; }

        /// <summary>
        /// 在localStorage中，保存会话对象的关键词，
        /// 如果为空，则采用默认约定
        /// </summary>
        public string SessionTokenKey{ get; set; }

        public static WasmAppOptions GetDefaultOptions(EHWaresSystem system, string serverBaseUrl) 
        {
            return new WasmAppOptions
            {
                System = system,
                ServerBaseUrl = serverBaseUrl,
                ApiServiceUrl = "_XFoundation/BelvoTorTalkApi/Call",
                LoginPage = "Account/Login",
                SessionTokenKey = "BelvoTorSessionKey",
            };
        }
    }

}
