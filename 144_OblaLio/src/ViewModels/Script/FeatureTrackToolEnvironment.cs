/*
 * Provides a single feature-track environment for the toolbox and connects it to
 * FeatureTrackToolManager. The first read of Instance builds the environment with the editor view
 * model and has the editor initialize it. Initialize creates the script document, keeps the
 * console and document view models, switches off code output, and builds a context whose block
 * factory is bound to the toolbox manager. The block-line and toolbox document view models come
 * from the session's current environment.
 */
using RalvoLio.ViewModels.Script;
using ScriptEditorContracts.ViewModels;
using OblaLio.Commands.FeatureTracking.Context;
using OblaLio.Commands.Scripting;
using OblaLio.Scripting.Managers;
using OblaLio.ViewModels.Script;
using System.Collections.ObjectModel;
using OblaLio.UserInterface;
using OblaLio.Scripting;

namespace OblaLio.ViewModels.Script
{
    public class FeatureTrackToolEnvironment : FeatureTrackEnvironment
    {
        private IScriptDocument _document;
        private IConsoleViewModel _consoleVM;
        private IDocumentEditorViewModel _documentVM;

        private static FeatureTrackToolEnvironment _instance;

        public static FeatureTrackToolEnvironment Instance
        {
            get
            {
                // _instance is set before InitializeToolboxEnvironment runs, so reads of Instance
                // made during that call get this object instead of creating another.
                if (_instance != null)
                {
                    return _instance;
                }
                _instance = new FeatureTrackToolEnvironment(FeatureTrackEditorViewModel.Instance);
                FeatureTrackEditorViewModel.Instance.InitializeToolboxEnvironment(_instance);
                return _instance;
            }
        }

        private FeatureTrackToolEnvironment(FeatureTrackEditorViewModel vm) : base(vm)
        {

        }

        /// <summary>
        /// Sets the context that FeatureTrackToolManager.Context reads, so toolbox blocks can be
        /// created only after this has run. The factory and FeatureTrackManager both use the
        /// manager singleton.
        /// </summary>
        public override void Initialize(ObservableCollection<IFeatureTrackBlockViewModel> replayBlocks, ObservableCollection<IFeatureTrackBlockViewModel> parameterBlocks,
                                        IConsoleViewModel consoleVM, IDocumentEditorViewModel documentVM, 
                                        IDocumentEditorViewModel toolboxVM, IDocumentEditorViewModel variableLineVM, bool onDocOpen)
        {
            _document = new ScriptEditorDocument(documentVM, this);
            var manager = FeatureTrackToolManager.Instance;
            _consoleVM = consoleVM;
            _documentVM = documentVM;
            // The console view model may be null, and then no output setting is changed.
            if (_consoleVM != null)
            {
                _consoleVM.OutputCode = false;
            }
            FeatureTrackContext = new FeatureTrackContext(this, new FeatureTrackBlockViewFactory(manager));
            FeatureTrackManager = manager;
        }

        /// <summary>
        /// These view models are taken from the session's current environment on each read, not
        /// stored here.
        /// </summary>
        public override IDocumentEditorViewModel BlockLineDocumentViewModel => Session.Current.ScriptingContext.FeatureTrackEnvironment.BlockLineDocumentViewModel;

        public override IDocumentEditorViewModel ToolboxDocumentViewModel => Session.Current.ScriptingContext.FeatureTrackEnvironment.ToolboxDocumentViewModel;

        public override IScriptDocument Document => _document;

        public override IConsoleViewModel ConsoleViewModel => _consoleVM;

        public override IDocumentEditorViewModel DocumentViewModel => _documentVM;
    }
}
