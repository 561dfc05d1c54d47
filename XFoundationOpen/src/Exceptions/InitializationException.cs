/*
 * Exception subclass of XException with the usual three constructors, each forwarding its message
 * and inner exception to the base.
 */
namespace XFoundationOpen.Exceptions
{
    public class InitializationException : XException
    {
        public InitializationException()
        {
        }

        public InitializationException(string msg) 
            : base(msg)
        {
        }

        public InitializationException(string msg, Exception internalException)
            : base(msg, internalException)
        {
        }
    }
}
