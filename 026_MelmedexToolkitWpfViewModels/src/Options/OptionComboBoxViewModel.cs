/*
 * Holds the settings for a combo box option: the list of string choices, the index of the selected
 * one, a read-only flag, a text box treatment, and outer and content alignment. Each property
 * returns a private field and writes it through SetProperty from OptionBaseViewModel.
 * SelectedValueIndex is a plain int with no link to Values. Replacing Values therefore leaves the
 * index unchanged, even when it then points past the end of the new list.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System.Collections.ObjectModel;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Option combo box view model class.
    /// </summary>
    public class OptionComboBoxViewModel : OptionBaseViewModel, IOptionComboBoxViewModel
    {
        private ObservableCollection<string> _values;
        /// <summary>
        /// Set to -1 so that a new instance selects nothing, since Values starts null and index 0
        /// would point at no entry. For example, assigning Values a list of three strings keeps the
        /// index at -1 until SelectedValueIndex is set to 0, 1 or 2.
        /// </summary>
        private int _selectedValueIndex = -1;
        private bool _readOnly;
        private OptionTextBoxTreatment _textBoxTreatment;
        /// <summary>
        /// Outer alignment defaults to Center on both axes. Vertical content alignment defaults to
        /// Top, and horizontal content alignment starts at its enum's zero value because
        /// _horizontalContentAlignment has no initializer.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Center;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Center;
        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Top;
        private OptionHorizontalAlignment _horizontalContentAlignment;

        /// <inheritdoc cref="IOptionComboBoxViewModel.Values"/>
        public ObservableCollection<string> Values
        {
            get => _values;
            set => SetProperty(ref _values, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.SelectedValueIndex"/>
        public int SelectedValueIndex
        {
            get => _selectedValueIndex;
            // The setter accepts any int, so values below -1 or at or past the size of Values are
            // stored as given.
            set => SetProperty(ref _selectedValueIndex, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.ReadOnly"/>
        public bool ReadOnly
        {
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.TextBoxTreatment"/>
        public OptionTextBoxTreatment TextBoxTreatment
        {
            get => _textBoxTreatment;
            set => SetProperty(ref _textBoxTreatment, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.HorizontalAlignment"/>
        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.VerticalAlignment"/>
        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.HorizontalContentAlignment"/>
        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignment;
            set => SetProperty(ref _horizontalContentAlignment, value);
        }

        /// <inheritdoc cref="IOptionComboBoxViewModel.VerticalContentAlignment"/>
        public OptionVerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignment;
            set => SetProperty(ref _verticalContentAlignment, value);
        }
    }
}
