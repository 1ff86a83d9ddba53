namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Table
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A row of a table: one option a column, in the order of the columns.
    /// </summary>
    public interface ITableRowViewModel : INotifyPropertyChanged
    {
        ObservableCollection<IOptionBaseViewModel> Options { get; }
    }
}
