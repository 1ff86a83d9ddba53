/*
 * Backs a syntax editor view: it holds the text, selection and focus state, and it passes cut,
 * paste, selection, command and activation actions out as events or to the parent editor. The
 * constructor builds a service provider from the parent's services (or default resolvers), a
 * command provider and the API context's services. Each document change stores the snapshot and
 * starts a background compile through CompileTaskManager, which cancels the previous compile.
 * Context requests hand the latest compile task to a ContextTaskManager, which continues it to
 * produce an IContext. GetScope prefers the pending compile's result and falls back to the last
 * handed-off compile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using ScriptingContext.Api;

using ScriptEditorContracts.Document;
using ScriptEditorContracts.Events;
using ScriptEditorContracts.ViewModels;

using ScriptEditorViewModels.DocumentTypes;
using ScriptEditorViewModels.Services;

using ScriptFoundation.Commands;
using ScriptFoundation.Document;
using ScriptFoundation.Services;
using ScriptFoundation.Source;
using IServiceProvider = ScriptFoundation.Services.IServiceProvider;

using InterpreterContracts.Interpreter;

using TypeDerivationContracts.Contexts;
using TypeDerivationContracts.Namespace;
using TypeDerivationContracts.Types;

namespace ScriptEditorViewModels.ViewModels
{
    public abstract class SyntaxEditorBaseViewModel : ViewModelBase, ISyntaxEditorBaseViewModel
    {
        #region Fields

        /// <summary>
        /// Filled in the constructor and kept in step by the ApiContext setter; context tasks
        /// receive this same instance when they resolve contexts.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private IApiContext _apiContext;
        /// <summary>
        /// Replaced by the Interpreter setter, so it always compiles with the current interpreter.
        /// </summary>
        private CompileTaskManager _compileTask;
        /// <summary>
        /// Holds the last compile handed over for context lookups; it is reused when no new compile
        /// has started since then, and it stays null until the first handover.
        /// </summary>
        private ContextTaskManager _contextTask;

        private ISourceSpan _currentSelection;
        private bool _focusOnCommand = true;
        private bool _focused;
        private IInterpreter _interpreter;
        private string _text;

        #endregion

        #region Constructors

        protected SyntaxEditorBaseViewModel(IInterpreter interpreter, IScriptEditorViewModel parent, IApiContext apiContext)
        {
            _interpreter = interpreter;
            Parent = parent;
            _apiContext = apiContext;

            _serviceProvider = new ServiceProvider();

            // Registration order is parent services or defaults first, then the command provider,
            // then the API context's services.
            if (parent != null)
            {
                foreach (var service in parent.ServiceProvider)
                    _serviceProvider.RegisterService(service.Key, service.Value);
            }
            else
            {
                // With no parent, description and value resolvers are supplied here; the value
                // resolver uses the interpreter passed in.
                _serviceProvider.RegisterService<IDescriptionResolver>(new PlainTextDescriptionResolver());
                _serviceProvider.RegisterService<IValueResolver>(new DefaultValueResolver(_interpreter));
            }

            _serviceProvider.RegisterService<ICommandProvider>(new CommandProvider(this));

            foreach (var service in _apiContext.ServiceProvider)
                _serviceProvider.RegisterService(service.Key, service.Value);

            _currentSelection = new SourceSpan(
                new SourceLocation(1, 1),
                new SourceLocation(1, 1));

            TypeCasts = new Dictionary<ITypeCastKey, ITypeCast>();
            // No compile runs yet; the first one starts when OnDocumentChanged delivers a
            // snapshot.
            _compileTask = new CompileTaskManager(interpreter);
        }

        #endregion

        #region Events

        public event EventHandler ActivatedEvent;
        public event EventHandler<ICutCopyDragEventArgs> CutCopyEvent;
        public event EventHandler<RunCommandEventArgs> ExecuteCommandEvent;
        public event EventHandler<IPasteDropEventArgs> PasteDropEvent;
        public event EventHandler<ISourceSpan> SelectionChangedEvent;
        public event EventHandler<IScriptSnapshot> TextChangedEvent;

        #endregion

        #region Properties

        public IApiContext ApiContext
        {
            get => _apiContext;
            set
            {
                // Interface operands, so this compares references.
                if (_apiContext == value)
                    return;

                // The old header is captured before the swap so it can be found and replaced in
                // the text afterwards.
                var oldHeader = _apiContext.DocumentHeader;

                // The outgoing context's services are removed before the new ones are added, so
                // entries from the old context are not left behind.
                foreach (var service in _apiContext.ServiceProvider)
                    _serviceProvider.UnRegisterService(service.Key, service.Value);

                _apiContext = value;
                OnPropertyChanged(nameof(ApiContext));

                foreach (var service in _apiContext.ServiceProvider)
                    _serviceProvider.RegisterService(service.Key, service.Value);

                // The text is left alone when the old header is empty or the new one is null; for
                // example, old "// A\n" and new " // B " trim to "// A" and "// B", and every "//
                // A" in the text becomes "// B" through the undoable TextChange command.
                if (string.IsNullOrEmpty(oldHeader) || _apiContext.DocumentHeader == null)
                    return;

                SetTextWithUndo(Text?.Replace(oldHeader.Trim(), _apiContext.DocumentHeader.Trim()));
            }
        }

        public abstract IEditorCommandCollection EditorCommandCollection { get; set; }

        public IDocument Current { get; private set; }

        public ISourceSpan CurrentSelection
        {
            get => _currentSelection;
            set
            {
                if (Equals(_currentSelection, value))
                    return;

                _currentSelection = value;
                OnPropertyChanged(nameof(CurrentSelection));
            }
        }

        public bool Focused
        {
            get => _focused;
            set
            {
                if (_focused == value)
                    return;

                _focused = value;
                OnPropertyChanged(nameof(Focused));
            }
        }

        public bool FocusOnCommand
        {
            get => _focusOnCommand;
            set
            {
                if (_focusOnCommand == value)
                    return;

                _focusOnCommand = value;
                OnPropertyChanged(nameof(FocusOnCommand));
            }
        }

        public virtual IInterpreter Interpreter
        {
            get => _interpreter;
            set
            {
                if (_interpreter == value)
                    return;

                _interpreter = value ?? throw new ArgumentException("Value cannot be null");

                // The fresh manager has no task, so GetScope sees no pending compile until one is
                // started; the current document is recompiled only when a snapshot and document
                // exist.
                _compileTask = new CompileTaskManager(_interpreter);

                if (CurrentSnapshot != null && Current != null)
                    _compileTask.StartNew(Current, TypeCasts);

                OnPropertyChanged(nameof(Interpreter));
            }
        }

        /// <summary>
        /// False when there is no parent.
        /// </summary>
        public bool IsJournalRunning => Parent?.IsJournalRunning ?? false;

        public string Text
        {
            get => _text;
            set
            {
                if (_text == value)
                    return;

                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        public IDictionary<ITypeCastKey, ITypeCast> TypeCasts { get; set; }

        public IScriptEditorViewModel Parent { get; }

        /// <summary>
        /// Set by OnDocumentChanged; supplies line offsets for context requests and the full span
        /// that SetTextWithUndo replaces.
        /// </summary>
        private IScriptSnapshot CurrentSnapshot { get; set; }

        #endregion

        #region Public Methods

        public abstract IEnumerable<ICommandBinding> GetCommandBindings();

        public ICommand GetCommand(string name) => Parent?.GetCommand(name);

        public Task<IContext> GetContextAsync(CancellationToken cancellationToken, ISourceLocation location) => GetContextAsync(cancellationToken, location, false);

        public Task<IContext> GetContextAsync(CancellationToken cancellationToken, ISourceLocation location, bool isMember)
        {
            // This returns null, not a Task, so callers must check for null before awaiting.
            if (location is NullLocation)
                return null;

            // The offset stays 0 when there is no snapshot; the value is passed on as an indent
            // width, in spaces.
            var offset = 0;
            CurrentSnapshot?.TryGetLineOffset(location.Line, out offset);

            // Create a new context task if one is available, otherwise
            // use the previous context task
            var task = _compileTask.CreateContextTask(_serviceProvider);
            // When no compile has started since the last handover, the previous manager answers;
            // the result is null if there has never been a handover.
            if (task == null)
                return _contextTask?.CreateTask(cancellationToken, location, isMember, offset);

            // Keep a reference for quick subsequent calls
            _contextTask = task;

            return _contextTask.CreateTask(cancellationToken, location, isMember, offset);
        }

        /// <summary>
        /// The parent decides first; the interpreter is asked only when there is no parent or the
        /// parent gives null.
        /// </summary>
        public virtual IdentifierType GetIdentifierType(string text) => Parent?.GetIdentifierType(text) ?? _interpreter.GetIdentifierType(text);

        public abstract IList<IContextMenuItem> GetContextMenuItems();

        /// <summary>
        /// A null wait blocks until the compile finishes while pumping UI messages; a number is a
        /// timeout in milliseconds, after which the fallback is tried.
        /// </summary>
        public IDocumentScope GetScope(int? wait = null)
        {
            // Attempt to first get the results of the current compile task
            var scope = _compileTask.Result(wait);

            // Failing that, get the results of the most recent successful context
            // compile.  It's more important to return something relatively recent
            // than it is to wait until some context compile is running.
            return scope ?? _contextTask?.CompileResults(wait);
        }

        public void OnBreakPointToggled(int line) => Parent?.OnBreakPointToggled(line);

        public void OnCutCopyPaste(ICutCopyDragEventArgs args) => CutCopyEvent?.Invoke(this, args);

        public virtual void OnDocumentChanged(IScriptSnapshot snapshot)
        {
            // State is updated before the compile starts and before the event fires, so listeners
            // see the new snapshot, text and document.
            CurrentSnapshot = snapshot;
            Text = CurrentSnapshot?.GetText();
            Current = new DocumentTypes.Document(snapshot);

            _compileTask.StartNew(Current, TypeCasts);

            TextChangedEvent?.Invoke(this, snapshot);
        }

        public virtual void OnDocumentChanging(CancelEventArgs args)
        {
        }

        public void OnPasteDrop(IPasteDropEventArgs args) => PasteDropEvent?.Invoke(this, args);

        /// <summary>
        /// This writes the field directly, so no PropertyChanged for CurrentSelection is raised
        /// here.
        /// </summary>
        public virtual void OnSelectionChanged(ISourceSpan selectionSpan)
        {
            _currentSelection = selectionSpan;
            SelectionChangedEvent?.Invoke(this, selectionSpan);
        }

        /// <summary>
        /// Exceptions from any handler are reported to the parent's active console; without a
        /// parent they are swallowed.
        /// </summary>
        public void RunCommand(string name, object parameter)
        {
            try
            {
                ExecuteCommandEvent?.Invoke(this, new RunCommandEventArgs(name, parameter));
            }
            catch (Exception ex)
            {
                Parent?.ActiveConsole.WriteMessage($"Error executing command \"{name}\": {ex.Message}", ScriptEditorMessageType.Error, default(Color?));
            }
        }

        public void SetActive() => ActivatedEvent?.Invoke(this, EventArgs.Empty);

        public void SetTextWithUndo(string text)
        {
            // The whole snapshot span is replaced as one command so the change can be undone;
            // NullSpan stands in when there is no snapshot, and null text becomes empty.
            RunCommand("TextChange", new ReplaceText(CurrentSnapshot?.Span ?? new NullSpan(), text ?? string.Empty));
        }

        #endregion

        #region Subordinate Types

        /// <summary>
        /// Owns the newest compile task and its token, and holds tokens of compiles handed to
        /// context managers until they age out.
        /// </summary>
        private class CompileTaskManager
        {
            #region Fields

            /// <summary>
            /// Trimmed to three entries after each handover; older tokens are cancelled as they are
            /// removed.
            /// </summary>
            readonly Queue<CancellationTokenSource> _contextTokenQueue;
            readonly IInterpreter _interpreter;

            #endregion

            #region Constructors

            public CompileTaskManager(IInterpreter interpreter)
            {
                _contextTokenQueue = new Queue<CancellationTokenSource>();
                _interpreter = interpreter;
                CurrentToken = new CancellationTokenSource();
            }

            #endregion

            #region Public Properties

            private Task<IDocumentScope> CurrentTask { get; set; }
            private CancellationTokenSource CurrentToken { get; set; }

            #endregion

            #region Public Methods

            /// <summary>
            /// Reset runs after the token is queued, so a later StartNew cancels only the new token
            /// and not the handed-off compile. For example, on the fourth handover the queue holds
            /// four tokens, and the oldest is dequeued and cancelled, leaving three.
            /// </summary>
            public ContextTaskManager CreateContextTask(IServiceProvider provider)
            {
                if (CurrentTask == null)
                    return null;

                var ret = new ContextTaskManager(CurrentTask, provider);

                // Store this cancellation token source in the queue,
                // dequeue any cancellation token sources that are exceeding the
                // context queue size, and reset the state for a new context parse and
                // compile
                _contextTokenQueue.Enqueue(CurrentToken);
                Reset();

                while (_contextTokenQueue.Count > 3)
                    _contextTokenQueue.Dequeue()?.Cancel();

                return ret;
            }

            public void Reset()
            {
                CurrentToken = new CancellationTokenSource();
                CurrentTask = null;
            }

            /// <summary>
            /// The task is read into a local once, so a Reset or StartNew during the wait does not
            /// swap the task being awaited.
            /// </summary>
            public IDocumentScope Result(int? wait)
            {
                var task = CurrentTask;
                if (task == null)
                    return null;

                //If no timeout, wait for the document to compile
                if (wait == null)
                {
                    //Wait for intellisense to come in.
                    while (!task.Wait(10))
                        System.Windows.Forms.Application.DoEvents();
                    return task.Result;
                }
                //Otherwise wait the specified time and if the
                //document hasn't compiled, continue
                if (!task.Wait(wait.Value))
                    return null;

                return task.Result;
            }

            public void StartNew(IDocument document, IDictionary<ITypeCastKey, ITypeCast> typeCasts)
            {
                // The previous compile is cancelled before its replacement starts, so only one
                // compile belongs to this token at a time.
                CurrentToken.Cancel();
                CurrentToken = new CancellationTokenSource();
                var task = _interpreter.CompileScriptAsync(CurrentToken.Token, document, typeCasts, new SourceLocation(1, 1));

                // If the interpreter returns no task, CurrentTask keeps its earlier value.
                if (task == null)
                    return;

                CurrentTask = task;
            }

            #endregion
        }

        /// <summary>
        /// Ties one compile task to the service provider used to turn its scope into contexts at
        /// given locations.
        /// </summary>
        private class ContextTaskManager
        {
            #region Fields

            readonly Task<IDocumentScope> _compileTask;
            readonly IServiceProvider _serviceProvider;

            #endregion

            #region Constructors

            public ContextTaskManager(Task<IDocumentScope> compileTask, IServiceProvider provider)
            {
                _compileTask = compileTask;
                _serviceProvider = provider;
            }

            #endregion

            #region Public Methods

            /// <summary>
            /// Uses the same wait rules as CompileTaskManager.Result: null blocks while pumping
            /// messages, and a number is a timeout in milliseconds that returns null on expiry.
            /// </summary>
            public IDocumentScope CompileResults(int? wait)
            {
                if (wait == null)
                {
                    //Wait for intellisense to come in.
                    while (!_compileTask.Wait(10))
                        System.Windows.Forms.Application.DoEvents();
                    return _compileTask.Result;
                }
                if (!_compileTask.Wait(wait.Value))
                    return null;

                return _compileTask.Result;
            }

            public Task<IContext> CreateTask(CancellationToken cancellationToken, ISourceLocation location, bool isMember, int indent)
            {
                // ExecuteSynchronously runs the lookup on the thread that completes the compile,
                // which avoids a second scheduling hop.
                return _compileTask.ContinueWith(
                t =>
                {
                    var result = t?.Result;
                    // Cancellation is checked only after the compile ends, and a cancelled request
                    // yields a null context rather than a cancelled task.
                    if (result == null || cancellationToken.IsCancellationRequested)
                        return null;

                    // The indent becomes that many spaces; for example, an offset of 4 passes "
                    // ".
                    return result.GetContext(location, new string(' ', indent), _serviceProvider, isMember);
                }, TaskContinuationOptions.ExecuteSynchronously);
            }

            #endregion
        }

        #endregion
    }
}
