/*
 * Wraps one script's code text and runs, compiles, serializes and regenerates it through an
 * IBackgroundScriptEnvironment. Most public operations go through the private CodeContext. It
 * takes a read or write lock on CodeLock, points ScriptEnvironment.Script at this instance while
 * the call runs through Session.Current.ScriptingContext.TryRunTemporarySwitch, and then puts the
 * previous script back. The debugging path of RunAsync works differently: it hands the run to the
 * document editor on the main thread and blocks a worker task on a ManualResetEvent until the
 * interpreter's DebugScriptFinished event delivers the result. Equality and hashing depend on Name
 * and Code only.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using InterpreterContracts;
using InterpreterContracts.Results;
using JetBrains.Annotations;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Source;
using OblaLio.Commands;
using OblaLio.Commands.Scripting;
using OblaLio.Scripting;
using OblaLio.Scripting.Helpers;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Script;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Scripting
{
    //Concrete Implementation of IOblaLioBackgroundScript
    public class BackgroundScript : IOblaLioBackgroundScript
    {
        // Lock object for storing state in an out-of-process ScriptEditor.
        protected readonly ReaderWriterLockSlim CodeLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        /// <summary>
        /// Backing text for Code, read and written only under CodeLock. The lock allows recursion,
        /// so the getter and setter work inside a CodeContext that already holds it. Code running
        /// inside a read-only context must still not set Code, because ReaderWriterLockSlim refuses
        /// to take the write lock while the same thread holds the read lock.
        /// </summary>
        private string _code;

        /// <summary>
        /// Signalled by InterpreterOnScriptCompleteEvent to release the task waiting in
        /// DebugOblaLioHandledScript; a fresh unsignalled event replaces it at the start of each
        /// debug run.
        /// </summary>
        private ManualResetEvent _debugWait;
        /// <summary>
        /// Carries the result from the interpreter's completion event to the waiting debug task.
        /// </summary>
        private IScriptResult _scriptResult;
        #region Implementation of IOblaLioBackgroundScript

        public string Code
        {
            get
            {
                // The recursive entry succeeds when the calling thread already holds the read or
                // write lock through a CodeContext.
                CodeLock.EnterReadLock();
                try
                {
                    return _code;
                }
                finally
                {
                    CodeLock.ExitReadLock();
                }
            }
            set
            {
                CodeLock.EnterWriteLock();
                try
                {
                    _code = value;
                }
                finally
                {
                    CodeLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// Set once from the constructor and not part of equality or hashing.
        /// </summary>
        public string Type { get; }

        public BackgroundScript([NotNull] string typeName, [NotNull] IBackgroundScriptEnvironment context)
        {
            Type = typeName;
            ScriptEnvironment = context;
        }

        /// <summary>
        /// Every operation routes through this environment, and CodeContext temporarily swaps its
        /// Script property to this instance.
        /// </summary>
        public IBackgroundScriptEnvironment ScriptEnvironment { get; protected set; }

        public string Name { get; set; }


        /// <summary>
        /// Produces a versioned copy: ProcessCopy transforms Code, then a header line is prepended,
        /// so ApiVersion 3 and processed text "x" give "#V3\nx". Any exception from the lock, the
        /// context switch or the environment is reported through WarningMessage and turns into
        /// false with code set to null.
        /// </summary>
        public bool TrySerialize(out string code)
        {
            string tempCode=null;
            try
            {
                using (var context = new CodeContext(true, this))
                {
                    context.ExecuteInContext(() =>
                    {
                        tempCode = ScriptEnvironment.ProcessCopy(Code);
                        tempCode = string.Format("#V{0}\n", ScriptEnvironment.ApiVersion) + tempCode;
                    });
                }
                code = tempCode;
                return true;
            }
            catch (Exception e)
            {
                ScriptEnvironment.WarningMessage(e.Message);
                code = null;
                return false;
            }
        }

        /// <summary>
        /// Empty or null Code yields null instead of a task. With debugging on and a view-model
        /// environment that has a document editor, the run starts on a new task outside any
        /// CodeContext. On that path ScriptEnvironment.Script is not switched and CodeLock is not
        /// held. Otherwise DebugEmbeddedScript runs inside a read-only context.
        /// </summary>
        public virtual Task<IScriptResult> RunAsync()
        {
            if (string.IsNullOrEmpty(Code))
                return null;

            //If background script has document editor (it should)
            //and debugging is supported using =>
            if (ScriptEnvironment.Debugging)
            {
                var vmOblaLioBackgroundScriptEnvironment = ScriptEnvironment as ViewModels.Script.IOblaLioBackgroundScriptEnvironment;
                if (vmOblaLioBackgroundScriptEnvironment?.DocumentEditor != null)
                {
                    ScriptEnvironment.Activate();
                    var factory = new TaskFactory();
                    // DebugOblaLioHandledScript blocks until the interpreter signals
                    // completion, so it runs on a separate task and the caller is not held up.
                    return factory.StartNew(DebugOblaLioHandledScript);
                }
            }

            //Regular behaviour:  DebugScript - in this case OblaLio has no knowledge of encapsulating/debug scripting
            //live side by side
            using (var context = new CodeContext(true, this))
            {
                return context.ExecuteInContext(DebugEmbeddedScript);
            }

        }

        /// <summary>
        /// One-shot handler: it unsubscribes itself first, so a later debug run on the same
        /// interpreter does not reach this instance. It then stores the result before setting the
        /// event, so the thread woken in DebugOblaLioHandledScript reads the new value.
        /// </summary>
        private void InterpreterOnScriptCompleteEvent(object sender, IScriptResult scriptCompleteEventArgs)
        {
            Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.Interpreter.DebugScriptFinished -= 
                InterpreterOnScriptCompleteEvent;
            _scriptResult = scriptCompleteEventArgs;
            _debugWait?.Set();
        }

        /// <summary>
        /// Empty Code produces a ScriptResult carrying an "Empty Script" error instead of throwing.
        /// Script objects are loaded before RunScript, and in debugging mode the environment is
        /// activated before that.
        /// </summary>
        public IScriptResult Run()
        {
            using (var context = new CodeContext(true, this))
            {
                return context.ExecuteInContext(() =>
                {
                    if (string.IsNullOrEmpty(Code))
                        return new ScriptResult(
                            code: null,
                            error: new ScriptError(
                                span: null,
                                message: "Empty Script"), null);
                    if (ScriptEnvironment.Debugging)
                    {
                        ScriptEnvironment.Activate();
                    }

                    ScriptEnvironment.LoadScriptObjects();

                    var result = ScriptEnvironment.RunScript();
                    return result;
                });
            }
        }

        /// <summary>
        /// Same as Run, except that activation is skipped in debugging mode and RunScriptNoCommand
        /// does the run.
        /// </summary>
        public IScriptResult RunNoCommand()
        {
            using (var context = new CodeContext(true, this))
            {
                return context.ExecuteInContext(() =>
                {
                    if (string.IsNullOrEmpty(Code))
                        return new ScriptResult(
                            code: null,
                            error: new ScriptError(
                                span: null,
                                message: "Empty Script"), null);

                    ScriptEnvironment.LoadScriptObjects();
                    var result = ScriptEnvironment.RunScriptNoCommand();
                    return result;
                });
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (ReferenceEquals(this, obj))
                return true;
            // Requires an exact runtime type match, so a subclass instance never equals a plain
            // BackgroundScript even with the same Name and Code.
            if (obj.GetType() != GetType())
                return false;
            return Equals((BackgroundScript) obj);
        }

        protected bool Equals(BackgroundScript other)
        {
            // Each Code read takes that object's own read lock in turn.
            return string.Equals(Name, other.Name) && string.Equals(Code, other.Code);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying by 397 mixes the two hashes. A null Name contributes 0, so a script
                // without a Name hashes to its Code's hash alone, and one with both null hashes to
                // 0.
                return ((Name != null ? Name.GetHashCode() : 0)*397) ^ (Code != null ? Code.GetHashCode() : 0);
            }
        }

        /// <summary>
        /// Returns null when parsing succeeds. A null scope or any parse error produces a
        /// ScriptError at the first error's span; that span is null when the parser returned no
        /// scope.
        /// </summary>
        public IScriptError TryCompile()
        {
            using (var context = new CodeContext(true, this))
            {
                return context.ExecuteInContext(() =>
                {
                    var scope = ScriptEnvironment.ParseScript(Code);

                    if (scope == null || scope.GetErrors().Count > 0)
                        return new ScriptError(scope?.GetErrors().FirstOrDefault()?.SourceSpan,
                            "Script contains syntax errors");

                    return null;
                });
            }
        }

        /// <summary>
        /// The session's ScriptRecordManager fills the scripter, writing the pre-script first when
        /// doPreScript is true. The scripter's accumulated Script text is captured through the
        /// closure. The result is always true when no exception propagates, since nothing here
        /// catches one.
        /// </summary>
        public bool TryGenerateScript(IScripter scripter, bool doPreScript, out string code)
        {
            string tempCode=null;
            using (var context = new CodeContext(true, this))
            {
                var result = context.ExecuteInContext(() =>
                {
                    if (doPreScript)
                        Session.Current.ScriptingContext.ScriptRecordManager.GeneratePreScript(scripter, 0);
                    Session.Current.ScriptingContext.ScriptRecordManager.GenerateScript(scripter, 0, false);
                    tempCode = scripter.Script;
                    return true;

                });
                code = tempCode;
                return result;
            }

        }

        public bool TryGenerateSelection(ScriptSelectionMode mode, IList<object> evals, out string code)
        {
            // Cast throws InvalidCastException during ToList if any element of evals is not an
            // IEvaluation.
            var scripter = new InsertSelectionScripter(mode, evals.Cast<IEvaluation>().ToList(), false);
            return TryGenerateScript(scripter, false, out code);
        }

        public ICollection<IEvaluation> GetEvaluationsFromSelection(object selection)
        {
            // A selection of any other type, including null, gives an empty list rather than null.
            var evalSelection = selection as IScriptEvaluationSelection;
            if (evalSelection == null)
                return new List<IEvaluation>();

            using (var context = new CodeContext(true, this))
            {
                return context.ExecuteInContext(() => evalSelection.Evaluations);
            }

        }

        /// <summary>
        /// Takes the write lock, so it waits until every read-only context on other threads has
        /// closed. The incoming text passes through ProcessPaste before it is stored.
        /// </summary>
        public bool Update(string code)
        {
            using (var context = new CodeContext(false, this))
            {
                return context.ExecuteInContext(() =>
                {
                    Code = ScriptEnvironment.ProcessPaste(code);
                    return true;
                });
            }
        }

        public bool Save(bool formClosing)
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Runs on the task started by RunAsync and blocks that task until the interpreter reports
        /// completion.
        /// </summary>
        private IScriptResult DebugOblaLioHandledScript()
        {
            //Register the interpreter for the ScriptCompleteEvent
            _debugWait?.Dispose();
            // The event is created and the handler subscribed before the command is queued, so a
            // completion that fires quickly is still caught.
            _debugWait = new ManualResetEvent(false);
            //Get interpreter from ScriptEditorViewModel instead of DocumentEditor because this debugging window
            //is going to be using not to use StdOut streams affecting the ScrpitEditorViewModels interpreter's
            //results
            Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.Interpreter.DebugScriptFinished +=
                InterpreterOnScriptCompleteEvent;

            try
            {
                //Had to execute on main thread; since the script editor already launces it's debug script on main thread
                ScriptHelper.ExecuteAllOnMainThread(new Task(() =>
                {
                    var vmOblaLioBackgroundScriptEnvironment = ScriptEnvironment as ViewModels.Script.IOblaLioBackgroundScriptEnvironment;
                    vmOblaLioBackgroundScriptEnvironment?.DocumentEditor.RunCommand("DebugScript", null);
                }));
            }
            catch (Exception e)
            {
                // Only exceptions thrown while queueing the command land here; in that case the
                // handler is unsubscribed and the wait is skipped.
                Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.Interpreter.DebugScriptFinished -=
                    InterpreterOnScriptCompleteEvent;
                _debugWait.Dispose();
                _debugWait = null;
                return new ScriptResult(
                    code: null,
                    error: new ScriptError(new NullSpan(), e.Message), null);
            }

            // After the flush, the task waits on _debugWait with no timeout until
            // DebugScriptFinished arrives.
            var viewModelEditor = ScriptEnvironment as ViewModels.Script.IOblaLioBackgroundScriptEnvironment;  
            
            //Flush journal before, otherwise datatips will not match
            (viewModelEditor?.DocumentEditor?.Interpreter as IOblaLioInterpreter)?.JournalWait();
            //End Flush

            _debugWait.WaitOne();
            // The value stored by InterpreterOnScriptCompleteEvent just before it set the event.
            return _scriptResult;
        }

        private void DebugViewModelEmbeddedScript()
        {
            var editorEnvironment = ScriptEnvironment as ViewModels.Script.IOblaLioBackgroundScriptEnvironment;
            if (editorEnvironment == null)
                return;

            editorEnvironment.DocumentEditor.RunCommand("DebugScript", null);
        }

        private Task<IScriptResult> DebugEmbeddedScript()
        {
            //Already a background thread, no need to launch a task
            return ScriptEnvironment.DebugScript();
        }

        /// <summary>
        /// Restores this script to ScriptEnvironment's Script in a finally block, 
        /// because OblaLio supports only one background script per document. 
        /// Also grabs a read or write lock so that only one 
        /// writer at a time can access script.Code.
        /// </summary>
        private class CodeContext : Disposable
        {
            /// <summary>
            /// Records which kind of lock the constructor took, so Dispose releases the same kind.
            /// </summary>
            private readonly bool _isReadonly;
            private readonly BackgroundScript _script;

            /// <summary>
            /// The lock is held from here until Dispose. A ReaderWriterLockSlim lock can only be
            /// released by the thread that took it, so the context must be disposed on the thread
            /// that created it.
            /// </summary>
            public CodeContext(bool isReadonly, BackgroundScript script)
            {
                _isReadonly = isReadonly;
                _script = script;
                if (_isReadonly)
                    _script.CodeLock.EnterReadLock();
                else
                    _script.CodeLock.EnterWriteLock();
            }

            public void ExecuteInContext(Action action)
            {
                // Saving the environment's current script lets nested contexts each restore the
                // value they found. The outer script comes back when the innermost call returns or
                // throws.
                var script = _script.ScriptEnvironment.Script;
                try
                {
                    _script.ScriptEnvironment.Script = _script;
                    Session.Current.ScriptingContext.TryRunTemporarySwitch(
                        _script.ScriptEnvironment as IScriptEnvironment,
                        action);
                }
                finally
                {
                    _script.ScriptEnvironment.Script = script;
                }
            }


            public T ExecuteInContext<T>(Func<T> action)
            {
                // Same swap and restore as the Action overload; the delegate's value is passed
                // back through TryRunTemporarySwitch.
                var script = _script.ScriptEnvironment.Script;
                try
                {
                    _script.ScriptEnvironment.Script = _script;
                    return Session.Current.ScriptingContext.TryRunTemporarySwitch(
                        _script.ScriptEnvironment as IScriptEnvironment,
                        action);
                }
                finally
                {
                    _script.ScriptEnvironment.Script = script;
                }
            }

            protected override void Dispose(bool disposing)
            {
                // Runs only on an explicit Dispose; a finalizer-driven call leaves the lock alone.
                if (disposing)
                {
                    if (_isReadonly)
                        _script.CodeLock.ExitReadLock();
                    else
                        _script.CodeLock.ExitWriteLock();
                }

                base.Dispose(disposing);
            }
        }
    }
}
