/*
 * Provides the base for named scripts that run through a published script environment, with the
 * code text guarded by a recursive reader-writer lock that subclasses share. Run executes the
 * script synchronously through the scripting context's TryRunTemporarySwitch. RunAsync does the
 * same asynchronously, or, when debugging with a document editor, it sends the editor's
 * DebugScript command to the main thread and blocks a worker task until the interpreter's
 * debug-finished event supplies a result. TryCompile parses the code under the read lock to report
 * syntax errors, and disposing also disposes the environment.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using InterpreterContracts.Results;
using JetBrains.Annotations;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Source;
using OblaLio.UserInterface;
using TypeDerivationContracts.Expressions;
using TypeDerivationContracts.Namespace;

namespace OblaLio.Scripting
{
    /// <summary>
    /// A base class for scripts that can be stored into user options.
    /// </summary>
    public abstract class PublishedScript : Disposable, IPublishedScript
    {
        /// <summary>
        /// Recursion is allowed because TryCompile reads Code, which takes the read lock again,
        /// while it already holds the read lock.
        /// </summary>
        [NotNull]
        protected readonly ReaderWriterLockSlim CodeLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        private string _code;


        /// <summary>
        /// A fresh handle is created for each debug run in RunAsync; the worker waits on it, and
        /// InterpreterOnScriptCompleteEvent sets it once _scriptResult is stored.
        /// </summary>
        private ManualResetEvent _debugWait; 
        /// <summary>
        /// A user-visible string describing the type of script. A string like "Command" or "Group"
        /// would be descriptive.
        /// </summary>
        public abstract string Type { get; }
        /// <summary>
        /// Stores the script in a recoverable way (such as in user options), with all required
        /// stored information.
        /// </summary>
        /// <returns>True if the operation was successful.</returns>
        public abstract bool Save(bool formClosing = false);
        /// <summary>
        /// Receives a new script code value.
        /// </summary>
        /// <param name="code">The new code value.</param>
        /// <returns>Returns true if no secondary calculations are needed.</returns>
        public abstract bool Update(string code);

        /// <summary>
        /// The script code. Updates are best provided in the Update method.
        /// </summary>
        [CanBeNull]
        public string Code
        {
            get
            {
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

        protected PublishedScript(){}
        protected PublishedScript(String name, String code, IPublishedScriptEnvironment context)
        {
            Name = name;
            Code = code;
            ScriptEnvironment = context;
        }
        public IPublishedScriptEnvironment ScriptEnvironment { get; protected set; }

        #region IPublishedScript

        public String Name { get; set; }

        public virtual Task<IScriptResult> RunAsync()
        {
            // Null or empty code gives a null task, not an error result as Run gives, so callers
            // must check for null before awaiting.
            if (String.IsNullOrEmpty(Code)) return null;
            
            if (ScriptEnvironment.Debugging && ScriptEnvironment.DocumentEditor != null)
            {
                ScriptEnvironment.Activate();
                var fact = new TaskFactory();
                return fact.StartNew(() =>
                                     {
                                         _debugWait?.Dispose();
                                         _debugWait = new ManualResetEvent(false);
                                         // The handler is subscribed before the command is
                                         // dispatched; if it were added afterwards, a run that
                                         // finished quickly could raise the event first and leave
                                         // WaitOne blocked forever.
                                         OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.Interpreter.DebugScriptFinished += InterpreterOnScriptCompleteEvent;
                                         try
                                         {
                                             ScriptHelper.ExecuteAllOnMainThread(new Task(() => ScriptEnvironment.DocumentEditor.RunCommand("DebugScript", null)));
                                         }
                                         catch (Exception e)
                                         {
                                             // When dispatch throws, no finish event will arrive,
                                             // so the handler is removed, the handle is dropped,
                                             // and the error message is returned as a script
                                             // result rather than thrown.
                                             OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.Interpreter.DebugScriptFinished -= InterpreterOnScriptCompleteEvent;
                                             _debugWait.Dispose();
                                             _debugWait = null;
                                             return new InterpreterContracts.Results.ScriptResult(null, new InterpreterContracts.Results.ScriptError(new NullSpan(), e.Message), null);
                                         }
                                        
                                         var si = ScriptEnvironment.DocumentEditor.Interpreter as IOblaLioInterpreter;
                                         si?.JournalWait();

                                         // Blocks the worker task with no timeout until the
                                         // handler sets the event.
                                         _debugWait.WaitOne();
                                         return _scriptResult;
                                     });
            }
            // Used when not debugging or when there is no document editor; DebugScript is wrapped
            // by TryRunTemporarySwitchAsync with this environment.
            return Session.Current.ScriptingContext.TryRunTemporarySwitchAsync((ScriptEnvironment as IScriptEnvironment), () => ScriptEnvironment.DebugScript());
        }

        private void InterpreterOnScriptCompleteEvent(object sender, IScriptResult scriptCompleteEventArgs)
        {
            // The handler unsubscribes itself so that each subscription handles only one finish.
            // The result is stored before Set, so the waiting task reads the new value when it
            // wakes.
            OblaLio.UserInterface.Session.Current.ScriptingContext.ScriptEditorViewModel.ScriptEnvironment.Interpreter.DebugScriptFinished -= InterpreterOnScriptCompleteEvent;
            _scriptResult = scriptCompleteEventArgs;
            _debugWait?.Set();
        }

        private IScriptResult _scriptResult;

        public IScriptResult Run()
        {
            // Empty code here produces an "Empty Script" error result instead of a null return.
            if (String.IsNullOrEmpty(Code)) return new ScriptResult(null, new ScriptError(null, "Empty Script"), null);

            if (ScriptEnvironment.Debugging) ScriptEnvironment.Activate();

            return OblaLio.UserInterface.Session.Current.ScriptingContext.TryRunTemporarySwitch(ScriptEnvironment as IScriptEnvironment, () => ScriptEnvironment.RunScript());
        }
        #endregion

        protected virtual bool Equals(PublishedScript other)
        {
            return string.Equals(Name, other.Name) && string.Equals(Code, other.Code);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Requiring the exact type stops a base instance from equalling a subclass instance
            // that has the same name and code.
            if (obj.GetType() != GetType()) return false;
            return Equals((PublishedScript)obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Multiplying the name hash by 397 before the XOR makes it less likely that
                // swapped name and code values hash alike; null parts count as zero.
                return ((Name != null ? Name.GetHashCode() : 0)*397) ^ (Code != null ? Code.GetHashCode() : 0);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The environment is disposed only on explicit disposal, not when disposing is false.
            if (disposing) ScriptEnvironment?.Dispose();
            
            base.Dispose(disposing);
        }

        [CanBeNull]
        protected IScriptError TryCompile()
        {
            CodeLock.EnterReadLock();
            try {
            // The read lock is held across parsing, so a writer to Code waits until parsing and
            // error checks finish.
            IDocumentScope documentScope = ScriptEnvironment.ParseScript(Code);
            if (documentScope == null || documentScope.GetErrors().Count > 0)
            {
                // A null scope also counts as a syntax error, with a null span; otherwise the span
                // of the first error is reported.
                return new ScriptError(documentScope?.GetErrors().FirstOrDefault()?.SourceSpan, "Script contains syntax errors");
            }
            } finally {
                CodeLock.ExitReadLock();
            }
            return null;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
