/*
 * Declares an internal serializable exception with no message of its own, offering only a
 * parameterless and a deserialization constructor.
 */
using System;
using System.Runtime.Serialization;

namespace ab
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : System.Exception
    {
        protected OpenMPWithMultipleAppdomainsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public OpenMPWithMultipleAppdomainsException() { }
    }
}
