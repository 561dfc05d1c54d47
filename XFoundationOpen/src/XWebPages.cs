/*
 * Holds fixed site addresses and opens pages in the system's default browser: Linux and macOS use
 * their open commands, and other platforms use shell execution. The homepage and feedback helpers
 * pick an address from a system value before opening it.
 */
using System.Runtime.InteropServices;

namespace XFoundationOpen
{
    public class XWebPages
    {
        public const string BELVOTOR_HOMEPAGE = "http://www.vendorsite.example/";
        public const string BELVOTOR_HOMEPAGE_HTTPS = "https://www.vendorsite.example/";
        private const string DOTNET_RUNTIME_DOWNLOAD_SERVICE_BASE = "/_XFoundation/DotnetRuntimeService";
        /// <summary>
        /// Const interpolated strings join the private base path at compile time, giving paths that
        /// begin with a slash.
        /// </summary>
        public const string DOTNET_RUNTIME_DOWNLOAD_API_LIST = $"{DOTNET_RUNTIME_DOWNLOAD_SERVICE_BASE}/list";
        public const string DOTNET_RUNTIME_DOWNLOAD_API_GET_PIECE = $"{DOTNET_RUNTIME_DOWNLOAD_SERVICE_BASE}/get";
        public const string PLATFORM_SSO_LOGIN_PAGE = "http://vendorsite.example/Account/Login";
        public const string PLATFORM_SSO_DATA_CHANGE_URI = "http://vendorsite.example/Port/SsoDataX";

        public const string SYSTEM_FEEDBACK_PAGE = "http://www.vendorsite.example/Feedback";
        public const string PLATFORM_PRIVACY_PAGE = "http://www.vendorsite.example/Privacy";
        public const string HLOG_HOME = "http://hlog.vendorsite.example/";
        public const string ZHULUGO_HOME = "http://go.vendorsite.example/";
        public const string CCHESS_HOME = "http://cchess.vendorsite.example/";
        public const string CCHESS_MANUAL = "http://cchess.vendorsite.example/manual";
        public const string SOUND_QUEUE_HOME = "http://soundqueue.vendorsite.example/";

        public const string DRASATRA_SITE = "http://www.partner-one.example/";
        public const string ACTION_OA_SITE = "http://www.partner-two.example/";


        /// <summary>
        /// 使用平台默认浏览器，打开指定网页
        /// </summary>
        /// <param name="pageUrl"></param>
        public static void OpenWebPage(string pageUrl)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
            {
                // xdg-open passes the URL to the desktop's default handler; Process.Start returns
                // without waiting for the browser.
                System.Diagnostics.Process.Start("xdg-open", pageUrl);
                return;
            }
            if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                System.Diagnostics.Process.Start("open", pageUrl);
                return;
            }
            // UseShellExecute is needed to open a URL as a file name; without it, Process.Start
            // would try to run the URL as an executable.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo() { FileName = pageUrl, UseShellExecute = true });
        }

        /// <summary>
        /// 使用平台默认浏览器，打开指定网页
        /// </summary>
        /// <param name="webPage"></param>
        public static void OpenWebPage(ECommonWebPages webPage)
        {
            // The enum's text from XEnum.GetText is used as the URL.
            OpenWebPage(XEnum.GetText(webPage));
        }

        /// <summary>
        /// 返回指定系统的官网首页
        /// </summary>
        /// <param name="hSystem"></param>
        /// <returns></returns>
        public static string GetHomepageUrl(EHWaresSystem hSystem)
        {
            // Systems not matched below fall back to the general homepage; the two values tested
            // together share one site.
            var page = ECommonWebPages.BelvoTorHomepage;
            if (hSystem == EHWaresSystem.BelvoTorLog)
            {
                page = ECommonWebPages.HLogSystemSite;
            }
            else if (hSystem == EHWaresSystem.ZhuluGoSite)
            {
                page = ECommonWebPages.ZhuluGoHome;
            }
            else if (hSystem == EHWaresSystem.ZhuluCChess || hSystem == EHWaresSystem.ZhuluCChessSite)
            {
                page = ECommonWebPages.CChesHome;
            }

            return XEnum.GetText(page);
        }

        public static void OpenProductHomepage(EHWaresSystem belvotorSystem)
        {
            OpenWebPage(GetHomepageUrl(belvotorSystem));
        }

        public static void OpenFeedbackPage(EHWaresSystem belvotorSystem)
        {
            // The system's enum name is appended as the product query parameter.
            OpenWebPage($"{SYSTEM_FEEDBACK_PAGE}?product={belvotorSystem}");
        }
    }
}
