namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    /// <summary>
    /// An string value selection view-model interface.
    /// </summary>
    public interface IBaseStringValueSelectionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets all string values available for selection of which a set should be specified.
        /// </summary>
        /// <value>
        /// All the values.
        /// </value>
        ObservableCollection<string> Values { get; set; }

        /// <summary>
        /// Gets or sets the index of currently selected value contained within <see cref="IBaseStringValueSelectionViewModel.Values"/>.
        /// </summary>
        int SelectedValueIndex { get; set; }
    }
}
