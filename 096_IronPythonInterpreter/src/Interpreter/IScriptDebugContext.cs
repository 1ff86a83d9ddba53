/*
 * Extends the run context so a paused script can be inspected through its namespace and stack
 * trace, checked for waiting, and continued or paused.
 */
using Microsoft.Scripting.Hosting;
using TypeDerivationContracts.Namespace;
using ScriptFoundation.Document;
using InterpreterContracts.Results;

namespace IronPythonInterpreter.Interpreter
{
    public interface IScriptDebugContext : IScriptRunContext
    {
        IDebugNamespace Namespace { get; }

        IStackTrace Trace { get; }

        bool IsWaiting { get; }

        void Continue();

        void Pause();
    }
}
