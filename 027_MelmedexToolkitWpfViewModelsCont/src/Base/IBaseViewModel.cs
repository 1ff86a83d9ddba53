namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A view-model.
    /// </summary>
    public interface IBaseViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets boolean indicating if view-model is visible.
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Gets or sets boolean indicating if view-model is enabled.
        /// </summary>
        bool Enabled { get; set; }

        /// <summary>
        /// Gets or sets tooltip.
        /// </summary>
        IOptionToolTipViewModel ToolTip { get; set; }

        /// <summary>
        /// Gets or sets boolean indicating if view-model is previewing.
        /// </summary>
        bool Previewing { get; set; }

        /// <summary>
        /// Gets or sets boolean indicating if view-model can preview.
        /// </summary>
        bool PreviewingEnabled { get; set; }

        /// <summary>
        /// Gets or sets context menu
        /// </summary>
        ObservableCollection<IOptionContextMenuBaseViewModel> ContextMenu { get; set; }

        /// <summary>
        /// Gets or sets the context menu treatment.
        /// </summary>
        OptionContextMenuTreatment ContextMenuTreatment { get; set; }
    }
}
