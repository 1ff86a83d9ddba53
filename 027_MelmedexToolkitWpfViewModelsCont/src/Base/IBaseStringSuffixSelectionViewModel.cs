namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows.Input;

    /// <summary>
    /// An string SUFFIX selection view-model interface.
    /// </summary>
    public interface IBaseStringSuffixSelectionViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets all suffixes available for selection of which a set should be specified.
        /// </summary>
        ObservableCollection<string> Suffixes { get; set; }

        /// <summary>
        /// Gets or sets index of currently selected suffix contained within <see cref="IBaseStringSuffixSelectionViewModel.Suffixes"/>.
        /// </summary>
        /// <remarks>
        /// Convenience property when a combo box is used to pick only the suffix.
        /// </remarks>
        int SelectedSuffixIndex { get; set; }

        /// <summary>
        /// Gets or sets command executed when suffix is entered.
        /// </summary>
        /// <remarks>
        /// UI elements bound to this property's command will be disabled when command w/ suffix cannot be executed.
        /// </remarks>
        ICommand SuffixEnteredCommand { get; set; }
    }
}
