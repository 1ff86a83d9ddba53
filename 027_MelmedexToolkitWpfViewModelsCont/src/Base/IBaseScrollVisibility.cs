namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A scrollable view-model.
    /// </summary>
    public interface IBaseScrollVisibility : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets vertical scroll visibility.
        /// </summary>
        OptionScrollBarVisibility VerticalScrollVisibility { get; set; }

        /// <summary>
        /// Gets or sets horizontal scroll visibility.
        /// </summary>
        OptionScrollBarVisibility HorizontalScrollVisibility { get; set; }
    }
}
