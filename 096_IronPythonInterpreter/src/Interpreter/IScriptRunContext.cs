/*
 * Declares what a running script exposes: its result and current frame, a way to abort it, and a
 * handler that receives IronPython traceback frames and returns a `TracebackDelegate`.
 */
using System.Collections.Concurrent;
using InterpreterContracts;
using InterpreterContracts.Results;
using IronPython.Runtime;
using IronPython.Runtime.Exceptions;
using IronPythonTypeDerivationEngine.Types;
using Microsoft.Scripting.Hosting;
using TypeDerivationContracts.Namespace;

namespace IronPythonInterpreter.Interpreter
{
    public interface IScriptRunContext
    {
        IScriptResult Result { get; }

        IFrame CurrentFrame { get; }

        void Abort();
        TracebackDelegate OnTraceBackReceived(TraceBackFrame frame, string result, object payload);
    }
}
