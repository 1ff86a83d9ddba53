namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An string ID selection view-model interface.
    /// </summary>
    public interface IBaseStringIdSelectionViewModel : IBaseStringValueSelectionViewModel
    {
        /// <summary>
        /// Gets or sets selected values with which id and key are selected from.
        /// </summary>
        OptionIdSelector IdSelector { get; set; }
    }
}
