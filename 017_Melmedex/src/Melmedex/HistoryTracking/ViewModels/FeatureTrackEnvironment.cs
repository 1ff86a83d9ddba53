/*
 * Ties a feature-track block editor to one document and routes script execution, recording and
 * console output through it. The constructor captures the active window's document as the pair
 * document and builds its location manager. Initialize must run next, since it supplies the
 * console, the editor view models, the block manager and the block context that most other members
 * use. CreateNewInterpreter and SetActiveConsole can later replace the console. RunBlock runs a
 * block's script through that console's interpreter, reconciles the run's error with the block's
 * stored error and raises BlockExecuted.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

using Melmedex.HistoryTracking.Commands;
using Melmedex.HistoryTracking.Managers;
using Melmedex.HistoryTracking.Scripting;
using Melmedex.Tracking.Managers;
using RalvoLio.ViewModels.Script;

using InterpreterContracts.Results;

using ScriptEditorContracts.ViewModels;

using ScriptingContext.Api;

using OblaLio;
using OblaLio.Api.V18;
using OblaLio.Commands;
using OblaLio.Scripting;
using OblaLio.Commands.FeatureTracking.Context;
using OblaLio.UserInterface;
using FeatureTrackManager = Melmedex.HistoryTracking.Managers.FeatureTrackManager;
using ReplayBlockManager = Melmedex.HistoryTracking.Managers.ReplayBlockManager;

namespace Melmedex.HistoryTracking.ViewModels
{
    using Session = OblaLio.UserInterface.Session;
    /// <summary>
    /// Encapsulates OblaLio script editing.
    /// </summary>
    public class FeatureTrackEnvironment : ScriptEditorEnvironment, IFeatureTrackEnvironment, IFeatureTrackEnvironment_Legacy
    {
        /// <summary>
        /// Shared by all instances; each Initialize call gives its new manager the current value
        /// and then increments it, so managers are numbered 0, 1, 2 and so on in creation order.
        /// </summary>
        static int _instanceCounter = 0;

        /// <summary>
        /// Set from the active window at construction and replaced only by UpdateDocument;
        /// CreateNewInterpreter does nothing unless this is the active window's document.
        /// </summary>
        IDocument _pairDocument;
        private readonly IHistoryTrackViewModel _viewModel;

        IConsoleViewModel _consoleVM;
        IScriptDocument _document;
        IDocumentEditorViewModel _documentVM;

        /// <summary>
        /// Created on first access through the legacy interface and reused after that.
        /// </summary>
        IReplayBlockManager _replayBlockManager;
        /// <summary>
        /// Outside Disco mode, if more than one window shows a document that UndoManager relates to
        /// the active one, construction is allowed only while an IOpenCommand is current; otherwise
        /// it throws a CommandException. For example, two linked windows with no open command fail,
        /// while a single window always passes.
        /// </summary>
        public FeatureTrackEnvironment(IHistoryTrackViewModel viewModel) : base(viewModel)
        {
            _viewModel = viewModel;
            _pairDocument = InteractionWindow.ActiveWindow.Document;
            if (!ApplicationHelper.Instance.IsDisco && InteractionWindow.AllWindows.Count(p => UndoManager.Instance.Related(_pairDocument, p.Document, true)) > 1)
            {
                var command = Session.Current?.CurrentCommand as IOpenCommand;
				if (command == null)
                    throw CommandException.Create(global::Melmedex.HistoryTracking.Properties.Resources.FeatureTracksNoLinkedWindow);
            }
            this.HistoryTrackLocationManager = new HistoryTrackLocationManager(_pairDocument);
        }

        public virtual IDocumentEditorViewModel BlockLineDocumentViewModel { get; protected set; }

        public IFeatureTrackTypeManager ResultManager => ScriptGeneratorManager.Instance.GetFeatureTrackTypeGenerator(ApiVersion);

        public override IConsoleViewModel ConsoleViewModel => _consoleVM;

        public override IScriptDocument Document => _document;

        public override IDocumentEditorViewModel DocumentViewModel => _documentVM;

        public event EventHandler<IScriptResult> BlockExecuted;
        public bool FileOpening { get; set; }

        public IFeatureTrackBlockContext FeatureTrackContext { get; protected set; }

        public IFeatureTrackFileManager FeatureTrackFileManager => this.FeatureTrackManager?.FileManager;

        public IFeatureTrackBlockManager FeatureTrackManager { get; protected set; }

        /// <summary>
        /// Always reports no file path, and assignments are discarded.
        /// </summary>
        public override string FilePath { get => null; set { } }

        public override IOblaLioInterpreter Interpreter => ConsoleViewModel?.Interpreter as IOblaLioInterpreter;
        public IHistoryTrackLocationManager HistoryTrackLocationManager { get; }
        public FeatureTrackTrackingState TrackingState { get; set; }

        /// <summary>
        /// Reads false and ignores writes while no manager exists, which is the case until
        /// Initialize finishes.
        /// </summary>
        public bool IsActive { get => FeatureTrackManager?.IsManagerActive ?? false; set { if(FeatureTrackManager != null) FeatureTrackManager.IsManagerActive = value; } }

        public override bool RecordEnabled
        {
            // Recording is always reported as on and the setter discards values; individual
            // scripts are filtered in OnRecord.
            get => true;
            set { }
        }

        public virtual IDocumentEditorViewModel ToolboxDocumentViewModel { get; protected set; }

        IConsoleViewModel IScriptEditorEnvironment.ConsoleViewModel => _consoleVM;

        IDocumentEditorViewModel IScriptEditorEnvironment.DocumentViewModel => _documentVM;

        IReplayBlockManager IFeatureTrackEnvironment_Legacy.ReplayBlockManager => _replayBlockManager ?? (_replayBlockManager = new ReplayBlockManager(_viewModel));

        public override void ClearOutput()
        {
            ConsoleViewModel.ClearOutput();
        }

        public override void CreateNewDocument()
        {
            _viewModel?.ReplayBlocks?.Clear();
        }

        public override void CreateNewInterpreter(IApiContext api = null)
        {
            // Only the environment paired with the active window rebuilds its interpreter; any
            // other environment keeps its current console.
            if(_pairDocument != InteractionWindow.ActiveWindow?.Document)
            {
                return;
            }
            api = api ?? ScriptAPIContextManager.Instance.Context.DefaultApiContext;
            // DocumentViewModel is the editor model stored by Initialize, so this method
            // dereferences null if it runs before Initialize.
            DocumentViewModel.ApiContext = api;
            _viewModel.CreateConsole(api);
            // The console created by the view model becomes this environment's console, and the
            // Interpreter property now reads from it.
            _consoleVM = _viewModel.ActiveConsole;
        }

        public override void ErrorMessage(string message)
        {
            ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Error);
            if (!ApplicationHelper.Instance.IsDisco)
            {
                Session.Current.ScriptingContext.ScriptUiAdapter.SelectOutputPanel();
            }
        }

        public override void InformationMessage(string message)
        {
            ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Information);
        }

        /// <summary>
        /// Builds the script document and a new block manager, stores the view models, and creates
        /// the block context before the manager is initialized. FeatureTrackManager is assigned
        /// only after manager.Initialize returns, so any code that reads it through this
        /// environment during that call sees the previous manager, or null the first time.
        /// </summary>
        public virtual void Initialize(ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks, ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks, IConsoleViewModel consoleVM, IDocumentEditorViewModel documentVM, IDocumentEditorViewModel toolboxVM, IDocumentEditorViewModel lineVM, bool onDocOpen)
        {
            _document = new ScriptEditorDocument(documentVM, this);
            FeatureTrackManager manager = new FeatureTrackManager(_instanceCounter++, this, _pairDocument);
            _consoleVM = consoleVM;
            _documentVM = documentVM;
            if (_consoleVM != null)
            {
                _consoleVM.OutputCode = false;
            }
            BlockLineDocumentViewModel = lineVM;
            ToolboxDocumentViewModel = toolboxVM;

            FeatureTrackContext = new FeatureTrackContext(this, new FeatureTrackBlockAndBlockViewFactory(manager));

            manager.Initialize(replayBlocks, parameterBlocks, onDocOpen);
            this.FeatureTrackManager = manager;

            if (consoleVM?.ApiContext != null)
            {
                ScriptApiHelper.VersionId(consoleVM.ApiContext);
            }
        }

        public override void OnEscape()
        {
            (this.FeatureTrackManager as IFeatureTrackManager)?.OnEscape();
        }

        public override void OnRecord(IScripter scripter)
        {
            // Scripts flagged to ignore replay are never recorded.
            if (scripter.IgnoreReplay)
                return;

            FeatureTrackManager.RecordScript(scripter);
        }

        /// <summary>
        /// The manager's document is flagged as regenerating only while the interpreter runs. A
        /// block's stored error takes precedence. If the run fails and the block has no error, the
        /// run's message, or a fallback resource text, is stored on the block. If the block already
        /// has an error, the result is rebuilt with that error, keeping its code and value, even
        /// when the run succeeded.
        /// </summary>
        public IScriptResult RunBlock(IFeatureTrackBlockViewBase viewBase, string script, string commandName)
        {
            var doc = (FeatureTrackManager as IOblaLioFeatureTrackManager)?.Document;
            if (doc != null)
                doc.IsFeatureTrackRegenerating = true;
            var results = this.Interpreter.RunBlock(script, commandName, false);
            if (doc != null)
                doc.IsFeatureTrackRegenerating = false;
            if (results.HasError && viewBase != null && string.IsNullOrEmpty(viewBase.Block.__Error))
                viewBase.Block.__Error = results.Error?.Message ?? Properties.Resources.BlockUnableToComplete;
            else if (!string.IsNullOrEmpty(viewBase?.Block?.__Error))
            {
                results = new ScriptResult(results.Code, new ScriptError(new ScriptException(viewBase.Block.__Error, null, null)), results.Value);
            }

            // In Disco mode, a failed start block resets the project and reshows the active window
            // in projection mode. The document's id, path and version lists are saved first so
            // that the resulting document can take them over.
            if (results.HasError && viewBase is IOblaLioStartBlockViewModel && ApplicationHelper.Instance.IsDisco)
            {
                Guid docId = InteractionWindow.ActiveWindow.Document.Id;
                bool ignore = Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange;
                var versions = (InteractionWindow.ActiveWindow.Document as IReplayDocument)?.GetVersions();
                var prevVersions = (InteractionWindow.ActiveWindow.Document as IReplayDocument)?.GetPrevVersions();
                string docPath = DocManager.Instance.GetDocumentPath(InteractionWindow.ActiveWindow.Document);
                // The version lists are published through static Document fields only for the
                // duration of the reset, and the finally block clears them.
                OblaLio.Document.FTVersions = versions;
                OblaLio.Document.FTPrevVersions = prevVersions;
                try
                {
                    // Window-change handling stays suppressed until the finally block restores the
                    // saved value.
                    Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange = true;
                    var manager = FeatureTrackManager as IOblaLioFeatureTrackManager;
                    // FileLoading stays set while the project is reset, the section is shown, the
                    // saved path is reapplied and the document maps are moved from the old
                    // document id to the current one.
                    using (new SetFlag(manager.FileLoading, true))
                    {
                        ScriptAPIContextManager.HistoryTrackContextProxy?.ResetProject();
                        Session.Current.ExecuteCommand(new ShowSectionCommand(InteractionWindow.ActiveWindow, SectionMode.Projection));
                        if (!string.IsNullOrEmpty(docPath))
                        {
                            DocManager.Instance.SetDocumentPath(InteractionWindow.ActiveWindow.Document, docPath, true);
                        }
                        Session.Current.ScriptingContext.FeatureTrackViewModel.UpdateDocumentMaps(docId, InteractionWindow.ActiveWindow.Document.Id);
                    }
                    // The active document may now differ from the one docId came from. The manager
                    // is repointed to it before the start block's model state is cleared and the
                    // manager refreshes.
                    manager.Document = InteractionWindow.ActiveWindow.Document;
                    (manager.StartBlock as IOblaLioFeatureTrackBlockViewModel).GetUndoState().ClearModelState(true);
                    manager.Refresh();
                    Session.Current.ReportError(results.Error.Message);
                }
                finally
                {
                    OblaLio.Document.FTVersions = null;
                    OblaLio.Document.FTPrevVersions = null;
                    Session.Current.ScriptingContext.FeatureTrackViewModel.IgnoreWindowChange = ignore;
                }
            }
            // Raised after every run, with the possibly replaced result.
            this.BlockExecuted?.Invoke(this, results);
            return results;
        }

        public void UpdateDocument(IDocument doc)
        {
            _pairDocument = doc;
        }

        public void SetFromTester()
        {
            FeatureTrackManager.FromTester = true;
        }

        public override void WarningMessage(string message)
        {
            ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Warning);
        }

        public void WriteBlockMessage(string message)
        {
            ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Information, System.Drawing.Color.Gray);
        }

        public void SetActiveConsole(IConsoleViewModel consoleViewModel)
        {
            // Replaces the console and rebuilds the block context around the current manager, cast
            // to the OblaLio manager interface.
            _consoleVM = consoleViewModel;

            FeatureTrackContext = new FeatureTrackContext(this, new FeatureTrackBlockAndBlockViewFactory(FeatureTrackManager as IOblaLioFeatureTrackManager));
        }
    }
}
