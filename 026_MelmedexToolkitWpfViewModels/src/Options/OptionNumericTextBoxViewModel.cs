/*
 * Holds the state of a numeric text box option: a double value with its range and out-of-range
 * messages, a single display converter and format, a text-entered command, and editing, focus,
 * watermark and alignment settings. It mirrors the numeric combo box model but has no suffixes.
 * Every setter stores its field through the inherited SetProperty without checking Value against
 * the range. RaiseFocusEvent fires the Focus event so that a listening view can take focus.
 */
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Numeric text box option view model.
    /// </summary>
    public class OptionNumericTextBoxViewModel : OptionBaseViewModel, IOptionNumericTextBoxViewModel
    {
        private double _value;
        /// <summary>
        /// Defaulting to the whole double range leaves every finite value within bounds until a
        /// caller sets narrower limits.
        /// </summary>
        private double _minimum = double.MinValue;
        private double _maximum = double.MaxValue;
        private string _outOfRangeMinimumMessage;
        private string _outOfRangeMaximumMessage;
        /// <summary>
        /// One converter serves every value here, unlike the combo box, which picks a converter by
        /// an int through a selector. It is null until assigned.
        /// </summary>
        private OptionDisplayValueConverter _displayValueConverter;
        private IFormatProvider _displayValueFormat;
        private bool _readOnly;
        private ICommand _textEnteredCommand;
        /// <summary>
        /// No member of this class changes Editing, AutoFocus or WatermarkVisible, so they reflect
        /// only what callers write.
        /// </summary>
        private bool _editing;
        private bool _autoFocus;
        private string _watermark;
        private bool _watermarkVisible;
        private OptionTextBoxTreatment _textBoxTreatment;
        /// <summary>
        /// The outer alignments stretch by default, and the horizontal content alignment keeps the
        /// enum's default value.
        /// </summary>
        private OptionHorizontalAlignment _horizontalAlignment = OptionHorizontalAlignment.Stretch;
        private OptionVerticalAlignment _verticalAlignment = OptionVerticalAlignment.Stretch;
        private OptionHorizontalAlignment _horizontalContentAlignment;
        /// <summary>
        /// Vertical content starts centred, the only content alignment here that is given an
        /// explicit default.
        /// </summary>
        private OptionVerticalAlignment _verticalContentAlignment = OptionVerticalAlignment.Center;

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
        public OptionDisplayValueConverter DisplayValueConverter { get => _displayValueConverter; set => SetProperty(ref _displayValueConverter, value); }

        /// <inheritdoc/>
        public IFormatProvider DisplayValueFormat { get => _displayValueFormat; set => SetProperty(ref _displayValueFormat, value); }

        /// <inheritdoc/>
        public bool ReadOnly { get => _readOnly; set => SetProperty(ref _readOnly, value); }

        /// <inheritdoc/>
        public ICommand TextEnteredCommand { get => _textEnteredCommand; set => SetProperty(ref _textEnteredCommand, value); }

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
        public void RaiseFocusEvent()
        {
            // Does nothing when no handler is attached. Otherwise the handlers run at once on the
            // calling thread and receive this instance and EventArgs.Empty.
            Focus?.Invoke(this, EventArgs.Empty);
        }
    }
}
