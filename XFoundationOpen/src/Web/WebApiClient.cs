/*
 * Wraps one HttpClient to call a web API. Every public Get, Put, Post, Delete and Patch method
 * funnels into InternalCallBytesAsync, which builds the URL from the root path, path and query,
 * sends the request, records the status and returns the body bytes. The string variants decode
 * those bytes as UTF-8, and the generic variants also serialize the input and deserialize the
 * reply as JSON with the client's JsonSerializerContext. Any status other than 200 throws
 * XException after LastStatusCode is updated. Once a session token is set, it travels as a default
 * header on every later request.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using XFoundationOpen;
using XFoundationOpen.Exceptions;

namespace XFoundationOpen.Web
{
    public class WebApiClient : IDisposable
    {
        private static System.Text.Json.Serialization.JsonSerializerContext defaultContext = XJsContext.Get();
        /// <summary>
        /// Changes the shared default only for clients constructed afterwards, because each
        /// constructor copies the default into its own jsContext.
        /// </summary>
        public static void InitializeJsonContext(System.Text.Json.Serialization.JsonSerializerContext jsCtx)
        {
            defaultContext = jsCtx;
        }

        /// <summary>
        /// Starts as OK and is overwritten by every request that gets a response, successful or
        /// not; a request that fails before any response keeps the previous value.
        /// </summary>
        public HttpStatusCode LastStatusCode { get; private set; } = HttpStatusCode.OK;
        private HttpClient httpClient;

        private System.Text.Json.Serialization.JsonSerializerContext jsContext;


        private string rootPath = string.Empty;

        /// <summary>
        /// Only null, empty or whitespace base addresses are rejected here; an address that new Uri
        /// cannot parse throws from the Uri constructor instead.
        /// </summary>
        public WebApiClient(string webBaseAddress, string rootPath = "", System.Text.Json.Serialization.JsonSerializerContext? jsContext = null)
        {
            if (string.IsNullOrWhiteSpace(webBaseAddress))
            {
                throw new ArgumentException(nameof(webBaseAddress));
            }
            httpClient = new HttpClient
            {
                BaseAddress = new Uri(webBaseAddress)
            };
            
            // Trailing slashes are dropped, e.g. "api/v1/" becomes "api/v1"; CombineWebPath trims
            // both ends again when each request is built.
            this.rootPath = rootPath.TrimEnd("/\\".ToCharArray());
            // Falls back to the static default, then to XJsContext.Get() if the default was set to
            // null.
            this.jsContext = jsContext ??  defaultContext ?? XJsContext.Get();
        }

        public void SetSessionToken(string sessionToken) 
        {
            // The old value is removed first, so a second call replaces the header.
            httpClient.DefaultRequestHeaders.Remove(OpenConstants.BELVOTOR_SESSION_KEY_NAME);
            httpClient.DefaultRequestHeaders.Add(OpenConstants.BELVOTOR_SESSION_KEY_NAME, sessionToken);
        }

        #region call methods

        /// <summary>
        /// 为了支持Post文件或字节数组，该方法支持返回字节数组
        /// </summary>
        /// <param name="hMethod"></param>
        /// <param name="path"></param>
        /// <param name="content"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        /// <exception cref="XException"></exception>
        private async Task<byte[]> InternalCallBytesAsync(EnumDefine.EHttpMethod hMethod, string path, string content = "", string queryString = "")
        {
            // Example: rootPath "api", path "/user/list" and query "id=3" give
            // "api/user/list?id=3". The leading slash is stripped, so HttpClient resolves the path
            // relative to BaseAddress, which needs a trailing slash for its last segment to be
            // kept.
            path = XString.AppendQueryString(
                    XString.CombineWebPath(rootPath, path),
                    queryString
                    );

            HttpResponseMessage response;
            if (hMethod == EnumDefine.EHttpMethod.Get)
            {
                response = await httpClient.GetAsync(path);
            }
            else if (hMethod == EnumDefine.EHttpMethod.Delete)
            {
                response = await httpClient.DeleteAsync(path);
            }
            else 
            {
                //StringContent类只接受UTF-8数据，或者用XJson.ToUtf8Bytes函数生成一个字节数组，再使用new ByteArrayContent(字节数组)转换
                var stringContent = new StringContent(content, Encoding.UTF8, "application/json");

                if (hMethod == EnumDefine.EHttpMethod.Put)
                {
                    response = await httpClient.PutAsync(path, stringContent);
                } 
                else if (hMethod == EnumDefine.EHttpMethod.Post)
                {
                    response = await httpClient.PostAsync(path, stringContent);
                } 
                else if (hMethod == EnumDefine.EHttpMethod.Patch)
                {
                    response = await httpClient.PatchAsync(path, stringContent);
                }
                else
                {
                    // Reached for any method value other than the five handled here.
                    throw new XException($"Invalid call '{hMethod}'");
                }
            }

            LastStatusCode = response.StatusCode;
            // Only exactly 200 counts as success; 201, 204 and every other code throw, and
            // LastStatusCode still holds the code for the caller.
            if (LastStatusCode == HttpStatusCode.OK)
            {
                return await response.Content.ReadAsByteArrayAsync();
            }
            throw new XException($"Incorrect status code: {LastStatusCode}");
        }

        /// <summary>
        /// 如果请求方式不正确，则成功调用，响应状态不为200，这类情形均抛XException异常
        /// </summary>
        /// <param name="hMethod"></param>
        /// <param name="path"></param>
        /// <param name="content"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        /// <exception cref="XException"></exception>
        private async Task<string> InternalCallAsync(EnumDefine.EHttpMethod hMethod, string path, string content = "", string queryString = "")
        {
            var bytes = await InternalCallBytesAsync(hMethod, path, content, queryString);
            return Encoding.UTF8.GetString(bytes);
        }

        private async Task<T?> InternalCallAsync<T>(EnumDefine.EHttpMethod hMethod, string path, object input, string queryString = "") where T : class
        {
            // A string input is sent as is, as already-serialized JSON; any other object is
            // serialized with jsContext. Get and Delete pass an empty string, and their body is
            // not sent anyway.
            string stringContent = (input is string sv) ? sv : XJson.ToJson(input, jsContext);
            var result = await InternalCallAsync(hMethod, path, stringContent, queryString);
            // The reply is parsed with the same context used for the request body.
            return XJson.ToObject<T>(result, jsContext);
        }

        #endregion

        /// <summary>
        /// 如果路径不正确，则有响应，只是没有内容而已，请留意
        /// </summary>
        /// <param name="path"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public async Task<byte[]> GetBytesAsync(string path, string queryString = "")
        {
            return await InternalCallBytesAsync(EnumDefine.EHttpMethod.Get, path, "", queryString);
        }

        /// <summary>
        /// 如果路径不正确，则有响应，只是没有内容而已，请留意
        /// </summary>
        /// <param name="path"></param>
        /// <param name="queryString"></param>
        /// <returns></returns>
        public async Task<string> GetAsync(string path, string queryString = "")
        {
            return await InternalCallAsync(EnumDefine.EHttpMethod.Get, path, "", queryString);
        }

        public async Task<T?> GetAsync<T>(string path, string queryString = "") where T : class
        {
            return await InternalCallAsync<T>(EnumDefine.EHttpMethod.Get, path, "", queryString);
        }

        public async Task<byte[]> PutBytesAsync(string path, string content, string queryString = "")
        {
            return await InternalCallBytesAsync(EnumDefine.EHttpMethod.Put, path, content, queryString);
        }

        public async Task<string> PutAsync(string path, string content, string queryString = "")
        {
            return await InternalCallAsync(EnumDefine.EHttpMethod.Put, path, content, queryString);
        }

        public async Task<T?> PutAsync<T>(string path, object input, string queryString = "") where T : class
        {
            return await InternalCallAsync<T>(EnumDefine.EHttpMethod.Put, path, input, queryString);
        }

        public async Task<byte[]> PostBytesAsync(string path, string content, string queryString = "")
        {
            return await InternalCallBytesAsync(EnumDefine.EHttpMethod.Post, path, content, queryString);
        }

        public async Task<string> PostAsync(string path, string content, string queryString = "")
        {
            return await InternalCallAsync(EnumDefine.EHttpMethod.Post, path, content, queryString);
        }

        public async Task<T?> PostAsync<T>(string path, object input, string queryString = "") where T : class
        {
            return await InternalCallAsync<T>(EnumDefine.EHttpMethod.Post, path, input, queryString);
        }

        public async Task<string> DeleteAsync(string path, string queryString = "")
        {
            return await InternalCallAsync(EnumDefine.EHttpMethod.Delete, path, "", queryString);
        }
        
        public async Task<T?> DeleteAsync<T>(string path, string queryString = "") where T : class
        {
            return await InternalCallAsync<T>(EnumDefine.EHttpMethod.Delete, path, "", queryString);
        }

        public async Task<string> PatchAsync(string path, string content, string queryString = "")
        {
            return await InternalCallAsync(EnumDefine.EHttpMethod.Patch, path, content, queryString);
        }

        public async Task<T?> PatchAsync<T, R>(string path, object input, string queryString = "") where T : class
        {
            return await InternalCallAsync<T>(EnumDefine.EHttpMethod.Patch, path, input, queryString);
        }


        /// <summary>
        /// Clamped to 1..3600 seconds, e.g. 0 becomes 1 and 5000 becomes 3600; HttpClient only
        /// accepts a new Timeout before its first request is sent.
        /// </summary>
        public void SetTimeout(int seconds)
        {
            httpClient.Timeout = TimeSpan.FromSeconds(Math.Max(1, Math.Min(3600, seconds)));
        }

        /// <summary>
        /// Disposes the underlying HttpClient; the client cannot send requests afterwards.
        /// </summary>
        public void Dispose()
        {
            httpClient.Dispose();
        }
    }
}
