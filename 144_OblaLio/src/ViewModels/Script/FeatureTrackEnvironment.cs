/*
 * Script-editor environment for a feature-track editor view model. The constructor ties it to the
 * document of the window that is active at that moment. Initialize then supplies the script
 * document, the console, the editor view models, a FeatureTrackManager and the block context, and
 * most members need it to have run first. CreateNewInterpreter works only while that same document
 * is still active: it makes a console through the view model and caches it. The message methods,
 * Interpreter and the Run methods all go through that cached console, and SetActiveConsole can
 * replace it.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;
using ApiFoundation;
using InterpreterContracts.Interpreter;
using InterpreterContracts.Results;
using ScriptEditorContracts.ViewModels;
using ScriptingContext.Api;
using OblaLio.Scripting;
using OblaLio.UserInterface;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Threading.Tasks;
namespace OblaLio.ViewModels.Script
{
    public class FeatureTrackEnvironment : ScriptEditorEnvironment, IFeatureTrackEnvironment, IScriptEditorEnvironment, IScriptEnvironment, IScriptEnvironmentBase, System.IDisposable, IFeatureTrackEnvironment_Legacy
    {
        /// <summary>
        /// This counter is static, so it is shared by every environment, and each Initialize call
        /// post-increments it; the first manager gets id 0, the next gets 1, and so on.
        /// </summary>
        private static int _instanceCounter;
        private readonly IDocument _pairDocument;
        private readonly FeatureTrackEditorViewModel _viewModel;
        private IConsoleViewModel _consoleVM;
        private IScriptDocument _document;
        private IDocumentEditorViewModel _documentVM;
        private IReplayBlockManager _replayBlockManager;

        public FeatureTrackEnvironment(FeatureTrackEditorViewModel viewModel) : base(viewModel)
        {
            this._viewModel = viewModel;
            // This needs the active window to be an IHostWindow with a document. That document
            // pairs this environment with its window for CreateNewInterpreter.
            this._pairDocument = ((IHostWindow)InteractionWindow.ActiveWindow).Document;

        }

        public virtual IDocumentEditorViewModel BlockLineDocumentViewModel { get; protected set; }

        public IFeatureTrackTypeManager ResultManager
        {
            get
            {
                // The generator is looked up again on every read, using the current ApiVersion,
                // and is not cached.
                return ScriptGeneratorManager.Instance.GetFeatureTrackTypeGenerator(new int?(this.ApiVersion));
            }
        }

        public override IConsoleViewModel ConsoleViewModel
        {
            get
            {
                return this._consoleVM;
            }
        }

        public override IScriptDocument Document
        {
            get
            {
                return this._document;
            }
        }

        public override IDocumentEditorViewModel DocumentViewModel
        {
            get
            {
                return this._documentVM;
            }
        }

        public IFeatureTrackBlockContext FeatureTrackContext { get; protected set; }

        public IFeatureTrackFileManager FeatureTrackFileManager
        {
            get
            {
                // This is null until Initialize has assigned FeatureTrackManager.
                return this.FeatureTrackManager?.FileManager;
            }
        }

        public IFeatureTrackBlockManager FeatureTrackManager { get; protected set; }

        public override string FilePath
        {
            get
            {
                // The path is always null, and the setter throws away any value it is given.
                return null;
            }
            set
            {
            }
        }

        public override OblaLio.UserInterface.IOblaLioInterpreter Interpreter
        {
            get
            {
                // Null when there is no console or its interpreter is not a OblaLio
                // interpreter; the Run methods below then throw.
                return ConsoleViewModel?.Interpreter as OblaLio.UserInterface.IOblaLioInterpreter;
            }
        }

        public bool IsActive
        {
            get
            {
                // There is no null check here, so reading or writing IsActive before Initialize
                // throws a NullReferenceException.
                return FeatureTrackManager.IsManagerActive;
            }
            set
            {
                this.FeatureTrackManager.IsManagerActive = value;
            }
        }

        public override bool RecordEnabled
        {
            get
            {
                // Recording is always reported as on and the setter is ignored; OnRecord decides
                // what is actually recorded.
                return true;
            }
            set
            {
            }
        }
        public virtual IDocumentEditorViewModel ToolboxDocumentViewModel { get; protected set; }


        public override void ClearOutput()
        {
            // This and the message methods below do not check for null, so they need a console
            // from Initialize, CreateNewInterpreter or SetActiveConsole.
            this.ConsoleViewModel.ClearOutput();
        }

        public override void CreateNewDocument()
        {
            // Only the view model's replay blocks are cleared; no new script document is made.
            this._viewModel?.ReplayBlocks?.Clear();
        }

        public override void CreateNewInterpreter(IApiContext api = null)
        {
            // If the user has moved to another window, or there is no active window, the document
            // does not match and the call is ignored. This keeps a console from being made for
            // another window's document.
            if (_pairDocument != ((IHostWindow)InteractionWindow.ActiveWindow)?.Document) return;
            api = api ?? ScriptAPIContextManager.Instance.Context.DefaultApiContext;
            // DocumentViewModel comes from Initialize, so this throws if Initialize has not run.
            // The order is: set the API on the editor, make the console, then cache the view
            // model's ActiveConsole so that Interpreter follows it.
            this.DocumentViewModel.ApiContext = api;
            this._viewModel.CreateConsole(api);
            this._consoleVM = this._viewModel.ActiveConsole;


        }

        public override void ErrorMessage(string message)
        {
            this.ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Error, new Color?());
            // Only error messages also bring the replay output panel forward; information and
            // warning messages do not.
            MainForm.Instance.SelectReplayOutputPanel();
        }

        public override void InformationMessage(string message)
        {
            this.ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Information, new Color?());
        }

        public virtual void Initialize(ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks, ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks, IConsoleViewModel consoleVM, IDocumentEditorViewModel documentVM, IDocumentEditorViewModel toolboxVM, IDocumentEditorViewModel lineVM, bool onDocOpen)
        {

            this._document = new ScriptEditorDocument (documentVM, this);

            OblaLio.Scripting.FeatureTrackManager featureTrackManager = new OblaLio.Scripting.FeatureTrackManager(FeatureTrackEnvironment._instanceCounter++, this, this._pairDocument, false);
            this._consoleVM = consoleVM;
            this._documentVM = documentVM;
            if (this._consoleVM != null)
                this._consoleVM.OutputCode = false;
            this.BlockLineDocumentViewModel = lineVM;
            this.ToolboxDocumentViewModel = toolboxVM;
            // The context and its block factory are built around the new manager before it is
            // initialized. FeatureTrackManager is assigned only after manager.Initialize returns,
            // so during that call the property still holds its earlier value, which is null on the
            // first call.
            this.FeatureTrackContext = new OblaLio.Commands.FeatureTracking.Context.FeatureTrackContext(this, new FeatureTrackBlockViewFactory(featureTrackManager));
            featureTrackManager.Initialize(replayBlocks, parameterBlocks, onDocOpen);
            this.FeatureTrackManager = featureTrackManager;
            if (consoleVM != null && consoleVM.ApiContext != null)
                ScriptApiHelper.VersionId(consoleVM.ApiContext);
        }

        public override void OnEscape()
        {
            // Managers that lack the RalvoLio IFeatureTrackManager interface ignore Escape.
            RalvoLio.ViewModels.Script.IFeatureTrackManager manager = this.FeatureTrackManager as RalvoLio.ViewModels.Script.IFeatureTrackManager;
            if (manager == null)
                return;
            manager.OnEscape();
        }

        public override void OnRecord(IScripter scripter)
        {
            // Scripters flagged IgnoreReplay are never recorded into the feature track.
            if (scripter.IgnoreReplay)
                return;
            this.FeatureTrackManager.RecordScript(scripter);
        }

        public IScriptResult RunBlock(string script, string commandName)
        {
            // This is the synchronous run; the async variant below passes only the first of the
            // two flags.
            return this.Interpreter.RunScript(script, commandName, false, true);
        }

        public Task<IScriptResult> RunBlockAsync(string script, string commandName)
        {
            return this.Interpreter.RunScriptAsync(script, commandName, false);
        }
        public IScriptResult RunScriptNoCommand(string script)
        {
            return this.Interpreter.RunCommandNoTrace(script);
        }

        public void SetFromTester()
        {
            // The flag is only ever set here; no member of this class clears it.
            this.FeatureTrackManager.FromTester = true;
        }

        public override void WarningMessage(string message)
        {
            this.ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Warning, new Color?());
        }

        public void WriteBlockMessage(string message)
        {
            // Block messages are of the information type but shown in gray, which tells them apart
            // from InformationMessage, which uses the default color.
            this.ConsoleViewModel.WriteMessage(message, ScriptEditorMessageType.Information, new Color?(Color.Gray));
        }

        /// <summary>
        /// The explicit interface members return the same fields as the public overrides, so
        /// callers see the same console and editor either way.
        /// </summary>
        IConsoleViewModel IScriptEditorEnvironment.ConsoleViewModel
        {
            get
            {
                return this._consoleVM;
            }
        }

        IDocumentEditorViewModel IScriptEditorEnvironment.DocumentViewModel
        {
            get
            {
                return this._documentVM;
            }
        }

        IReplayBlockManager IFeatureTrackEnvironment_Legacy.ReplayBlockManager
        {
            get
            {
                // The manager is created on first access and then reused for the life of the
                // environment.
                this._replayBlockManager = this._replayBlockManager ?? new ReplayBlockManager(this._viewModel);
                return this._replayBlockManager;
            }
        }
        public void SetActiveConsole(IConsoleViewModel consoleViewModel)
        {
            // From here on, Interpreter and the message methods use this console, until
            // CreateNewInterpreter replaces it with the view model's ActiveConsole.
            _consoleVM = consoleViewModel;
            // The context is rebuilt so blocks are made against the new console; a manager that is
            // not IOblaLioFeatureTrackManger is passed as null.
            FeatureTrackContext = new OblaLio.Commands.FeatureTracking.Context.FeatureTrackContext(this, new FeatureTrackBlockViewFactory(this.FeatureTrackManager as IOblaLioFeatureTrackManger));
        }
    }
}
