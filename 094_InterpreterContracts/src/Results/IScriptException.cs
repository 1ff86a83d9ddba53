/*
 * Contract for a script exception: its message, script stack trace, payload object and a settable
 * inner .NET exception.
 */
namespace InterpreterContracts.Results
{
    using System;
    using TypeDerivationContracts.Namespace;

    public interface IScriptException
    {
        Exception InnerException { get; set; }
        string Message { get; }
        object Payload { get; }
        IStackTrace Trace { get; }
    }
}
