namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// An button options view-model.
    /// </summary>
    public interface IBaseButtonOptionsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets button options.
        /// </summary>
        ObservableCollection<IOptionBaseViewModel> ButtonOptions { get; set; }
    }
}
