/*
 * Holds the bindable state of a filter box option: a list of selectable items, the selected item,
 * the text box treatment, alignments, a read-only flag, an update mode and a search configuration.
 * Each setter hands its value to the inherited SetProperty. The class keeps no link between
 * SelectedValue and Values, so this class does not correct a selection that is missing from the
 * list or left over after Values is replaced.
 */
using System.Collections.ObjectModel;

using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Record that represents an option specialized filter box.
    /// </summary>
    public class OptionSpecializedFilterBoxViewModel : OptionBaseViewModel, IOptionSpecializedFilterBoxViewModel
    {
        #region Properties
        /// <summary>
        /// Unlike the expander's Options, Values has no initializer and stays null until it is
        /// assigned, so code that reads it must handle a null list.
        /// </summary>
        private ObservableCollection<IOptionSpecializedListItemViewModel> _values;
        /// <inheritdoc/>
        public ObservableCollection<IOptionSpecializedListItemViewModel> Values
        {
            get => _values;
            set => SetProperty(ref _values, value);
        }

        /// <summary>
        /// The selected item is stored on its own and is not looked up in Values.
        /// </summary>
        private IOptionSpecializedListItemViewModel _selectedValue;
        /// <inheritdoc/>
        public IOptionSpecializedListItemViewModel SelectedValue
        {
            get => _selectedValue;
            set => SetProperty(ref _selectedValue, value);
        }

        private OptionTextBoxTreatment _textBoxTreatment;
        /// <inheritdoc/>
        public OptionTextBoxTreatment TextBoxTreatment
        {
            get => _textBoxTreatment;
            set => SetProperty(ref _textBoxTreatment, value);
        }

        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <summary>
        /// With no initializer, the horizontal content alignment starts at its enum's zero value,
        /// while the vertical content alignment starts at Center.
        /// </summary>
        private OptionHorizontalAlignment _horizontalContentAlignment;
        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignment;
            set => SetProperty(ref _horizontalContentAlignment, value);
        }

        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Center;
        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignment;
            set => SetProperty(ref _verticalContentAlignment, value);
        }

        /// <summary>
        /// The flag is only stored here, and this class does not block changes to SelectedValue or
        /// Values when it is true.
        /// </summary>
        private bool _readOnly;
        /// <inheritdoc/>
        public bool ReadOnly
        {
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }

        private OptionSourceUpdatedMode _updateMode;
        /// <inheritdoc/>
        public OptionSourceUpdatedMode UpdateMode
        {
            get => _updateMode;
            set => SetProperty(ref _updateMode, value);
        }

        /// <summary>
        /// The search configuration starts unset, and this class applies no search settings itself.
        /// </summary>
        private OptionSearchConfig _searchConfig;
        /// <inheritdoc/>
        public OptionSearchConfig SearchConfig
        {
            get => _searchConfig;
            set => SetProperty(ref _searchConfig, value);
        }

        #endregion
    }
}
