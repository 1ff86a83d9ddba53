namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An oriented view-model.
    /// </summary>
    public interface IBaseOrientedViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets orientation of control layout.
        /// </summary>
        OptionLayoutOrientation Orientation { get; set; }
    }
}
