/*
 * Implements IScriptException from either script details or a wrapped .NET exception.
 */
namespace InterpreterContracts.Results
{
    using System;
    using TypeDerivationContracts.Namespace;

    public class ScriptException : IScriptException
    {
        /// <summary>
        /// Built from script details, InnerException starts null.
        /// </summary>
        public ScriptException(string message, IStackTrace trace, object payload)
        {
            Message = message;
            Trace = trace;
            Payload = payload;
        }

        public ScriptException(Exception ex)
        {
            // Wrapping a .NET exception takes its message, and Trace and Payload stay null; a null
            // ex throws NullReferenceException here.
            Message = ex.Message;
            InnerException = ex;
        }

        public Exception InnerException { get; set; }
        public string Message { get; }
        public object Payload { get; }
        public IStackTrace Trace { get; }
    }
}
