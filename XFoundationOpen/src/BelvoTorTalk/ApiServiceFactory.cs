/*
 * Turns calls on a service interface into HTTP POSTs. CreateFactory stores the server address and
 * an InvocationHandler. CreateServiceProxy wraps that handler in a SexyProxy proxy, so each
 * proxied call runs CallServer. CallServer posts the method name and arguments as JSON, with the
 * cached session token in a header. It then turns error codes and returned exceptions into throws
 * and reshapes the result to the method's declared return type. CreateFactory must run before
 * Instance is used.
 */
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.CompilerServices;

using SexyProxy;

using XFoundationOpen.BelvoTorTalk.Dto;
using XFoundationOpen.Web;

namespace XFoundationOpen.BelvoTorTalk
{
    internal class ApiServiceFactory
    {
        public static ApiServiceFactory? Instance { get; private set; }

        string apiServerBaseUrl, apiRequestPath;
        InvocationHandler iHandler;

        /// <summary>
        /// The handler reads the static Instance when a call runs, not when it is built, so proxies
        /// always use the most recently created factory.
        /// </summary>
        public static void CreateFactory(string baseUrl, string apiPath)
        {
            Instance = new ApiServiceFactory()
            {
                apiServerBaseUrl = baseUrl,
                apiRequestPath = apiPath,
                iHandler = new InvocationHandler(async (invocation) =>
                {
                     return await Instance.CallServer(invocation);
                }, null, AsyncInvocationMode.Throw)
            };
        }

        /// <summary>
        /// 要调用的服务器方法
        /// </summary>
        private async Task<object?> CallServer(Invocation invocation)
        {
            // The method is named as the declaring type's full name, a plus sign, then the method
            // name, e.g. MyApp.IUserService+GetUser.
            DApiRequest request = new DApiRequest($"{invocation.Method.DeclaringType!.FullName}+{invocation.Method.Name}", invocation.Arguments);
            string postContent = XJson.ToJson(request);
            var httpClient = new HttpClient() { BaseAddress = new Uri(apiServerBaseUrl) };

            HttpRequestHeaders headers = httpClient.DefaultRequestHeaders;

            var sessionToken = await WasmApp.Instance.GetCachedSessionToken(false);
            headers.Add(OpenConstants.BELVOTOR_SESSION_KEY_NAME, sessionToken);

            var httpResponse = await httpClient.PostAsync(apiRequestPath, new StringContent(postContent));

            var responseText = await httpResponse.Content.ReadAsStringAsync();

            DApiResponse response = XJson.ToObject<DApiResponse>(responseText);
            if (response == null)
            {
                throw new ApplicationException("调用服务器方法出现错误: 返回结果为空");
            }

            // Error code -100 gives a null result instead of an error; any other non-zero code
            // throws with the server's code and message.
            if (response.ErrorCode == -100)
            {
                return null;
            }
            else if (response.ErrorCode != 0)
            {
                throw new ApplicationException($"调用服务器方法出现错误，错误码：{response.ErrorCode}，描述：{response.ErrorMessage}");
            }


            // An Exception object in the reply's result is rethrown to the caller.
            if (response.MethodCallResult is Exception replyException)
            {
                throw replyException;
            }

            var result = response.MethodCallResult;
            if (result == null)
            {
                return result;
            }

            // System.Text.Json leaves an object result as a JsonElement: read it as the T of the
            // method's Task<T>, so a List<T> stays a List<T>.
            var declaredType = invocation.Method.ReturnType;
            if (result is System.Text.Json.JsonElement element && declaredType.IsGenericType)
            {
                return System.Text.Json.JsonSerializer.Deserialize(element, declaredType.GetGenericArguments()[0]);
            }

            var objectType = GetObjectTypeOfReturnType(invocation.Method.ReturnParameter.ParameterType);

            var valueType = result.GetType();

            // Reference types and arrays keep their object; value types are converted, e.g. a long
            // 5 with object type int becomes int 5 via Convert.ChangeType.
            if (!objectType.IsValueType || valueType.IsArray)
            {
                if (valueType.IsArray)
                {
                    // Array items are copied into a new List<T> of the unwrapped type, e.g. an
                    // object[] under Task<List<MUser>> becomes List<MUser>; an item not assignable
                    // to T throws.
                    if (Activator.CreateInstance(typeof(List<>).MakeGenericType(objectType)) is System.Collections.IList lst)
                    {
                        foreach (var item in (System.Collections.IList)result)
                        {
                            lst.Add(item);
                        }


                        return lst;
                    }
                    return null;
                }
                return result;
            }
            return Convert.ChangeType(result, objectType);
        }

        /// <summary>
        /// Unwraps one generic layer, then one List&lt;&gt; layer: Task&lt;List&lt;MUser&gt;&gt;
        /// gives MUser, Task&lt;int&gt; gives int, and a non-generic type comes back unchanged.
        /// Single throws when a type has more than one generic argument.
        /// </summary>
        private Type GetObjectTypeOfReturnType(Type returnType)
        {
            if (returnType == null)
            {
                throw new ArgumentNullException(nameof(returnType));
            }

            if (returnType.IsGenericType)
            {
                var retType = returnType.GetGenericArguments().Single();
                if (retType.IsGenericType && retType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    retType = retType.GetGenericArguments().Single();
                }
                return retType;
            }

            return returnType;
        }

        /// <summary>
        /// Each call builds a new proxy over the shared handler, so every method call on it reaches
        /// CallServer.
        /// </summary>
        public TService CreateServiceProxy<TService>()
        {
            return Proxy.CreateProxy<TService>(iHandler);
        }
    }
}
