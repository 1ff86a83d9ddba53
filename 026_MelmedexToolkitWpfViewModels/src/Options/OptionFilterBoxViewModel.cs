/*
 * Holds the bindable state of a filter box: a list of string values, the selected index, search
 * and update settings, and layout alignment. Each property setter goes through the inherited
 * SetProperty helper. The only behaviour is a Focus event, which fires when a caller invokes
 * RaiseFocusEvent.
 */
using System;
using System.Collections.ObjectModel;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    public class OptionFilterBoxViewModel : OptionBaseViewModel, IOptionFilterBoxViewModel
    {
        /// <summary>
        /// Nothing in this class raises Focus on its own, even when AutoFocus is true; a caller
        /// must call RaiseFocusEvent.
        /// </summary>
        public event EventHandler Focus;

        private bool _autoFocus;

        public bool AutoFocus
        {
            get => _autoFocus;
            set => SetProperty(ref _autoFocus, value);
        }

        /// <summary>
        /// Starts null until assigned. Replacing the whole collection goes through SetProperty,
        /// while adding or removing items raises the collection's own CollectionChanged instead.
        /// </summary>
        private ObservableCollection<string> _values;

        public ObservableCollection<string> Values
        {
            get => _values;
            set => SetProperty(ref _values, value);
        }

        /// <summary>
        /// Starts at -1, which is not a valid index into any list, so nothing is selected at first.
        /// The setter accepts any int and never checks it against Values.
        /// </summary>
        private int _selectedValueIndex = -1;

        public int SelectedValueIndex
        {
            get => _selectedValueIndex;
            set => SetProperty(ref _selectedValueIndex, value);
        }

        private bool _readOnly;

        public bool ReadOnly
        {
            get => _readOnly;
            set => SetProperty(ref _readOnly, value);
        }

        private OptionSearchConfig _searchConfig;

        public OptionSearchConfig SearchConfig
        {
            get => _searchConfig;
            set => SetProperty(ref _searchConfig, value);
        }

        /// <summary>
        /// Defaults to OnPropertyChanged, whereas SearchConfig starts null.
        /// </summary>
        private OptionSourceUpdatedMode _updateMode = OptionSourceUpdatedMode.OnPropertyChanged;

        public OptionSourceUpdatedMode UpdateMode
        {
            get => _updateMode;
            set => SetProperty(ref _updateMode, value);
        }

        private OptionTextBoxTreatment _textBoxTreatment;

        public OptionTextBoxTreatment TextBoxTreatment
        {
            get => _textBoxTreatment;
            set => SetProperty(ref _textBoxTreatment, value);
        }

        /// <summary>
        /// The box itself stretches on both axes. Its content starts at the enum's zero value
        /// horizontally and centred vertically.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;

        public OptionHorizontalAlignment HorizontalAlignment
        {
            get => _horizontalAlignment;
            set => SetProperty(ref _horizontalAlignment, value);
        }

        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;

        public OptionVerticalAlignment VerticalAlignment
        {
            get => _verticalAlignment;
            set => SetProperty(ref _verticalAlignment, value);
        }

        private OptionHorizontalAlignment _horizontalContentAlignment;

        public OptionHorizontalAlignment HorizontalContentAlignment
        {
            get => _horizontalContentAlignment;
            set => SetProperty(ref _horizontalContentAlignment, value);
        }

        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Center;

        public OptionVerticalAlignment VerticalContentAlignment
        {
            get => _verticalContentAlignment;
            set => SetProperty(ref _verticalContentAlignment, value);
        }

        /// <summary>
        /// The null-conditional call makes this a no-op when no handler is attached. Handlers
        /// receive this view model as sender and EventArgs.Empty as arguments.
        /// </summary>
        public void RaiseFocusEvent()
        {
            Focus?.Invoke(this, EventArgs.Empty);
        }
    }
}
