/*
 * Base class for InitializationException and its sibling exceptions; the constructors just forward
 * the message and inner exception to System.Exception.
 */
namespace XFoundationOpen.Exceptions
{
    public class XException : Exception
    {
        public XException()
        {
        }

        public XException(string msg) 
            : base(msg)
        {
        }

        public XException(string msg, Exception internalException)
            : base(msg, internalException)
        {
        }
    }
}
