namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A tick slider view-model.
    /// </summary>
    public interface IBaseTickSliderViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets tick placement.
        /// </summary>
        OptionTickPlacement TickPlacement { get; set; }

        /// <summary>
        /// Gets or sets ticks frequency.
        /// </summary>
        OptionTickFrequency TickFrequency { get; set; }
    }
}
