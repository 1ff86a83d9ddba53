namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;
    using System.ComponentModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A selectable itemss view-model interface.
    /// </summary>
    public interface IBaseSelectableItemsViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Gets or sets selection mode.
        /// </summary>
        OptionSelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Gets or sets selected item.
        /// </summary>
        IOptionBaseViewModel SelectedOption { get; set; }

        /// <summary>
        /// Gets or sets collection of selected items.
        /// </summary>
        /// <value>
        /// The selected options.
        /// </value>
        ObservableCollection<object> SelectedOptions { get; set; }
    }
}
