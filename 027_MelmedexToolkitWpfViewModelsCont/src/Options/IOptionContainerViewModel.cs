using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;

namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options
{
    /// <summary>
    /// Defines the container contract for holding and organizing other options controls.
    /// </summary>
    public interface IOptionContainerViewModel : IOptionBaseViewModel,
                                                 IBaseAlignableViewModel,
                                                 IBaseOptionListViewModel,
                                                 IBaseOrientedViewModel
    {
        /// <summary>
        /// Gets or sets whether the options contained in this container are to be inset.
        /// </summary>
        bool Indented { get; set; }

        /// <summary>
        /// Gets or sets whether a indent bar is to be shown next to the options contained in this container.
        /// </summary>
        bool ShowIndentBar { get; set; }

        /// <summary>
        /// Gets or sets whether all options being shown with the same width.
        /// </summary>
        bool ColumnScope { get; set; }
    }
}
