using System;

namespace OblaLio
{
    /// <summary>
    /// Thrown when an operation cannot be carried out on the objects given, as opposed to one that
    /// is not implemented; callers catch it to report or skip the failed operation.
    /// </summary>
    public class NotPossibleException : ApplicationException
    {
        public NotPossibleException()
        {
        }

        public NotPossibleException( string message )
            : base( message )
        {
        }

        public NotPossibleException( string message, Exception innerException )
            : base( message, innerException )
        {
        }
    }
}
