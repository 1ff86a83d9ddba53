/*
 * A numeric option row made of a label column, a numeric text box and an optional drop-down
 * slider, wired into the journal. The text box holds the value. When it changes outside SetValue,
 * the text in _last is journaled and ValueChanged is raised. Journal playback parses that text
 * back through FromDisplayString. The slider works by offset: the value is the slider reading
 * captured at drag start plus the current reading, clamped to the slider's range. Parsing checks
 * the limits, may be rewritten by PreValidate, and always raises ValidationChange. A default value
 * can be shown as a watermark, and ClearValue blanks the display until the next change.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using OblaLio.UserInterface;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.ViewModels.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;

namespace OblaLio.ViewModels.Toolkit.Options
{
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

    internal class MelmedexOptionNumericTextBoxViewModel : Melmedex.Toolkit.Wpf.ViewModels.Options.OptionRowContainerViewModel, INumericInputOption, INumericInputOptionWithDefault
    {
        private readonly IOptionBaseViewModel _column;
        private readonly IOptionNumericTextBoxViewModel _textBox;
        private readonly MelmedexOptionDropdownSliderViewModel _slider;
        private readonly OptionValueType _valueType;
        /// <summary>
        /// Raised while SetValue writes, so the text box handler can tell program writes from user
        /// edits.
        /// </summary>
        private readonly Flag _settingValue;
        /// <summary>
        /// Raised while this row writes its own journal entry, so JournalAction_Execute ignores it.
        /// </summary>
        private readonly Flag _writingJournal;
        /// <summary>
        /// Set by ClearValue, it makes ToDisplayString return null. It is reset on the next value
        /// change.
        /// </summary>
        private bool _isCleared;
        private readonly JournalExecutableAction _journalAction;
        private IHasIsActive _hasIsActive;

        /// <summary>INumericInputOption.Owner: the owner whose IsActive says whether the input takes part.</summary>
        public IHasIsActive Owner { get { return _hasIsActive; } set { _hasIsActive = value; } }
        /// <summary>
        /// The last text parsed or produced by the slider. It is what goes into the journal.
        /// </summary>
        private string _last;
        /// <summary>
        /// The slider reading captured when a drag begins. It is null between drags.
        /// </summary>
        private double? _initialSliderValue;
        private string _hint;
        private double? _defaultValue;

        /// <summary>
        /// A label (CreateLabelColumn) and a numeric text box, with a drop-down slider after them
        /// when showSlider is set; with updateOnSlide the value follows the slider while it is
        /// dragged, otherwise only when the drag ends. The slider journals under the row's action
        /// name with "Slider" appended.
        /// </summary>
        public MelmedexOptionNumericTextBoxViewModel(string journalActionName, IHasIsActive hasIsActive, string label, OptionValueType valueType, bool showSlider, bool updateOnSlide)
        {
            _hasIsActive = hasIsActive;
            _valueType = valueType;
            _settingValue = new Flag();
            _writingJournal = new Flag();
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
            // CreateLabelColumn is virtual and is called from this constructor, before any derived
            // constructor body has run.
            _column = CreateLabelColumn(label);
            _textBox = new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionNumericTextBoxViewModel();
            _textBox.PropertyChanged += TextBoxPropertyChanged;
            var options = new System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel> { _column, _textBox };
            if (showSlider)
            {
                // The slider journals under its own name so its entries stay apart from the row's.
                _slider = new MelmedexOptionDropdownSliderViewModel(journalActionName + "Slider", hasIsActive);
                _slider.ValueBeforeChange += SliderValueBeforeChange;
                if (updateOnSlide)
                    _slider.ValueChanging += SliderValueChanging;
                _slider.ValueChanged += SliderValueChanged;
                options.Add(_slider);
            }
            Options = options;
        }

        protected IOptionNumericTextBoxViewModel TextBox => _textBox;

        public event EventHandler EnterPreview;

        public event EventHandler LeavePreview;

        public event EventHandler<PreValidationEventArgs> PreValidate;

        public event EventHandler ValueChanged;

        public event EventHandler ValidationChange;

        /// <summary>
        /// This needs _initialSliderValue, which ValueBeforeChange supplies. For example, a reading
        /// of 4 at drag start and 6 now gives 10, which is clamped to the slider's Minimum to
        /// Maximum.
        /// </summary>
        private void UpdateSliderValue()
        {
            while (true)
            {
                double value = _initialSliderValue.Value + _slider.Value;
                if (value < _slider.Minimum)
                {
                    value = _slider.Minimum;
                }

                else if (value > _slider.Maximum)
                {
                    value = _slider.Maximum;
                }
                // _last is set before Value so the text box handler journals this formatted text.
                _last = ToolOptionsHelper.FormatValue(ValueType, Convert(LengthFormatOptions, DecimalPlaces), value, DecimalPlaces);
                Value = value;
                break;
            }
        }

        private void SliderValueBeforeChange(object sender, EventArgs e)
        {
            if (!_initialSliderValue.HasValue)
            {
                // Only the first notice of a drag captures the starting reading.
                _initialSliderValue = _slider.Value;
            }
        }

        private void SliderValueChanging(object sender, EventArgs e)
        {
            UpdateSliderValue();
        }

        private void SliderValueChanged(object sender, EventArgs e)
        {
            UpdateSliderValue();
            // Cleared after the final update so the next drag captures afresh.
            _initialSliderValue = null;
        }

        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            while (true)
            {
                // Playback is ignored while the owner is inactive or while this row is writing its
                // own entry. Only a single text parameter is applied.
                if (!_hasIsActive.IsActive)
                {
                    return;
                }
                if (_writingJournal)
                {
                    return;
                }
                if (e.Parameters.Length == 1)
                {
                    string text = (string)e.Parameters[0];
                    Value = FromDisplayString(text, CultureInfo.CurrentCulture);
                }
                break;
            }
        }
      

        protected virtual IOptionBaseViewModel CreateLabelColumn(string label)
        {
            return new Melmedex.Toolkit.Wpf.ViewModels.Options.OptionLabelViewModel
            {
                Text = label
            };
        }

        private Numeric.Length.FormatOptions Convert(LengthFormatOptions value, int? decimals)
        {
            while (true)
            {
                // None maps to the default options. Otherwise the three flags and the decimal
                // count are passed on.
                if (value == LengthFormatOptions.None)
                {
                    return Numeric.Length.FormatOptions.Default;
                }
                bool showUnits = value.HasFlag(LengthFormatOptions.ShowUnits);
                bool showLength = value.HasFlag(LengthFormatOptions.ShowLength);
                bool insertSpace = value.HasFlag(LengthFormatOptions.InsertSpace);
                return new Numeric.Length.FormatOptions(showUnits, showLength, insertSpace, decimals);
            }
        }

        protected virtual string ToDisplayString(double value, IFormatProvider format)
        {
            // The watermark takes precedence over the cleared state, which in turn takes
            // precedence over the formatted number.
            if (IsDefault)
            {
                return WatermarkDisplayText;
            }
            if (_isCleared)
            {
                return null;
            }
            return ToolOptionsHelper.FormatValue(ValueType, Convert(LengthFormatOptions, DecimalPlaces), value, DecimalPlaces);
        }

        protected virtual double FromDisplayString(string value, IFormatProvider format)
        {
            // The raw text is kept in _last before PreValidate may rewrite it. Unparseable text
            // returns the current Value unchanged. A value beyond MaximumValue or MinimumValue
            // throws FormatException with the formatted limit. The finally block raises
            // ValidationChange on every path, including the throw.
            _last = value;
            double result;
            try
            {
                string text = value;
                PreValidationEventArgs preValidationEventArgs = new PreValidationEventArgs(text);
                if (PreValidate != null)
                {
                    PreValidate(this, preValidationEventArgs);
                    text = preValidationEventArgs.NewValue;
                }
                if (!ToolOptionsHelper.TryGetValue(ValueType, text, out double value2))
                {
                    return Value;
                }
                if (MaximumValue.HasValue && Accuracy.CompareDoubles(value2, MaximumValue.Value) > 0)
                {
                    throw new FormatException(string.Format(Properties.Resources.InvalidValueLargerThanMaximum, ToolOptionsHelper.FormatValue(ValueType, Convert(LengthFormatOptions, DecimalPlaces), MaximumValue.Value, DecimalPlaces)));
                }
                if (MinimumValue.HasValue && Accuracy.CompareDoubles(value2, MinimumValue.Value) < 0)
                {
                    throw new FormatException(string.Format(Properties.Resources.InvalidValueSmallerThanMinimum, ToolOptionsHelper.FormatValue(ValueType, Convert(LengthFormatOptions, DecimalPlaces), MinimumValue.Value, DecimalPlaces)));
                }
                result = value2;
            }
            finally
            {
                ValidationChange?.Invoke(this, new EventArgs());
            }
            return result;
        }

        protected void RaiseValueChanged()
        {
            ValueChanged?.Invoke(this, new EventArgs());
        }

        private void TextBoxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            while (true)
            {
                // Text box preview state is passed on as EnterPreview or LeavePreview.
                if (e.PropertyName == "Previewing")
                {
                    if (_textBox.Previewing)
                    {
                        EnterPreview?.Invoke(this, new EventArgs());
                    }
                    if (!_textBox.Previewing)
                    {
                        LeavePreview?.Invoke(this, new EventArgs());
                    }
                }
                if (e.PropertyName == "Value")
                {
                    // A user or playback change is journaled with _last and reported through
                    // ValueChanged. A SetValue write skips both.
                    if (!_settingValue)
                    {
                        using (new SetFlag(_writingJournal, value: true))
                        {
                            _journalAction.DoJournalIn(_last);
                        }
                        RaiseValueChanged();
                    }
                    // The slider, IsUserModified and the cleared mark follow every value change,
                    // whatever its source.
                    _slider?.SetValue(_textBox.Value);
                    IsUserModified = !_settingValue;
                    _isCleared = false;
                }
                break;
            }
        }

        public string CommandName => null;

        public string OverlayHelpId
        {
            get => GuidedHelpKey; 
            set => GuidedHelpKey = value;
        }

        public int? DecimalPlaces { get; set; }

        public string Hint
        {
            get => _hint;
            set
            {
                while (true)
                {
                    // A non-empty hint becomes the tooltip. A null or empty hint removes it, and
                    // an unchanged hint does nothing.
                    if (_hint != value)
                    {
                        _hint = value;
                        if (!string.IsNullOrEmpty(_hint))
                        {
                            ToolTip = new MelmedexOptionToolTipViewModel
                            {
                                Text = _hint
                            };
                            break;
                        }
                        ToolTip = null;
                    }
                    break;
                }
            }
        }

        public LengthFormatOptions LengthFormatOptions { get; set; }

        public double? MaximumValue
        {
            get => _textBox.Maximum;
            // A null limit is stored as double.MaxValue, or double.MinValue for the minimum.
            set => _textBox.Maximum = value ?? double.MaxValue;
        }

        public double? MinimumValue
        {
            get => _textBox.Minimum;
            set => _textBox.Minimum = value ?? double.MinValue;
        }

        public bool ReadOnly
        {
            get => _textBox.ReadOnly;
            set => _textBox.ReadOnly = value;
        }

        public double Value
        {
            get => _textBox.Value;
            set => _textBox.Value = value;
        }

        public OptionValueType ValueType => _valueType;

        public double? DefaultValue
        {
            get => _defaultValue;
            set
            {
                while (true)
                {
                    double? defaultValue = _defaultValue;
                    double? num = value;
                    // The new default counts as different when either the number or whether one is
                    // present differs.
                    if (!(defaultValue.GetValueOrDefault() == num.GetValueOrDefault() & defaultValue.HasValue == num.HasValue))
                    {
                        _defaultValue = value;
                        // A new default is applied through SetValue, so it is not journaled. A
                        // null default leaves the current value alone.
                        if (_defaultValue.HasValue)
                        {
                            SetValue(_defaultValue.Value);
                        }
                    }
                    break;
                }
            }
        }

        public bool IsDefault
        {
            get
            {
                while (true)
                {
                    // The value counts as default only while the watermark is enabled and a
                    // default exists, compared with the length tolerance of Accuracy.EqualLengths.
                    if (ShowDefaultWatermark && DefaultValue.HasValue)
                    {
                        return Accuracy.EqualLengths(DefaultValue.Value, Value);
                    }
                    return false;
                }
            }
        }

        public string WatermarkDisplayText
        {
            get => TextBox.Watermark;
            set => TextBox.Watermark = value;
        }

        public bool ShowDefaultWatermark
        {
            get => TextBox.WatermarkVisible;
            set => TextBox.WatermarkVisible = value;
        }

        public bool HasConflicts { get; set; }

        public bool IsUserModified { get; set; }

        public string ConflictHint { get; set; }

        public void ClearValue()
        {
            // Zero is written silently, and the user-modified mark is dropped. DefaultValue is set
            // to null last, so its setter changes no value.
            SetValue(0.0);
            IsUserModified = false;
            _isCleared = true;
            DefaultValue = null;
        }

        public void Dispose()
        {
        }

        public void Focus()
        {
        }

        /// <summary>
        /// Dispose and Focus do nothing, and Validate always reports success.
        /// </summary>
        public bool Validate()
        {
            return true;
        }

        public void SetValue(double value)
        {
            // While the flag is raised, the text box handler neither journals nor raises
            // ValueChanged, and it sets IsUserModified to false.
            using (new SetFlag(_settingValue, value: true))
            {
                Value = value;
            }
        }
    }
}
