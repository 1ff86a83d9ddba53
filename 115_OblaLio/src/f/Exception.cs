/*
 * Serializable exception that adds no members of its own; every constructor passes its message,
 * inner exception or serialization data directly to System.Exception.
 */
using System;

namespace f
{
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        public Exception(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        public Exception(string message)
            : base(message)
        {
        }
    }
}
