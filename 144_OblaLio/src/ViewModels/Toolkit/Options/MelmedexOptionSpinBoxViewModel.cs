/*
 * Presents a single numeric option as a row holding a label and a spin box, and keeps the spin box
 * value in step with a journal action and with listeners. A user change to the spin box is written
 * to the journal and raises ValueChanged. Replaying the journal action parses its single parameter
 * through FromDisplayString and sets the value back. Two flags break the loops: _settingValue
 * marks programmatic sets through SetValue, which are neither journaled nor announced, and
 * _writingJournal marks the span in which this object writes its own journal entry, so the journal
 * action ignores that entry.
 */
using System;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Base;
using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using Melmedex.Toolkit.Wpf.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.ViewModels.Options;
using Canvas = System.Windows.Controls.Canvas;
using CultureInfo = System.Globalization.CultureInfo;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.ViewModels.Toolkit.Options
{
    internal class MelmedexOptionSpinBoxViewModel : OptionRowContainerViewModel, ISpinInputOption, IOverlayHelpId, ISpinInputOptionWithDefault
    {
        private readonly IOptionSpinBoxViewModel _textBox;
        private readonly IOptionLabelViewModel _label;

        /// <summary>
        /// Raised for the duration of SetValue, so TextBoxPropertyChanged skips journaling and
        /// ValueChanged.
        /// </summary>
        private readonly Flag _settingValue;

        /// <summary>
        /// Raised while DoJournalIn runs, so JournalAction_Execute does not set the value again
        /// from the entry being written.
        /// </summary>
        private readonly Flag _writingJournal;

        private readonly JournalExecutableAction _journalAction;
        private readonly IHasIsActive _hasIsActive;

        /// <summary>
        /// A label and a spin box in a row, as the other single-value options are built.
        /// </summary>
        public MelmedexOptionSpinBoxViewModel(string journalActionName, IHasIsActive hasIsActive, string label)
        {
            _hasIsActive = hasIsActive;
            _settingValue = new Flag();
            _writingJournal = new Flag();
            _journalAction = new JournalExecutableAction(journalActionName);
            _journalAction.Execute += JournalAction_Execute;
            _label = new OptionLabelViewModel { Text = label };
            _textBox = new OptionSpinBoxViewModel();
            _textBox.PropertyChanged += TextBoxPropertyChanged;
            Options = new System.Collections.ObjectModel.ObservableCollection<IOptionBaseViewModel> { _label, _textBox };
        }

        protected IOptionSpinBoxViewModel SpinBox => _textBox;

        /// <summary>
        /// Replays a journal entry only when the owner reports IsActive and the entry has exactly
        /// one parameter; entries with any other count are ignored. The value set here is not
        /// wrapped in _settingValue.
        /// </summary>
        private void JournalAction_Execute(object sender, JournalActionEventArgs e)
        {
            if (!_hasIsActive.IsActive)
                return;

            if (_writingJournal.Value)
                return;

            if (e.Parameters.Length == 1)
                Value = FromDisplayString(e.Parameters[0], CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// When IsDefault holds, the watermark text is written instead of the number; otherwise G0
        /// formats with the default general precision.
        /// </summary>
        protected virtual string ToDisplayString(double value, IFormatProvider format)
        {
            return IsDefault
                ? WatermarkDisplayText
                : value.ToString("G0");
        }

        /// <summary>
        /// Runs the PreValidate handlers, which may replace the text through NewValue, and then
        /// parses it. Unparsable text returns the current Value unchanged rather than throwing,
        /// while a number outside MinimumValue or MaximumValue throws FormatException.
        /// ValidationChange fires in the finally block, so it is raised on every path, including
        /// the early return and the throws. The result is rounded with Math.Round, which rounds
        /// halves to even: 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        protected virtual double FromDisplayString(string value, IFormatProvider format)
        {
            double number;

            try
            {
                string result = value;
                PreValidationEventArgs e = new PreValidationEventArgs(result);
                if (PreValidate != null)
                {
                    PreValidate.Invoke(this, e);
                    result = e.NewValue;
                }
                if (!double.TryParse(result, out number))
                    return Value;

                double? max = MaximumValue;
                if (max != null && Accuracy.CompareDoubles(number, max.Value) > 0)
                    throw new FormatException(string.Format(Properties.Resources.InvalidValueLargerThanMaximum, max.Value.ToString("G0")));

                double? min = MinimumValue;
                if (min != null && Accuracy.CompareDoubles(number, min.Value) < 0)
                    throw new FormatException(string.Format(Properties.Resources.InvalidValueSmallerThanMinimum, min.Value.ToString("G0")));
            }
            finally
            {
                ValidationChange?.Invoke(this, new EventArgs());
            }
            
            return Math.Round(number);
        }

        public string CommandName => null;

        /// <summary>
        /// Forwards preview changes of the spin box as EnterPreview or LeavePreview. A Value change
        /// not made through SetValue is journaled first and then announced through ValueChanged.
        /// </summary>
        private void TextBoxPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(IBaseViewModel.Previewing))
            {
                if (_textBox.Previewing)
                    EnterPreview?.Invoke(this, new EventArgs());
                else
                    LeavePreview?.Invoke(this, new EventArgs());
            }

            if (e.PropertyName == nameof(Value) && !_settingValue.Value)
            {
                using (new SetFlag(_writingJournal, true))
                    _journalAction.DoJournalIn(ToDisplayString(Value, CultureInfo.CurrentCulture));

                ValueChanged?.Invoke(this, new EventArgs());
            }
        }

        public int? DecimalPlaces { get; set; }

        private string _hint;
        public string Hint
        {
            get { return _hint; }
            set
            {
                // The tooltip is rebuilt only when the hint text changes, and a null or empty hint
                // removes it.
                if (_hint != value)
                {
                    _hint = value;
                    if(!string.IsNullOrEmpty(_hint))
                    {
                        ToolTip = new MelmedexOptionToolTipViewModel { Text = _hint };
                    }
                    else
                    {
                        ToolTip = null;
                    }
                }
            }
        }

        public LengthFormatOptions LengthFormatOptions { get; set; }
        public double? MaximumValue
        {
            get => _textBox.Maximum;
            // A null bound is passed to the spin box as double.MaxValue, leaving the top of the
            // range open.
            set => _textBox.Maximum = value ?? double.MaxValue;
        }

        public double? MinimumValue
        {
            get => _textBox.Minimum;
            // A null bound is passed to the spin box as double.MinValue, leaving the bottom of the
            // range open.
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

        #region Diagnostics and incubator UI

        public double? DefaultValue { get; set; }

        /// <summary>
        /// True only when the watermark is enabled, a default exists, and Accuracy.EqualLengths
        /// finds the default equal to the current value.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                if (!ShowDefaultWatermark)
                    return false;

                if (!DefaultValue.HasValue)
                    return false;

                return Accuracy.EqualLengths(DefaultValue.Value, Value);
            }
        }

        public string WatermarkDisplayText { get; set; }

        public bool ShowDefaultWatermark { get; set; }

        public bool HasConflicts { get; set; }

        public bool IsUserModified { get; set; }

        public string ConflictHint { get; set; }

        #endregion

        public event EventHandler EnterPreview;

        public event EventHandler LeavePreview;

        public event EventHandler<PreValidationEventArgs> PreValidate;

        public event EventHandler ValueChanged;

        public event EventHandler ValidationChange;

        public void ClearValue()
        {
            // Goes through SetValue, so clearing to zero is neither journaled nor reported by
            // ValueChanged.
            SetValue(0);
        }

        public void Dispose()
        {
        }

        public void Focus()
        {
        }

        public void SetValue(double value)
        {
            using (new SetFlag(_settingValue))
                Value = value;
        }

        public bool Validate()
        {
            return true;
        }

        public string OverlayHelpId { get; set; }

        public double GetValue()
        {
            return Value;
        }

        public int GetIntegerValue()
        {
            // Math.Round rounds halves to even before the cast, so 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(Value);
        }
    }
}
