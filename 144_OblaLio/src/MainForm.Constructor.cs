using System;
using OblaLio.Components;
using RalvoLio.ViewModels;

namespace OblaLio
{
    public partial class MainForm
    {
        /// <summary>
        /// Builds the single main window. The container that resolves it (registered for
        /// IMainForm in the bootstrapper) supplies the ribbon presentation, the color generator
        /// factory, the recent documents and the module manager.
        /// </summary>
        public MainForm(IRibbonPresentation ribbonPresentation, IDotNetBarColorGeneratorFactory dnbColorGeneratorFactory, IRecentDocumentsViewModel recentDocuments, IModuleManager moduleManager)
        {
            // The host container reads the window through Instance (its DPI scale, among
            // others), so it is set before the UI is built.
            instance = this;
            commandContainer = CoreCommandContainer.Instance;
            _ribbonPresentation = ribbonPresentation;
            _dnbColorGeneratorFactory = dnbColorGeneratorFactory;
            _recentDocuments = recentDocuments;
            this.moduleManager = moduleManager;
            helpVideoManager = new HelpVideoManager();

            PreSetupUI();
            InitializeComponent();
            _ribbonPresentation.PresentationChanged += OnRibbonPresentationChanged;
        }

        /// <summary>
        /// The UI and general setup run once the container has injected the view models.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            PostSetupUI();
            PostSetupGeneral();
            InitializeAddIns();
            canUpdateOptionsPanelCommands = true;
            base.OnLoad(e);
            Ready?.Invoke(this, EventArgs.Empty);
        }
    }
}
