/*
 * Bindable state for a selection-filter menu. It holds fixed lists of filter commands and pickbox
 * selection modes, plus two replaceable commands, for the smart filter and the current filter,
 * that each notify when changed.
 */
using RalvoLio.ViewModels;
using System.Collections.ObjectModel;

namespace OblaLio.ViewModels
{
    class SelectionFilterMenuViewModel : BaseViewModel, ISelectionFilterMenuViewModel
    {
        /// <summary>
        /// Created once and never replaced, so no property notification is needed; content changes
        /// raise the collection's own events.
        /// </summary>
        readonly ObservableCollection<ICommandViewModel> _SelectionFilters = new ObservableCollection<ICommandViewModel>();
        public ObservableCollection<ICommandViewModel> SelectionFilters { get { return _SelectionFilters; } }

        ICommandViewModel _SmartFilter;
        public ICommandViewModel SmartFilter
        {
            get { return _SmartFilter; }
            set { if (_SmartFilter != value) { _SmartFilter = value; Notify("SmartFilter"); } }
        }

        ICommandViewModel _SelectionFilter;
        public ICommandViewModel SelectionFilter
        {
            get { return _SelectionFilter; }
            set { if (_SelectionFilter != value) { _SelectionFilter = value; Notify("SelectionFilter"); } }
        }

        readonly ObservableCollection<ICommandViewModel> _PickboxSelectionModes = new ObservableCollection<ICommandViewModel>();
        public ObservableCollection<ICommandViewModel> PickboxSelectionModes { get { return _PickboxSelectionModes; } }
    }
}
