namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A search configuration view-model.
    /// </summary>
    public interface IBaseSearchConfigViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets search config.
        /// </summary>
        OptionSearchConfig SearchConfig { get; set; }
    }
}
