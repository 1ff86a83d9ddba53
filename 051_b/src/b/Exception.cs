/*
 * Serializable exception that adds no state or behavior. Its constructors forward to
 * System.Exception, which is written in full because inside this namespace the bare name Exception
 * means this class.
 */
#pragma warning disable 0105
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using System.Security.Policy;


namespace b
{
    [Serializable]
    internal class Exception : System.Exception
    {
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            return;
        }

        public Exception(string message, System.Exception innerException) : base(message, innerException)
        {
            return;
        }

        public Exception(string message) : base(message)
        {
            return;
        }
    }
}
