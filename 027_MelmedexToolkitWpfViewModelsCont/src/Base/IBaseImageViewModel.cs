namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An image view-model.
    /// </summary>
    public interface IBaseImageViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets image key.
        /// </summary>
        object ImageKey { get; set; }

        /// <summary>
        /// Gets or sets image source.
        /// </summary>
        object ImageSource { get; set; }

        /// <summary>
        /// Gets or sets how image is to be stretched to fit allocated space.
        /// </summary>
        OptionStretch ImageStretch { get; set; }
    }
}
