/*
 * Declares an asynchronous login contract: one call returns a login token for a token request, the
 * other performs the login.
 */
using System.Threading.Tasks;
using XFoundationOpen.Models;

namespace XFoundationOpen.Login
{
    /// <summary>
    /// 统一的登录API接口规范
    /// </summary>
    public interface ILoginApi
    {
        Task<MLoginTokenResult> GetLoginToken(MLoginTokenRequest requestInfo);
        Task<MLoginResult> Login(MLoginRequest login);
    }
}
