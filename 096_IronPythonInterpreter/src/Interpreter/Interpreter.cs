/*
 * Wraps one IronPython execution engine behind the interpreter contract, handing compilation to a
 * Parser and execution, pausing and value lookup to a single ExecutionImplementation. The
 * constructor's order matters: the execution implementation is built first, the namespace is built
 * over its scope, and the parser is built from both. Every run path raises ScriptExecutingEvent
 * and records the document scope by Id before execution starts, so TryGetScope can resolve it
 * while the script runs. Debug runs are asynchronous, and their completion reaches subscribers
 * through NotifyComplete.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using IronPythonInterpreter.HelperTypes;
using IronPythonTypeDerivationEngine.Namespace;
using InterpreterContracts.Events;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptFoundation.Document;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.HelperTypes;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;
using Disposable = OblaLio.Disposable;

namespace IronPythonInterpreter.Interpreter
{
    public class Interpreter : Disposable, IInterpreter
    {
        private readonly ExecutionImplementation _mainImplementation;
        private readonly Parser _parser;
        /// <summary>
        /// Keyed by each scope's Id. Running a scope with an Id already present replaces the
        /// earlier entry, and nothing in this class removes entries.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, IDocumentScope> _scopeMap;

        public Interpreter()
        {
            _scopeMap = new ConcurrentDictionary<Guid, IDocumentScope>();
            // Must come first, because the Namespace and the Parser below are both built from this
            // instance or its Scope.
            _mainImplementation = new ExecutionImplementation(this, scope: null);
            Namespace = new IronPythonTypeDerivationEngine.Namespace.InterpreterNamespace(_mainImplementation.Scope, interpreter: this);            
            _parser = new Parser(_mainImplementation, Namespace);            
        }

        public event EventHandler<ScriptExecutingEventArgs> ScriptExecutingEvent;

        public event EventHandler<OutputGeneratedEventArgs> OutputGeneratedEvent;

        public event EventHandler<ScriptCompleteEventArgs> ScriptCompleteEvent;

        public event EventHandler<ScriptDebugEventArgs> ScriptDebugEvent;

        public event EventHandler<ScriptDebugEventArgs> ScriptPausedEvent;

        /// <summary>
        /// Reports false while RunInitializationScript is executing, even though the underlying
        /// implementation is running.
        /// </summary>
        public bool IsScriptRunning => !IsInitializing && _mainImplementation.ScriptRunning;

        public bool IsInitializing { get; private set; }

        public bool IsScriptPaused => _mainImplementation.ScriptPaused;

        public IInterpreterNamespace Namespace { get; }

        public IInterpreterScope Scope => _mainImplementation.Scope;

        /// <summary>
        /// A new version object is created on every read.
        /// </summary>
        public IInterpreterVersion Version => new InterpreterVersion(2);

        public void AddAssembly(Assembly assembly)
        {
            _mainImplementation.LoadAssembly(assembly);
        }

        public void ClearSearchPath()
        {
            _mainImplementation.ClearSearchPath();
        }

        public void AddToSearchPath(ICollection<string> searchPath)
        {
            _mainImplementation.AddToPath(searchPath);
        }

        public IDocumentScope CompileScript(string script)
        {
            return CompileScript(
                new TempDocument(script),
                typeCasts: null,
                start: new SourceLocation(1, 1),
                text: null);
        }

        public IDocumentScope CompileScript(
            IDocument doc,
            IDictionary<ITypeCastKey, ITypeCast> typeCasts,
            ISourceLocation start,
            string text = null)
        {
            return _parser.CreateScope(doc, typeCasts, start, text);
        }

        public Task<IDocumentScope> CompileScriptAsync(
            CancellationToken cancellationToken,
            IDocument doc,
            IDictionary<ITypeCastKey, ITypeCast> typeCasts,
            ISourceLocation start)
        {
            return _parser.CreateScopeAsync(cancellationToken, doc, typeCasts, start);
        }

        public virtual void Continue()
        {
            _mainImplementation.Continue();
        }

        public virtual Task<IScriptResult> DebugScript(IDocumentScope script)
        {
            // StartDebug has already raised ScriptExecutingEvent and recorded the scope by the
            // time the task is returned.
            var task = StartDebug(script);
                        
            // Asynchronously see if the task has completed and notify the complete callback.
            task?.ContinueWith(t =>
            {
                // A null result is replaced with an "Unexpected error" ScriptResult, so
                // subscribers always receive a result object.
                var result = t?.Result ?? new ScriptResult(
                    code: null, 
                    error: new ScriptError(span: null, message: "Unexpected error"), value: null);

                this.NotifyComplete(new ScriptCompleteEventArgs(result));
            }, TaskContinuationOptions.ExecuteSynchronously);
            
            return task;
        }

        public ICollection<Assembly> GetLoadedAssemblies()
        {
            return _mainImplementation.GetAssembliesFromClr();
        }

        public ICollection<string> GetSearchPath()
        {
            return _mainImplementation.GetSearchPath();
        }

        public virtual void NotifyComplete(ScriptCompleteEventArgs args)
        {        
			// The current search path is passed to the shared ModuleManager before subscribers are
			// told the script finished.
			ModuleManager.Instance.AddSearchPath(_mainImplementation.GetSearchPath());
            ScriptCompleteEvent?.Invoke(this, args);
        }

        public virtual void NotifyDebug(ScriptDebugEventArgs args)
        {
            ScriptDebugEvent?.Invoke(this, args);
        }

        public virtual void NotifyOutput(OutputGeneratedEventArgs args)
        {
            OutputGeneratedEvent?.Invoke(this, args);
        }

        public virtual void NotifyPause(ScriptDebugEventArgs args)
        {
            ScriptPausedEvent?.Invoke(this, args);
        }

        public void Pause()
        {
            _mainImplementation.Pause();
        }

        public virtual IScriptResult RunCommandNoTrace(string script)
        {
            ScriptExecutingEvent?.Invoke(this, new ScriptExecutingEventArgs(script));
            return _mainImplementation.RunCommandNoTrace(script);
        }

        public virtual IScriptResult RunCommand(string script)
        {
            ScriptExecutingEvent?.Invoke(this, new ScriptExecutingEventArgs(script));
            return _mainImplementation.RunCommand(script);
        }

        public virtual IScriptResult RunScript(IDocumentScope script)
        {
            ScriptExecutingEvent?.Invoke(this, new ScriptExecutingEventArgs(script));

			// The scope is stored before Run so that TryGetScope can find it while the script
			// executes.
			_scopeMap[script.Id] = script;

			return _mainImplementation.Run(script);
        }

        public virtual IScriptResult RunInitializationScript(IDocumentScope script)
        {
            try
            {
                // Set inside the try so that the finally resets it even when Run throws, keeping
                // IsScriptRunning from staying suppressed.
                IsInitializing = true;
                ScriptExecutingEvent?.Invoke(this, new ScriptExecutingEventArgs(script));

                _scopeMap[script.Id] = script;

                return _mainImplementation.Run(script);
            }
            finally
            {
                IsInitializing = false;
            }
        }

        public void Stop()
        {
            // Stop does nothing when no script is running.
            if (!_mainImplementation.ScriptRunning)
            {
                return;
            }

            _mainImplementation.Abort();

            // After the abort request, a paused script is resumed through Continue so the paused
            // run is released rather than left waiting.
            if (_mainImplementation.ScriptPaused)
            {
                Continue();
            }
        }

        public bool OnScriptThread()
        {
            return _mainImplementation.OnDebugThread();
        }

        public virtual IdentifierType GetIdentifierType(string text)
        {
            // Only two outcomes are possible: names the namespace recognises as types, and
            // everything else.
            return Namespace.IsTypeName(text) 
                ? IdentifierType.TypeName 
                : IdentifierType.Other;
        }

        public bool TryGetExecutingNode(out INode node)
        {
            return _mainImplementation.TryGetExecutingNode(out node);
        }

        public object GetValue(string name, bool tryExecute)
        {
            return _mainImplementation.GetValue(name, tryExecute);
        }

        public bool TryGetScope(Guid id, out IDocumentScope scope)
        {
            return _scopeMap.TryGetValue(id, out scope);
        }
        
        #region Helper Methods

        /// <summary>
        /// Runs base.Dispose in the finally, so base cleanup still happens if disposing the
        /// implementation throws. The implementation is disposed only on explicit disposal, not
        /// from a finalizer path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    _mainImplementation.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Shared by DebugScript and available to subclasses. It raises the executing event and
        /// records the scope, like RunScript, but returns the implementation's asynchronous run
        /// task instead of blocking.
        /// </summary>
        protected Task<IScriptResult> StartDebug(IDocumentScope script)
        {
            ScriptExecutingEvent?.Invoke(this, new ScriptExecutingEventArgs(script));
            
            _scopeMap[script.Id] = script;

            return _mainImplementation.RunAsync(script);
        }

        #endregion
    }
}
