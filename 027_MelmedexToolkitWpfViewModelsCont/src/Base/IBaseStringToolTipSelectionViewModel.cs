namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An string ToolTip selection view-model interface.
    /// </summary>
    public interface IBaseStringToolTipSelectionViewModel : IBaseStringValueSelectionViewModel
    {
        /// <summary>
        /// Gets or sets selected values with which ToolTip is selected from.
        /// </summary>
        OptionToolTipSelector ToolTipSelector { get; set; }
    }
}
