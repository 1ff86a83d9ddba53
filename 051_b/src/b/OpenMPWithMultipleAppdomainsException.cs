/*
 * Serializable exception with no state. The parameterless constructor gives System.Exception's
 * default message, and the protected constructor restores the base fields during deserialization.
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
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            return;
        }

        public OpenMPWithMultipleAppdomainsException() : base()
        {
            return;
        }
    }
}
