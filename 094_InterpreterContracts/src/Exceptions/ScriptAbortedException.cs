/*
 * A serializable exception with no message or fields of its own, offering only default and
 * serialization constructors.
 */
namespace InterpreterContracts.Exceptions
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class ScriptAbortedException : Exception
    {
        public ScriptAbortedException()
        {
        }

        protected ScriptAbortedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
