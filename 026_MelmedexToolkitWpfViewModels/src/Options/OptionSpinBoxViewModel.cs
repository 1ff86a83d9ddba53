using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using System;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.ViewModels.Options
{
    /// <summary>
    /// Spin box option view model: a numeric text box whose value steps up and down by Increment
    /// (ScrollIncrement for the mouse wheel).
    /// </summary>
    public class OptionSpinBoxViewModel : OptionBaseViewModel, IOptionSpinBoxViewModel
    {
        /// <summary>
        /// Value is stored as given; Minimum and Maximum are not enforced here.
        /// </summary>
        private double _value;
        private double _minimum = double.MinValue;
        private double _maximum = double.MaxValue;
        /// <summary>
        /// One step a click or a wheel notch.
        /// </summary>
        private double _increment = 1.0;
        private double _scrollIncrement = 1.0;
        private string _outOfRangeMinimumMessage;
        private string _outOfRangeMaximumMessage;
        private OptionDisplayValueConverter _displayValueConverter;
        private IFormatProvider _displayValueFormat;
        private bool _readOnly;
        private ICommand _textEnteredCommand;
        private bool _autoFocus;
        private string _watermark;
        private bool _watermarkVisible;
        private OptionTextBoxTreatment _textBoxTreatment;

        /// <inheritdoc/>
        public event EventHandler Focus;

        /// <inheritdoc/>
        public double Value { get => _value; set => SetProperty(ref _value, value); }

        /// <inheritdoc/>
        public double Minimum { get => _minimum; set => SetProperty(ref _minimum, value); }

        /// <inheritdoc/>
        public double Maximum { get => _maximum; set => SetProperty(ref _maximum, value); }

        /// <inheritdoc/>
        public double Increment { get => _increment; set => SetProperty(ref _increment, value); }

        /// <inheritdoc/>
        public double ScrollIncrement { get => _scrollIncrement; set => SetProperty(ref _scrollIncrement, value); }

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
        public bool AutoFocus { get => _autoFocus; set => SetProperty(ref _autoFocus, value); }

        /// <inheritdoc/>
        public bool WatermarkVisible { get => _watermarkVisible; set => SetProperty(ref _watermarkVisible, value); }

        /// <inheritdoc/>
        public string Watermark { get => _watermark; set => SetProperty(ref _watermark, value); }

        /// <inheritdoc/>
        public OptionTextBoxTreatment TextBoxTreatment { get => _textBoxTreatment; set => SetProperty(ref _textBoxTreatment, value); }

        /// <inheritdoc/>
        public void RaiseFocusEvent()
        {
            Focus?.Invoke(this, EventArgs.Empty);
        }
    }
}
