using System;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// A failed assertion thrown as an exception, when asserts are set to be thrown rather than
    /// only reported.
    /// </summary>
    [Serializable]
    public class AssertAsException : Exception
    {
        public AssertAsException(string message)
            : base(message)
        {
        }

        protected AssertAsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
