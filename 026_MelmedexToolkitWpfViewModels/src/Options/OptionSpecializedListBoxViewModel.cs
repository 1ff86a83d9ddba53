/*
 * Holds the bindable state of a list box option: its items, the selection, the layout orientation,
 * a deselect flag, and the indicator and track treatments. Each value is stored through the
 * inherited SetProperty. Orientation starts as Vertical, and the other fields start null, false or
 * their enum's zero value.
 */
using System.Collections.ObjectModel;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents an option list box treatment.
    /// </summary>
    public class OptionSpecializedListBoxViewModel : OptionBaseViewModel, IOptionSpecializedListBoxViewModel
    {
        #region Properties
        /// <summary>
        /// Values stays null until it is assigned. SelectedValue is stored separately and is not
        /// checked against this list.
        /// </summary>
        private ObservableCollection<IOptionSpecializedListItemViewModel> _values;
        /// <inheritdoc/>
        public ObservableCollection<IOptionSpecializedListItemViewModel> Values
        {
            get => _values;
            set => SetProperty(ref _values, value);
        }

        private IOptionSpecializedListItemViewModel _selectedValue;
        /// <inheritdoc/>
        public IOptionSpecializedListItemViewModel SelectedValue
        {
            get => _selectedValue;
            set => SetProperty(ref _selectedValue, value);
        }

        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation
        {
            get => _orientation;
            set => SetProperty(ref _orientation, value);
        }

        /// <summary>
        /// The flag starts false and is only stored here. This class does not itself clear or keep
        /// SelectedValue.
        /// </summary>
        private bool _canDeselect;
        /// <inheritdoc/>
        public bool CanDeselect
        {
            get => _canDeselect;
            set => SetProperty(ref _canDeselect, value);
        }

        /// <summary>
        /// The indicator and track treatments have no initializers, so each starts at its enum's
        /// zero value.
        /// </summary>
        private OptionIndicatorTreatment _indicatorTreatment;
        /// <inheritdoc/>
        public OptionIndicatorTreatment IndicatorTreatment
        {
            get => _indicatorTreatment;
            set => SetProperty(ref _indicatorTreatment, value);
        }

        private OptionTrackTreatment _trackTreatment;
        /// <inheritdoc/>
        public OptionTrackTreatment TrackTreatment
        {
            get => _trackTreatment;
            set => SetProperty(ref _trackTreatment, value);
        }

        #endregion
    }
}
