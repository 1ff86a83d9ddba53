/*
 * Declares a bindable list of option view-models with two selection members, one holding an option
 * and one holding an int index.
 */
namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    public interface IBaseOptionValueSelectionViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IOptionBaseViewModel> Values { get; set; }

        IOptionBaseViewModel SelectedValue { get; set; }

        int SelectedValueIndex { get; set; }
    }
}
