namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A base view-model.
    /// </summary>
    public interface IBaseOptionListViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets a collection of options to be present in list.
        /// </summary>
        ObservableCollection<IOptionBaseViewModel> Options { get; set; }
    }
}
