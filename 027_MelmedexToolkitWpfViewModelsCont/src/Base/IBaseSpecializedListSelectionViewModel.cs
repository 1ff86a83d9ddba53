namespace Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base
{
    using System.Collections.ObjectModel;

    using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

    /// <summary>
    /// A specialized list selection view-model interface.
    /// </summary>
    public interface IBaseSpecializedListSelectionViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets or sets all specialized values available for selection of which a set should be specified.
        /// </summary>
        /// <value>
        /// All the values.
        /// </value>
        ObservableCollection<IOptionSpecializedListItemViewModel> Values { get; set; }

        /// <summary>
        /// Gets or sets specialized selected value.
        /// </summary>
        IOptionSpecializedListItemViewModel SelectedValue { get; set; }
    }
}
