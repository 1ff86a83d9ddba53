namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Table
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// The data of a table; the view binds its Columns and Rows by name.
    /// </summary>
    public interface ITableSourceViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets the rows selected in the view; the view hands over its own live collection.
        /// </summary>
        ObservableCollection<ITableRowViewModel> SelectedRows { get; set; }
    }
}
