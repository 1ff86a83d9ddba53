/*
 * Contract for a script interpreter that compiles text or documents into document scopes and then
 * runs, debugs or evaluates them, reporting progress through events. The output, completion,
 * execution, debug and pause events carry the event argument types of this library. Pause,
 * Continue and Stop act on a running script, and the state flags show whether a script is running
 * or paused and whether the interpreter is initializing. IInterpreterVersion gives a comparable
 * version with a display name and a beta flag.
 */
namespace InterpreterContracts.Interpreter
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Events;
    using Results;
    using ScriptFoundation.Document;
    using ScriptFoundation.Services;
    using ScriptFoundation.Source;
    using TypeDerivationContracts.Expressions;
    using TypeDerivationContracts.Namespace;
    using TypeDerivationContracts.Types;

    public interface IInterpreter : IInterpreterBase, IDisposable
    {
        event EventHandler<OutputGeneratedEventArgs> OutputGeneratedEvent;

        event EventHandler<ScriptCompleteEventArgs> ScriptCompleteEvent;

        /// <summary>
        /// Debug and pause events share the ScriptDebugEventArgs type, so handlers of either can
        /// set its Abort, DoPause and DoStopScope flags.
        /// </summary>
        event EventHandler<ScriptDebugEventArgs> ScriptDebugEvent;

        event EventHandler<ScriptExecutingEventArgs> ScriptExecutingEvent;

        event EventHandler<ScriptDebugEventArgs> ScriptPausedEvent;

        IInterpreterVersion Version { get; }

        bool IsScriptPaused { get; }

        bool IsScriptRunning { get; }

        bool IsInitializing { get; }

        IInterpreterNamespace Namespace { get; }

        IInterpreterScope Scope { get; }

        IDocumentScope CompileScript(string script);

        /// <summary>
        /// Overload that takes a document, type casts and a start location; text is optional and
        /// defaults to null.
        /// </summary>
        IDocumentScope CompileScript(
            IDocument doc,
            IDictionary<ITypeCastKey, ITypeCast> typeCasts,
            ISourceLocation start,
            string text = null);

        Task<IDocumentScope> CompileScriptAsync(
            System.Threading.CancellationToken cancellationToken,
            IDocument doc,
            IDictionary<ITypeCastKey, ITypeCast> typeCasts,
            ISourceLocation start);

        void Continue();

        /// <summary>
        /// Returns a task for the result, while RunScript returns the result directly.
        /// </summary>
        Task<IScriptResult> DebugScript(IDocumentScope script);

        object GetValue(string name, bool tryExecute);

        void Pause();

        IScriptResult RunCommandNoTrace(string script);

        IScriptResult RunCommand(string script);

        IScriptResult RunScript(IDocumentScope script);
        IScriptResult RunInitializationScript(IDocumentScope script);

        void Stop();

        bool OnScriptThread();

        IdentifierType GetIdentifierType(string text);

        bool TryGetExecutingNode(out INode node);
    }

    public interface IInterpreterVersion : IComparable<IInterpreterVersion>
    {
        bool Beta { get; }
        string DisplayName { get; }
    }
}
