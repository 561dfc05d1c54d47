/*
 * Logs a business system in through a two-step salted exchange and keeps the resulting session
 * token. LoginAsync first asks the server for the salts of the system code, derives a transfer
 * hash from the password locally and posts it. On success it stores SessionToken; API failures set
 * ErrorMessage and return false. Dispose releases the wrapped WebApiClient.
 */
using XFoundationOpen.Security;
using XFoundationOpen.Models;
using XFoundationOpen.Web;
using XFoundationOpen.LogSystem;
using System.Diagnostics;

namespace XFoundationOpen.Login
{
    public class BusinessSystemLogin : IDisposable
    {
        public string SessionToken { get; private set; } = string.Empty;
        public string ErrorMessage { get; private set; } = string.Empty;

        WebApiClient apiClient;

        
        public BusinessSystemLogin(string serverUri, string rootPath = "")
        {
            if(string.IsNullOrEmpty(rootPath))
            {
                rootPath = "api2025/BusinessSystem"; // 因为现在只有这一个根，所以默认可以不用传入了
            }

            apiClient = new WebApiClient(serverUri, rootPath);
        }

        /// <summary>
        /// 登录业务系统
        /// </summary>
        public async Task<bool> LoginAsync(EBusinessSystemType system, string password)
        {
            // The enum member name serves as the system code, e.g. SupportSystem.
            return await LoginAsync(system.ToString(), password);
        }

        /// <summary>
        /// 登录业务系统
        /// </summary>
        public async Task<bool> LoginAsync(string systemCode, string password)
        {
            try
            {
                var saltResult = await apiClient.GetAsync<MGetSaltResult>("GetLoginSalt", $"systemCode={systemCode}");
                if (saltResult?.Result != EApiResult.Success)
                {
                    // A null reply is reported as NullResult.
                    ErrorMessage = $"Failed to get login salt:{saltResult?.Result ?? EApiResult.NullResult}, description: {saltResult?.ErrorDescription}";
                    return false;
                }
                XPassword pw = new XPassword(EPasswordMode.XFoundation2021);
                // The password itself is not posted: its store hash under the static salt is
                // combined with the dynamic salt from the same reply into TransferHash.
                var loginContent = new MLoginRequest()
                {
                    SystemCode = systemCode,
                    DynamicSalt = saltResult.DynamicSalt,
                    TransferHash = pw.GetTransferHash(pw.GetStoreHash(password, saltResult.Salt), saltResult.DynamicSalt),
                };

                var loginResult = await apiClient.PostAsync<MLoginResult>("login", loginContent);
                if (loginResult?.Result != EApiResult.Success)
                {
                    ErrorMessage = $"Login failed: {loginResult?.Result ?? EApiResult.NullResult}, description: {loginResult?.ErrorDescription}";
                    return false;
                }
                SessionToken = loginResult.SessionToken;
                return true;
            }
            catch (Exception e)
            {
                // Exceptions only go to Trace output; ErrorMessage keeps its earlier value and
                // false is returned.
                Trace.WriteLine(e.ToString());
            }
            return false;
        }

        public void Dispose()
        {
            apiClient.Dispose();
        }
    }
}
