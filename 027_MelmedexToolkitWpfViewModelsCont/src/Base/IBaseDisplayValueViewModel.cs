namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// Interface for a view model with display value.
    /// </summary>
    public interface IBaseDisplayValueViewModel : IBaseDisplayFormatViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the format to convert integer values to display values and display
        /// values to integer values
        /// </summary>
        OptionDisplayValueConverter DisplayValueConverter { get; set; }
    }
}
