/*
 * Derives from XException and adds nothing; its three constructors only pass the message and inner
 * exception to the base class.
 */
namespace XFoundationOpen.Exceptions
{
    public class InvalidSortFieldNameException : XException
    {
        public InvalidSortFieldNameException()
        {
        }

        public InvalidSortFieldNameException(string msg)
            : base(msg)
        {
        }

        public InvalidSortFieldNameException(string msg, Exception internalException)
            : base(msg, internalException)
        {
        }
    }
}
