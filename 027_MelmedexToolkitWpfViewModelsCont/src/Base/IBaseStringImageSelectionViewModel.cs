namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An string IMAGE selection view-model interface.
    /// </summary>
    public interface IBaseStringImageSelectionViewModel : IBaseStringValueSelectionViewModel
    {
        /// <summary>
        /// Gets or sets selected values with which image and key are selected from.
        /// </summary>
        OptionImageKeySelector ImageSelector { get; set; }
    }
}
