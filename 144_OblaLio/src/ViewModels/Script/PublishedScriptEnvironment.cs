/*
 * Hosts a published script outside the editor. The constructors build an interpreter, and
 * optionally a document and a loaded file, and a nested document type answers scope queries by
 * calling back into this environment. While an editor view model is attached, its edits are copied
 * into the stored Script, and UpdateCode copies code the other way only when Script.Update returns
 * true. Clearing and messages go to whichever console ActiveConsoleGetter returns when they run,
 * and messages are sent to the main thread.
 */
namespace OblaLio.ViewModels.Script
{
    using System;
    using System.Collections.Generic;
    using InterpreterContracts.Interpreter;
    using ScriptEditorContracts.Document;
    using ScriptEditorContracts.ViewModels;
    using OblaLio.UserInterface;
    using TypeDerivationContracts.Namespace;
    using Task = OblaLio.Task;

    public sealed partial class PublishedScriptEnvironment : Melmedex.HistoryTracking.Scripting.ScriptEnvironment, IOblaLioPublishedScriptEnvironment
    {
        /// <summary>
        /// Chains to the api constructor so the interpreter exists, then creates the document
        /// before passing this environment to OpenFile, so Document is non-null while the file
        /// loads; the secondary exports are discarded.
        /// </summary>
        public PublishedScriptEnvironment(ScriptingContext.Api.IApiContext api, string file)
            : this(api)
        {
            CreateNewDocument();
            Dictionary<string, object> secondaryExports;
            Session.Current.ScriptingContext.ScriptFileManager.OpenFile(file, out secondaryExports, this);
        }

        public PublishedScriptEnvironment(ScriptingContext.Api.IApiContext api)
        {
            // Caches base.Interpreter right after it is created, so the Interpreter override has a
            // fallback when no console is active.
            CreateNewInterpreter(api);
            _interpreter = base.Interpreter;
        }

        private IOblaLioInterpreter _interpreter;

        /// <summary>
        /// The active console's interpreter wins when it is an IOblaLioInterpreter; otherwise the
        /// stored _interpreter is used, which may be null.
        /// </summary>
        public override IOblaLioInterpreter Interpreter => ActiveConsoleGetter?.Invoke()?.Interpreter as IOblaLioInterpreter ?? _interpreter; 

        private IDocumentEditorViewModel _document;

        private PublishedScriptDocument _scriptDoc;

        public override IScriptDocument Document => _scriptDoc;

        /// <summary>
        /// Requires CreateNewDocument to have run first, otherwise _scriptDoc is null and this call
        /// throws.
        /// </summary>
        public void SetManager(IScriptObjectManager manager)
        {
            _scriptDoc.SetManager(manager);
        }

        public override void CreateNewDocument()
        {
            _scriptDoc = new PublishedScriptDocument(this);
        }

        public ScriptingContext.Api.IApiContext Api { get; set; }

        public IStoredScript Script { get; set; }

        /// <summary>
        /// True exactly when an editor view model is attached, so it follows every DocumentEditor
        /// assignment.
        /// </summary>
        public bool Debugging => DocumentEditor != null;

        public IDocumentEditorViewModel DocumentEditor
        {
            get => _document;
            set
            {
                // Assigning the same editor again is ignored, so the handler is never subscribed
                // twice; the old editor is unsubscribed before the swap so it stops writing into
                // Script.
                if (_document == value) return;
                if (_document != null) _document.TextChangedEvent -= DocumentOnTextChangedEvent;
                _document = value;
                if (_document != null) _document.TextChangedEvent += DocumentOnTextChangedEvent;
            }
        }

        private void DocumentOnTextChangedEvent(object sender, IScriptSnapshot scriptSnapshot)
        {
            // Skips the update until a document exists; after that Script must be non-null, since
            // every edit is written into it.
            if (Document == null) return;
            Script.Update(DocumentEditor.Text);
        }

        public Func<IConsoleViewModel> ActiveConsoleGetter { get; set; }

        public bool ContainsInteractiveCode()
        {
            // Uses the effective interpreter, which may belong to the active console rather than
            // the one created in the constructor.
            return Interpreter.ContainsInteractiveCode(Script.Code);
        }

        public void Activate()
        {
            // With an editor attached, the script panel is opened only if hidden and not in disco
            // mode, and that editor becomes the active document.
            if (DocumentEditor != null)
            {
                if (!Session.Current.ScriptingContext.ScriptEditorViewModel.IsVisible && !ApplicationHelper.Instance.IsDisco)
                    MainForm.Instance.OpenScriptPanel();
                
                Session.Current.ScriptingContext.ScriptEditorViewModel.ActiveDocument = DocumentEditor;
            }
            else
            {
                // Without an editor, embedded mode enables the script editor display, the panel
                // opens unless in disco mode, and the editor view model is asked to open this
                // script.
                if (ApplicationHelper.Instance.IsEmbedded)
                    FullEmbedding.ShowScriptEditor = true;
                if (!ApplicationHelper.Instance.IsDisco)
                    MainForm.Instance.OpenScriptPanel();

                Session.Current.ScriptingContext.ScriptEditorViewModel.OpenPublishedScript(this);
            }
        }

        public void Unpublish()
        {
            Session.Current.ScriptingContext.ScriptEditorViewModel.RemovePublishedScript(this);
        }

        public void UpdateCode(string code)
        {
            // The editor text is replaced only when Script.Update returns true and an editor is
            // attached.
            if( Script.Update(code) && DocumentEditor != null)
                DocumentEditor.Text = code;
        }

        public override void ClearOutput()
        {
            ActiveConsoleGetter?.Invoke()?.ClearOutput();
        }

        public override void WarningMessage(string message)
        {
            // The console is looked up inside the task on the main thread, so the console active
            // at run time receives the message; a null getter or console drops it.
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ActiveConsoleGetter?.Invoke()?.WriteMessage(message, ScriptEditorMessageType.Warning)));
        }

        public override void ErrorMessage(string message)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ActiveConsoleGetter?.Invoke()?.WriteMessage(message, ScriptEditorMessageType.Error)));
        }

        public override void InformationMessage(string message)
        {
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ActiveConsoleGetter?.Invoke()?.WriteMessage(message, ScriptEditorMessageType.Information)));
        }

        /// <summary>
        /// Recording and escape hooks do nothing for a published script.
        /// </summary>
        public override void OnRecord(IScripter scripter)
        {
        }

        public override void OnEscape()
        {
        }

        private IDocumentScope GetScope()
        {
            // An attached editor supplies its live scope; otherwise the stored code is compiled on
            // every call, and an empty string is compiled when Script is null.
            if (Debugging && DocumentEditor != null)
                return DocumentEditor.GetScope();
            return Interpreter.CompileScript(Script?.Code ?? string.Empty);
        }

        private class PublishedScriptDocument : Melmedex.HistoryTracking.Scripting.ScriptDocument
        {
            private PublishedScriptEnvironment _environment;

            public PublishedScriptDocument(PublishedScriptEnvironment environment)
            {
                _environment = environment;
            }

            /// <summary>
            /// Read through the owning environment each time, so the scope follows the editor being
            /// attached or detached.
            /// </summary>
            public override IDocumentScope Scope => _environment.GetScope();

            public void SetManager(IScriptObjectManager manager)
            {
                Manager = manager;
            }
        }
    }
}
