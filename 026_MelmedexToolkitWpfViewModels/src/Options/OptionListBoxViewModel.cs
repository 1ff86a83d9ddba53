/*
 * Backs a list box option with a list of string values, a selected index, orientation and item
 * layout settings, and selectors for images, tool tips and ids. Each value is stored in a field
 * and written through the inherited SetProperty, with the field passed by reference. The class
 * adds no logic of its own, so any rule linking SelectedValueIndex to Values, or honouring
 * CanDeselect, lies with the code that reads these properties.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// ListBox option view model.
    /// </summary>
    public class OptionListBoxViewModel : OptionBaseViewModel, IOptionListBoxViewModel
    {
        /// <summary>
        /// Null until Values is assigned. Replacing the whole collection goes through SetProperty,
        /// while adding or removing items inside it is reported by the ObservableCollection itself.
        /// </summary>
        private ObservableCollection<string> _values;
        /// <summary>
        /// Starts at -1, which indexes no entry, so nothing is selected before a value is set.
        /// Nothing here keeps it within the bounds of Values.
        /// </summary>
        private int _selectedValueIndex = -1;
        /// <summary>
        /// Items are laid out vertically unless a caller picks another orientation.
        /// </summary>
        private OptionLayoutOrientation _orientation = OptionLayoutOrientation.Vertical;
        private OptionImageKeySelector _imageSelector;
        private OptionToolTipSelector _toolTipSelector;
        private OptionIdSelector _idSelector;
        private bool _canDeselect;
        private bool _useUniformHorizontalItems;
        private OptionHorizontalAlignment _itemTextHorizontalAlignment;
        private OptionIndicatorTreatment _indicatorTreatment;
        private OptionTrackTreatment _trackTreatment;

        /// <inheritdoc/>
        public ObservableCollection<string> Values { get => _values; set => SetProperty(ref _values, value); }

        /// <inheritdoc/>
        public int SelectedValueIndex { get => _selectedValueIndex; set => SetProperty(ref _selectedValueIndex, value); }

        /// <inheritdoc/>
        public OptionLayoutOrientation Orientation { get => _orientation; set => SetProperty(ref _orientation, value); }

        /// <inheritdoc/>
        public OptionImageKeySelector ImageSelector { get => _imageSelector; set => SetProperty(ref _imageSelector, value); }

        /// <inheritdoc/>
        public OptionToolTipSelector ToolTipSelector { get => _toolTipSelector; set => SetProperty(ref _toolTipSelector, value); }

        /// <inheritdoc/>
        public bool CanDeselect { get => _canDeselect; set => SetProperty(ref _canDeselect, value); }

        /// <inheritdoc/>
        public OptionIdSelector IdSelector { get => _idSelector; set => SetProperty(ref _idSelector, value); }
        
        /// <inheritdoc/>
        public bool UseUniformHorizontalItems { get => _useUniformHorizontalItems; set => SetProperty(ref _useUniformHorizontalItems, value); }

        /// <inheritdoc/>
        public OptionHorizontalAlignment ItemTextHorizontalAlignment { get => _itemTextHorizontalAlignment; set => SetProperty(ref _itemTextHorizontalAlignment, value); }

        /// <inheritdoc/>
        public OptionIndicatorTreatment IndicatorTreatment { get => _indicatorTreatment; set => SetProperty(ref _indicatorTreatment, value); }

        /// <inheritdoc/>
        public OptionTrackTreatment TrackTreatment { get => _trackTreatment; set => SetProperty(ref _trackTreatment, value); }
    }
}
