/*
 * Wire shapes for proxied calls: a request carries the method name and its arguments, and a
 * response carries an error code, a message and a result object.
 */
namespace XFoundationOpen.BelvoTorTalk.Dto
{
    public class DApiRequest
    {
        public DApiRequest()
        {
            ClassMethodName = "";
            Arguments = new List<object>();
        }

        public DApiRequest(string classMethodName, params object[] args)
        {
            ClassMethodName = classMethodName;
            // A null args array becomes an empty list.
            Arguments = args == null ? new List<object>() : args.ToList();
        }

        public string ClassMethodName { get; set; }

        public List<object> Arguments { get; set; }
    }

    public class DApiResponse
    {
        public string ErrorMessage { get; set; } = string.Empty;
        public int ErrorCode { get; set; }
        public object? MethodCallResult { get; set; }
    }
}
