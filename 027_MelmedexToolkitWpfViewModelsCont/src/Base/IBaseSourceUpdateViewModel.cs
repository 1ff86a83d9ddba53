namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;
    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An source update view-model.
    /// </summary>
    public interface IBaseSourceUpdateViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets source updated mode.
        /// </summary>
        OptionSourceUpdatedMode UpdateMode { get; set; }
    }
}
