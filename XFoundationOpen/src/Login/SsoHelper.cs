/*
 * Builds the platform login URL for single sign-on, tagged with the source system's enum name and
 * an optional return page.
 */
using System.Net;
using XFoundationOpen;
using XFoundationOpen.Models;

namespace XFoundationOpen.Login
{
    public class SsoHelper
    {
        public static string ToPlatform(EHWaresSystem fromSystem,string returnPage = "")
        {
            string returnUrl = $"http://platform.example/Account/Login?fromsystem={fromSystem}";
            if(!string.IsNullOrEmpty(returnPage))
            {
                // The return page is URL-encoded, e.g. "/a b" becomes %2Fa+b.
                returnUrl += $"&returnpage={WebUtility.UrlEncode(returnPage)}";
            }
            return returnUrl;
        }

        public static async Task<MSsoMember?> GetMember(string nonce, string processClassMethod)
        {
            await Task.Delay(0);
            return null;
        }
    }
}
