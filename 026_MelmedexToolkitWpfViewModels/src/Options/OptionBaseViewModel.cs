namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Base class for option view models.
    /// </summary>
    public abstract class OptionBaseViewModel : ViewModelBase, IOptionBaseViewModel
    {
        private bool _visible = true;
        private bool _enabled = true;
        private IOptionToolTipViewModel _toolTip;
        private bool _previewing;
        private bool _previewingEnabled;
        private ObservableCollection<IOptionContextMenuBaseViewModel> _contextMenu;
        private OptionContextMenuTreatment _contextMenuTreatment;
        private string _automationId;

        /// <summary>
        /// Gets or sets boolean indicating if view-model is visible.
        /// </summary>
        public bool Visible
        {
            get => _visible;
            set => SetProperty(ref _visible, value);
        }

        /// <summary>
        /// Gets or sets boolean indicating if view-model is enabled.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set => SetProperty(ref _enabled, value);
        }

        /// <summary>
        /// Gets or sets tooltip.
        /// </summary>
        public IOptionToolTipViewModel ToolTip
        {
            get => _toolTip;
            set => SetProperty(ref _toolTip, value);
        }

        /// <summary>
        /// Gets or sets boolean indicating if view-model is previewing.
        /// </summary>
        public bool Previewing
        {
            get => _previewing;
            set => SetProperty(ref _previewing, value);
        }

        /// <summary>
        /// Gets or sets boolean indicating if view-model can preview.
        /// </summary>
        public bool PreviewingEnabled
        {
            get => _previewingEnabled;
            set => SetProperty(ref _previewingEnabled, value);
        }

        /// <summary>
        /// Gets or sets context menu.
        /// </summary>
        public ObservableCollection<IOptionContextMenuBaseViewModel> ContextMenu
        {
            get => _contextMenu;
            set => SetProperty(ref _contextMenu, value);
        }

        /// <summary>
        /// Gets or sets the context menu treatment.
        /// </summary>
        public OptionContextMenuTreatment ContextMenuTreatment
        {
            get => _contextMenuTreatment;
            set => SetProperty(ref _contextMenuTreatment, value);
        }

        /// <summary>
        /// Gets or sets automation identifier.
        /// </summary>
        public string AutomationId
        {
            get => _automationId;
            set => SetProperty(ref _automationId, value);
        }
    }
}
