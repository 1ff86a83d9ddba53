namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An animated view-model.
    /// </summary>
    public interface IBaseAnimatedViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets animation.
        /// </summary>
        OptionBackgroundAnimation Animation { get; set; }
    }
}
