using System.Collections.ObjectModel;

namespace RalvoLio.ViewModels
{
    ///<summary>Interface representing an abstract selection filter menu</summary>
    public interface ISelectionFilterMenuViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the collection of selection filters.
        /// </summary>
        ObservableCollection<ICommandViewModel> SelectionFilters { get; }

        /// <summary>
        /// Gets the collection of pickbox selection modes.
        /// </summary>
        ObservableCollection<ICommandViewModel> PickboxSelectionModes { get; }

        /// <summary>
        /// Gets or sets the smart filter command.
        /// </summary>
        ICommandViewModel SmartFilter { get; set; }

        /// <summary>
        /// Gets or sets the selection filter command.
        /// </summary>
        ICommandViewModel SelectionFilter { get; set; }
    }
}
