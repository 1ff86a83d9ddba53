namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    /// <summary>
    /// An toggle view-model interface.
    /// </summary>
    public interface IBaseToggleViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets property indicating whether control is toggled.
        /// </summary>
        bool Toggle { get; set; }
    }
}
