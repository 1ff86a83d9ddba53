/*
 * Declares two exception types that add nothing beyond constructors. Each derives from
 * ApplicationException and offers parameterless, message, and message-plus-inner-exception
 * constructors, all forwarding to the base class, so callers can catch them apart from other
 * application errors.
 */
using System;

namespace OblaLio
{
    #region class InvalidKeyException

    public class InvalidKeyException : ApplicationException
    {
        public InvalidKeyException()
        {
        }

        public InvalidKeyException( string message )
            : base( message )
        {
        }

        public InvalidKeyException( string message, Exception innerException )
            : base( message, innerException )
        {
        }
    }

    #endregion

    #region class InvalidMemberException

    public class InvalidMemberException : ApplicationException
    {
        public InvalidMemberException()
        {
        }

        public InvalidMemberException( string message )
            : base( message )
        {
        }

        public InvalidMemberException( string message, Exception innerException )
            : base( message, innerException )
        {
        }
    }

    #endregion
}
