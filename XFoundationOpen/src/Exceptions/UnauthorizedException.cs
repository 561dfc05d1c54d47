/*
 * Adds no members to XException; its constructors mirror the base ones and forward the message and
 * inner exception unchanged.
 */
namespace XFoundationOpen.Exceptions
{
    public class UnauthorizedException : XException
    {
        public UnauthorizedException()
        {
        }

        public UnauthorizedException(string msg) 
            : base(msg)
        {
        }

        public UnauthorizedException(string msg, Exception internalException)
            : base(msg, internalException)
        {
        }
    }
}
