/*
 * XException subtype carrying no extra data; the empty, message, and message-plus-inner
 * constructors all forward to XException.
 */
namespace XFoundationOpen.Exceptions
{
    public class ReflectionException : XException
    {
        public ReflectionException()
        {
        }

        public ReflectionException(string msg) 
            : base(msg)
        {
        }

        public ReflectionException(string msg, Exception internalException)
            : base(msg, internalException)
        {
        }
    }
}
