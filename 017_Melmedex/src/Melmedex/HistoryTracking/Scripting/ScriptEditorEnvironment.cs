/*
 * Connects the scripting environment to the script editor view model, so that console output, the
 * interpreter, recording and the file path go to the active console or document. A dictionary maps
 * each document editor view model to its script document. Reading Document creates and caches the
 * entry on first access, and CreateNewDocument replaces it. TempSetDocumentViewModel returns a
 * disposable that, until disposed, makes DocumentViewModel return the given editor instead of the
 * active one, which redirects Document, recording and SetScript to it. Recording starts enabled
 * only if no journal is running at construction.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Melmedex.HistoryTracking.Managers;
using ScriptEditorContracts.ViewModels;
using ScriptingContext.Api;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace Melmedex.HistoryTracking.Scripting
{
    /// <summary> Class that defines the Script Editor environment. </summary>
    public class ScriptEditorEnvironment : ScriptEnvironment, IScriptEditorEnvironment
    {
        /// <summary> Initializes a new instance of the <see cref="ScriptEditorEnvironment"/> class. </summary>
        /// <param name="viewModel"> View model for IDE. </param>
        public ScriptEditorEnvironment(IScriptIDEViewModelBase viewModel)
        {
            _viewModel = viewModel;
            // This is read once here; later changes come only through the RecordEnabled setter.
            _recordEnabled = !JournalManager.Instance.IsJournalRunning;
            _documents = new Dictionary<IDocumentEditorViewModel, IScriptDocument>();
        }

        /// <inheritdoc/>
        public virtual IConsoleViewModel ConsoleViewModel => _viewModel.ActiveConsole;

        /// <inheritdoc/>
        public virtual IDocumentEditorViewModel DocumentViewModel => _tempDocument ?? _viewModel.ActiveDocument;

        /// <inheritdoc/>
        public void SetBreakPoint(int line)
        {
            _viewModel.SetBreakPoint(line);
        }

        /// <inheritdoc/>
        public IDisposable TempSetDocumentViewModel(IDocumentEditorViewModel viewModel)
        {
            // Disposing the returned object sets the override to null, not back to any override it
            // replaced.
            return new ScriptDocumentSwitch(viewModel, this);
        }

        /// <inheritdoc/>
        public void SetDocument(IScriptDocument doc, IDocumentEditorViewModel viewModel)
        {
            // Overwrites any document already mapped to this view model.
            _documents[viewModel] = doc;
        }

        /// <inheritdoc/>
        public IScriptDocument GetScriptDocument(IDocumentEditorViewModel viewModel)
        {
            // Returns null when nothing is mapped; unlike Document, this never creates an entry.
            _documents.TryGetValue(viewModel, out var document);
            return document;
        }

        /// <inheritdoc/>
        public override IScriptDocument Document
        {
            get
            {
                var dvm = DocumentViewModel;
                // Keyed by the temporary view model when one is set. DocumentViewModel must not be
                // null here, because Dictionary throws on a null key.
                if (!_documents.TryGetValue(dvm, out var doc))
                {
                    _documents[dvm] = doc = new ScriptEditorDocument(dvm, this);
                }
                return doc;
            }
        }

        /// <inheritdoc/>
        public override bool RecordEnabled {
            get
            {
                return _recordEnabled;
            }
            set
            {
                _recordEnabled = value;
                // Tells the view model that the record state changed after the field is stored.
                _viewModel?.UpdateRecord();
            }
        }

        /// <inheritdoc/>
        public override string FilePath {
            get { return _viewModel.ActiveDocument.Path; }
            set
            {
                _viewModel.ActiveDocument.Path = value;
                // Metadata is allowed for every extension except exactly ".py". For example,
                // "a.py" disables it, while "a.txt", "a.PY" or a name with no extension enables
                // it, because the comparison is case-sensitive.
                CanUseMetaData = System.IO.Path.GetExtension(value) != ".py";
            }
        }

        /// <inheritdoc/>
        public override IOblaLioInterpreter Interpreter => ConsoleViewModel?.Interpreter as IOblaLioInterpreter;

        /// <inheritdoc/>
        public override void ClearOutput()
        {
            ConsoleViewModel?.ClearOutput();
        }

        /// <inheritdoc/>
        public override void CreateNewInterpreter(IApiContext api = null)
        {
            // Uses the global default API context when none is given. The document is tagged with
            // the context before a console is created for it.
            api = api ?? ScriptAPIContextManager.Instance.Context.DefaultApiContext;
            DocumentViewModel.ApiContext = api;
            _viewModel.CreateConsole(api);
        }

        /// <inheritdoc/>
        public override void CreateNewDocument()
        {
            var dvm = DocumentViewModel;
            _documents[dvm] = new ScriptEditorDocument(dvm, this);
        }

        /// <inheritdoc/>
        public override void ErrorMessage(string message)
        {
            ConsoleViewModel?.WriteMessage(message, ScriptEditorMessageType.Error);
        }

        /// <inheritdoc/>
        public override void InformationMessage(string message)
        {
            ConsoleViewModel?.WriteMessage(message, ScriptEditorMessageType.Information);
        }

        /// <inheritdoc/>
        public override void OnEscape()
        {
            // Does nothing when there is no document view model.
            DocumentViewModel?.RunCommand("Stop", null);
        }

        /// <inheritdoc/>
        public override void OnRecord(OblaLio.IScripter scripter)
        {
            // Wraps the recorded script in comment markers. For example, name "Move" and script "
            // x()  " give "\n# Move\nx()\n# EndBlock".
            var str = "\n# " + scripter.Name + "\n" +
                    scripter.Script.Trim() + "\n"
                + "# EndBlock";

            if (DocumentViewModel == null)
            {
                return;
            }
            // FocusOnCommand is switched off during the append and scroll, and the finally block
            // restores the earlier value even if a command throws.
            var focus = DocumentViewModel.FocusOnCommand;
            DocumentViewModel.FocusOnCommand = false;

            try
            {
                // With EnsureNewLine, the block is appended so that it starts on a new line.
                DocumentViewModel?.RunCommand("TextChange", new ScriptFoundation.Commands.AppendText(str, ScriptFoundation.Commands.InsertTextType.EnsureNewLine));
                DocumentViewModel?.RunCommand("ScrollToDocumentEnd", null);
            }
            finally
            {
                DocumentViewModel.FocusOnCommand = focus;
            }
        }

        /// <inheritdoc/>
        public override void SetApi(IApiContext version)
        {
            // Only the version's display name reaches the view model.
            _viewModel.ActiveApiVersion = version.Version.DisplayName;
        }

        /// <inheritdoc/>
        public override void WarningMessage(string message)
        {
            // Unlike errors and information, warnings are wrapped in a task and passed to
            // ScriptHelper.ExecuteAllOnMainThread instead of being written directly.
            ScriptHelper.ExecuteAllOnMainThread(new OblaLio.Task(() => { ConsoleViewModel?.WriteMessage(message, ScriptEditorMessageType.Warning); }));
        }

        /// <inheritdoc/>
        public override void SetScript(string script)
        {
            // The base class handles the script first. The editor text is replaced only when a
            // document view model exists.
            base.SetScript(script);
            if (DocumentViewModel != null)
            {
                DocumentViewModel.Text = script;
            }
        }

        /// <summary> Temporal document setter. </summary>
        private class ScriptDocumentSwitch : OblaLio.Disposable
        {
            public ScriptDocumentSwitch(IDocumentEditorViewModel vm, ScriptEditorEnvironment model)
            {
                _model = model;
                // The override takes effect as soon as the switch is constructed.
                _model._tempDocument = vm;
            }

            /// <inheritdoc/>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                // The override is cleared only on an explicit Dispose call, not on the finalizer
                // path.
                if (disposing)
                {
                    _model._tempDocument = null;
                }

            }

            private readonly ScriptEditorEnvironment _model;

        }

        /// <summary> Documents map. The document view model is the key for the document. </summary>
        private readonly Dictionary<IDocumentEditorViewModel, IScriptDocument> _documents;
        /// <summary> Script editor view model. The base interface is used in order to have polymorphism. </summary>
        private readonly IScriptIDEViewModelBase _viewModel;
        /// <summary> Flag to determine if the journal is running. </summary>
        private bool _recordEnabled;
        /// <summary> Temporal document view model. If exist always take priority over real document. </summary>
        private IDocumentEditorViewModel _tempDocument;


    }
}
