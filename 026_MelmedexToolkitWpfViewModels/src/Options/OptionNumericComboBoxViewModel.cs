/*
 * Holds the state of a numeric combo box option: a double value with its allowed range and
 * out-of-range messages, a list of suffixes with selected and default indexes, formats and
 * converter selectors for display and default values, commands for entered text, suffix and value,
 * and layout and watermark settings. Each property setter passes its backing field by reference to
 * the inherited SetProperty, and no setter checks Value against Minimum and Maximum.
 * RaiseFocusEvent is the only method, and it lets a caller ask any listening view to take focus
 * through the Focus event.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Numeric combo box option view model.
    /// </summary>
    public class OptionNumericComboBoxViewModel : OptionBaseViewModel, IOptionNumericComboBoxViewModel
    {
        private double _value;
        /// <summary>
        /// Minimum and maximum default to the full double range, so any finite value counts as in
        /// range until they are narrowed.
        /// </summary>
        private double _minimum = double.MinValue;
        private double _maximum = double.MaxValue;
        private string _outOfRangeMinimumMessage;
        private string _outOfRangeMaximumMessage;
        private IFormatProvider _displayValueFormat;
        private IFormatProvider _defaultValueFormat;
        private bool _readOnly;
        private ICommand _textEnteredCommand;
        private ICommand _suffixEnteredCommand;
        private ICommand _valueEnteredCommand;
        /// <summary>
        /// -1 points at no suffix, so none is selected until one is chosen. Nothing ties this index
        /// to the length of Suffixes.
        /// </summary>
        private int _selectedSuffixIndex = -1;
        private ObservableCollection<string> _suffixes;
        /// <summary>
        /// Nullable, so null can mean no default suffix at all, which is distinct from index 0, the
        /// first suffix.
        /// </summary>
        private int? _defaultSuffixIndex;
        /// <summary>
        /// Both selectors map an int to a converter and stay null until assigned, so a caller has
        /// to check for null before invoking them.
        /// </summary>
        private Func<int, OptionDisplayValueConverter> _displayValueConverterSelector;
        private Func<int, OptionDisplayValueConverter> _defaultValueConverterSelector;
        /// <summary>
        /// Nothing in this class changes Editing, AutoFocus or WatermarkVisible, so these flags
        /// hold only what callers write.
        /// </summary>
        private bool _editing;
        private bool _autoFocus;
        private string _watermark;
        private bool _watermarkVisible;
        private OptionTextBoxTreatment _textBoxTreatment;
        /// <summary>
        /// The outer alignments default to Stretch, while the content alignments below keep the
        /// enum's default value.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalContentAlignment;
        private OptionVerticalAlignment _verticalContentAlignment;

        /// <inheritdoc/>
        public event EventHandler Focus;

        /// <inheritdoc/>
        public double Value { get => _value; set => SetProperty(ref _value, value); }

        /// <inheritdoc/>
        public double Minimum { get => _minimum; set => SetProperty(ref _minimum, value); }

        /// <inheritdoc/>
        public double Maximum { get => _maximum; set => SetProperty(ref _maximum, value); }

        /// <inheritdoc/>
        public string OutOfRangeMinimumMessage { get => _outOfRangeMinimumMessage; set => SetProperty(ref _outOfRangeMinimumMessage, value); }

        /// <inheritdoc/>
        public string OutOfRangeMaximumMessage { get => _outOfRangeMaximumMessage; set => SetProperty(ref _outOfRangeMaximumMessage, value); }

        /// <inheritdoc/>
        public IFormatProvider DisplayValueFormat { get => _displayValueFormat; set => SetProperty(ref _displayValueFormat, value); }

        /// <inheritdoc/>
        public IFormatProvider DefaultValueFormat { get => _defaultValueFormat; set => SetProperty(ref _defaultValueFormat, value); }

        /// <inheritdoc/>
        public bool ReadOnly { get => _readOnly; set => SetProperty(ref _readOnly, value); }

        /// <inheritdoc/>
        public ICommand TextEnteredCommand { get => _textEnteredCommand; set => SetProperty(ref _textEnteredCommand, value); }

        /// <inheritdoc/>
        public ICommand SuffixEnteredCommand { get => _suffixEnteredCommand; set => SetProperty(ref _suffixEnteredCommand, value); }

        /// <inheritdoc/>
        public ObservableCollection<string> Suffixes { get => _suffixes; set => SetProperty(ref _suffixes, value); }

        /// <inheritdoc/>
        public int SelectedSuffixIndex { get => _selectedSuffixIndex; set => SetProperty(ref _selectedSuffixIndex, value); }

        /// <inheritdoc/>
        public int? DefaultSuffixIndex { get => _defaultSuffixIndex; set => SetProperty(ref _defaultSuffixIndex, value); }

        /// <inheritdoc/>
        public Func<int, OptionDisplayValueConverter> DisplayValueConverterSelector { get => _displayValueConverterSelector; set => SetProperty(ref _displayValueConverterSelector, value); }

        /// <inheritdoc/>
        public Func<int, OptionDisplayValueConverter> DefaultValueConverterSelector { get => _defaultValueConverterSelector; set => SetProperty(ref _defaultValueConverterSelector, value); }

        /// <inheritdoc/>
        public bool Editing { get => _editing; set => SetProperty(ref _editing, value); }

        /// <inheritdoc/>
        public bool AutoFocus { get => _autoFocus; set => SetProperty(ref _autoFocus, value); }

        /// <inheritdoc/>
        public bool WatermarkVisible { get => _watermarkVisible; set => SetProperty(ref _watermarkVisible, value); }

        /// <inheritdoc/>
        public string Watermark { get => _watermark; set => SetProperty(ref _watermark, value); }

        /// <inheritdoc/>
        public OptionTextBoxTreatment TextBoxTreatment { get => _textBoxTreatment; set => SetProperty(ref _textBoxTreatment, value); }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalAlignment { get => _horizontalAlignment; set => SetProperty(ref _horizontalAlignment, value); }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalAlignment { get => _verticalAlignment; set => SetProperty(ref _verticalAlignment, value); }

        /// <inheritdoc/>
        public OptionHorizontalAlignment HorizontalContentAlignment { get => _horizontalContentAlignment; set => SetProperty(ref _horizontalContentAlignment, value); }

        /// <inheritdoc/>
        public OptionVerticalAlignment VerticalContentAlignment { get => _verticalContentAlignment; set => SetProperty(ref _verticalContentAlignment, value); }

        /// <inheritdoc/>
        public ICommand ValueEnteredCommand { get => _valueEnteredCommand; set => SetProperty(ref _valueEnteredCommand, value); }

        /// <inheritdoc/>
        public void RaiseFocusEvent()
        {
            // The null-conditional call skips raising the event when no handler is attached.
            // Otherwise the handlers run synchronously on the calling thread, with this instance
            // as sender and EventArgs.Empty as arguments.
            Focus?.Invoke(this, EventArgs.Empty);
        }
    }
}
