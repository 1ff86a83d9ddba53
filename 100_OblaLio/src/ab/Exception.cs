/*
 * Defines an internal serializable exception that adds nothing to System.Exception, only
 * forwarding message, inner exception and serialization data to the base constructors.
 */
using System;
using System.Runtime.Serialization;

namespace ab
{
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {
        }

        public Exception(string message) : base(message)
        {
        }
    }
}
