/*
 * Connects the scripting environment to the script editor UI. The console, interpreter and current
 * document come from the editor view model, and a disposable switch can temporarily override which
 * document is treated as current. Each editor document view model maps to a script document, and a
 * new one is created on first access. Recorded commands are appended to the current document's
 * text as comment-delimited blocks, and messages go to the active console.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RalvoLio.ViewModels;
using ScriptEditorContracts.ViewModels;
using OblaLio.Journal;
using OblaLio.UserInterface;
using Disposable = Melmedex.Core.Util.Disposable;

namespace OblaLio.ViewModels.Script
{
    public class ScriptEditorEnvironment : ScriptEnvironment,  IScriptEditorEnvironment
    {
        /// <summary>
        /// Construction sets the owning environment's document override. Disposing with disposing
        /// true clears it to null, so `DocumentViewModel` falls back to the active document.
        /// </summary>
        private sealed class ScriptDocumentSwitch : Disposable
        {
            private readonly ScriptEditorEnvironment _model;

            public ScriptDocumentSwitch(IDocumentEditorViewModel vm, ScriptEditorEnvironment model)
            {
                _model = model;
                _model._tempDocument = vm;
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                if (disposing)
                {
                    _model._tempDocument = null;
                }
            }
        }

        private readonly Dictionary<IDocumentEditorViewModel, IScriptDocument> _documents;

        private readonly IOblaLioScriptEditorViewModel _viewModel;

        private bool _recordEnabled;

        private IDocumentEditorViewModel _tempDocument;

        public ScriptEditorEnvironment(IOblaLioScriptEditorViewModel viewModel)
        {
            _viewModel = viewModel;
            // Recording starts enabled only when no journal is running at construction time.
            _recordEnabled = !JournalManager.Instance.IsJournalRunning;
            _documents = new Dictionary<IDocumentEditorViewModel, IScriptDocument>();
        }

        public virtual IConsoleViewModel ConsoleViewModel => _viewModel.ActiveConsole;

        /// <summary>
        /// A temporary override set through `TempSetDocumentViewModel` takes priority over the
        /// active document.
        /// </summary>
        public virtual IDocumentEditorViewModel DocumentViewModel => _tempDocument ?? _viewModel.ActiveDocument;

        public IDisposable TempSetDocumentViewModel(IDocumentEditorViewModel viewModel)
        {
            return new ScriptDocumentSwitch(viewModel, this);
        }

        public void SetDocument(IScriptDocument doc, IDocumentEditorViewModel viewModel)
        {
            _documents[viewModel] = doc;
        }

        public IScriptDocument GetScriptDocument(IDocumentEditorViewModel viewModel)
        {
            // Returns null when no script document has been mapped for the view model.
            _documents.TryGetValue(viewModel, out var sed);
            return sed;
        }

        public override IScriptDocument Document
        {
            get
            {
                // On first access, a script document is created and cached for the current
                // document view model.
                if (!_documents.TryGetValue(DocumentViewModel, out var sed))
                {
                    _documents[DocumentViewModel] = sed = new ScriptEditorDocument(DocumentViewModel, this);
                }
                return sed;
            }
        }

        public override bool RecordEnabled
        {
            get => _recordEnabled;
            set
            {
                _recordEnabled = value;
                (_viewModel as IScriptJournalExecutable)?.UpdateRecord();
            }
        }

        public override string FilePath
        {
            get => _viewModel.ActiveDocument.Path;
            set
            {
                _viewModel.ActiveDocument.Path = value;
                // Metadata is enabled only for an exact ".py" extension. `GetExtension` keeps the
                // original case, so ".PY" disables it.
                CanUseMetaData = System.IO.Path.GetExtension(value) == ".py";
            }
        }

        public override IOblaLioInterpreter Interpreter => ConsoleViewModel?.Interpreter as IOblaLioInterpreter;

        public override void ClearOutput()
        {
            ConsoleViewModel?.ClearOutput();
        }

        public override void CreateNewInterpreter(ScriptingContext.Api.IApiContext api = null)
        {
            // A null api argument falls back to the default API context, and that context is
            // stored on the document before a console is created for it.
            api = api ?? ScriptAPIContextManager.Instance.Context.DefaultApiContext;
            DocumentViewModel.ApiContext = api;
            ScriptIDEViewModel.Instance.CreateConsole(api);
        }

        public override void CreateNewDocument()
        {
            // Replaces any existing mapping, so the previous script document for this view model
            // is dropped.
            _documents[DocumentViewModel] =
                new ScriptEditorDocument(DocumentViewModel, this);
        }

        public override void ErrorMessage(string message)
        {
            ConsoleViewModel?.WriteMessage(message, ScriptEditorMessageType.Error, null);
        }

        public override void InformationMessage(string message)
        {
            ConsoleViewModel?.WriteMessage(message, ScriptEditorMessageType.Information, null);
        }

        public override void OnEscape()
        {
            DocumentViewModel?.RunCommand("Stop", null);
        }

        public override void OnRecord(IScripter scripter)
        {
            // The recorded block is a newline, then "# " plus the scripter name, then the trimmed
            // script, then "# EndBlock". For example, name "Move" with script " a=1 \n" gives "\n#
            // Move\na=1\n# EndBlock".
            var block = $"\n# {scripter.Name}\n{scripter.Script.Trim()}\n# EndBlock";
            if (DocumentViewModel == null)
            {
                return;
            }
            // Command focus is turned off while the text is appended and scrolled. The `finally`
            // block restores it even if a command throws.
            var currentFoc = DocumentViewModel.FocusOnCommand;
            DocumentViewModel.FocusOnCommand = false;
            try
            {
                DocumentViewModel?.RunCommand("TextChange",
                    new ScriptFoundation.Commands.AppendText(block,
                        ScriptFoundation.Commands.InsertTextType.AutoCommand));
                DocumentViewModel?.RunCommand("ScrollToDocumentEnd", null);
            }
            finally
            {
                DocumentViewModel.FocusOnCommand = currentFoc;
            }
        }

        public override void SetApi(ScriptingContext.Api.IApiContext version)
        {
            _viewModel.ActiveApiVersion = version.Version.DisplayName;
        }

        public override void WarningMessage(string message)
        {
            // Warnings are dispatched to the main thread as a task, unlike error and information
            // messages, which write directly.
            ScriptHelper.ExecuteAllOnMainThread(new Task(() => ConsoleViewModel?.WriteMessage(message,
                ScriptEditorMessageType.Warning, null)));
        }

        public override void SetScript(string script)
        {
            // The base handling runs first, then the text is mirrored into the current document if
            // there is one.
            base.SetScript(script);
            if (DocumentViewModel != null)
            {
                DocumentViewModel.Text = script;
            }
        }
    }
}
