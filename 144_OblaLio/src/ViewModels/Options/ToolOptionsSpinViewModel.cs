using System;
using System.Globalization;
using System.Linq;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

    /// <summary>
    /// Provides a data context for spin input option items
    /// </summary>
    internal class ToolOptionsSpinViewModel : ToolOptionsBaseViewModel,
        IToolOptionsSpinViewModel, ISpinInputOptionWithDefault
    {
        #region IToolOptionsSpinViewModel Members

        /// <summary>
        /// This is the width of the text box. Set this in the <see cref="CT_SpinBox"/> XSD for XML defined
        /// options. Set this in the constructor for code defined options.
        /// </summary>
        public int Width
        {
            get
            {
                return _Width;
            }
            set
            {
                if (_Width != value)
                {
                    _Width = value;
                    Notify("Width");
                }
            }
        }
        private int _Width;

        /// <summary>
        /// The current value of the spin input, in the document's native units of distance.
        /// </summary>
        public virtual double Value
        {
            get { return _Value; }
            set
            {
                if (_Value != value)
                {
                    _Value = value;
                    // Text is reformatted before "Value" is raised, so a listener reading Text
                    // from the Value notification sees the new number.
                    SetText(value);
                    Notify("Value");
                    ValueChanged?.Invoke(this, new EventArgs());
                }
            }
        }
        private double _Value;

        /// <summary>
        /// An informative text display to the left of the spin input 
        /// </summary>
        public IToolOptionsLabelViewModel Label
        {
            get
            {
                return _Label;
            }
            private set
            {
                if (_Label != value)
                {
                    _Label = value;
                    Notify("Label");
                }
            }
        }
        private IToolOptionsLabelViewModel _Label;

        
        /// <summary>
        /// Holds the exception from a user-initiated entry until the Text setter rethrows it.
        /// Entries replayed through the journal leave it null.
        /// </summary>
        private Exception TextError;
        /// <summary>
        /// The current text of the spin input
        /// </summary>
        public virtual string Text
        {
            get { return _Text; }
            set
            {
                // Null or empty text is never parsed. Raising "Text" makes the view read the
                // stored text again, so the previous display comes back.
                if (!string.IsNullOrEmpty(value))
                {
                    if (_Text != value)
                    { 
                        try
                        {
                            // Marks the entry as user-initiated within this scope, so TextEntered
                            // keeps its error instead of dropping it.
                            using (new SetFlag(userInitiated))
                            {
                                TextError = null;
                                // During Validate the text is applied directly. Otherwise it goes
                                // through the journal action, whose Execute handler applies it, so
                                // the entry is recorded.
                                if (validating.Value)
                                    TextEntered(value);
                                else
                                    enterTextAction.OnExecute(value);
                                // The field is cleared before rethrowing so a later entry never
                                // sees a stale error.
                                if (TextError != null) //Only the UI wants to see the output error
                                {
                                    Exception error = TextError;
                                    TextError = null;
                                    throw error;
                                }
                            }
                        }
                        finally 
                        {
                            // Runs even when the entry threw, so listeners can refresh validity
                            // after a rejected value. It is skipped while Validate is running.
                            if (!validating.Value)
                                NotifyValidationChange();
                        }
                    }
                }
                else
                {
                    if (!validating.Value)
                        Notify("Text");
                }
            }
        }

        /// <summary>
        /// Raises "Text" only when the formatted string differs, so repeated equal values stay
        /// quiet. Uses the current culture's separators.
        /// </summary>
        protected void SetText(double value)
        { 
            string formattedText = value.ToString("F", GetFormat(DecimalPlaces));
            if (_Text != formattedText)
            {
                _Text = formattedText;
                Notify("Text");
            }
        }

        static NumberFormatInfo GetFormat(int decimals)
        {
            // The current culture's NumberFormatInfo can be read-only. The clone is writable and
            // leaves the culture untouched.
            var format = (NumberFormatInfo)System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone();
            format.NumberDecimalDigits = decimals;
            return format;
        }
        private string _Text;

        /// <summary>
        /// Parses typed text with the current culture and applies it as a user edit. A bad number
        /// or an out-of-range value throws FormatException and leaves Value unchanged. Empty text
        /// only refreshes the bindings.
        /// </summary>
        protected void SetValue(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                Notify("Text");
                Notify("IsDefault");
                return;
            }
            
            double val;
            if (!double.TryParse(text, out val))
                throw new FormatException("Value must be an number");
        
            // Rounding happens before the equality and range checks. With DecimalPlaces 2, "1.234"
            // becomes 1.23. Math.Round rounds halves to even, so with 0 places "2.5" becomes 2.
            val = Math.Round(val, DecimalPlaces);
            
            // Re-entering the current value returns here, so IsUserModified and ValueChanged stay
            // untouched.
            if (_Value == val)
                return;
            
            // Limits are tested with Geometry.Accuracy.CompareDoubles, so a value it reports equal
            // to a limit is accepted.
            if (MaximumValue.HasValue)
                if (Geometry.Accuracy.CompareDoubles(val, MaximumValue.Value) > 0)
                    throw new FormatException(string.Format(Properties.Resources.InvalidValueLargerThanMaximum, ToolOptionsHelper.FormatValue(OptionValueType.Length, Numeric.Length.FormatOptions.DefaultAllowNegative, MaximumValue.Value)));
            
            if (MinimumValue.HasValue)
                if (Geometry.Accuracy.CompareDoubles(val, MinimumValue.Value) < 0)
                    throw new FormatException(string.Format(Properties.Resources.InvalidValueSmallerThanMinimum, ToolOptionsHelper.FormatValue(OptionValueType.Length, Numeric.Length.FormatOptions.DefaultAllowNegative, MinimumValue.Value)));
            
            // This is the only place IsUserModified becomes true. SetValue(double) and ClearValue
            // reset it.
            IsUserModified = true;
            _Value = val;
            Notify("Value");
            ValueChanged?.Invoke(this, new EventArgs());
            Notify("IsDefault");
        }

        /// <summary>
        /// Returns the value of the spin input, in the document's native units of distance.
        /// </summary>
        public double GetValue()
        {
            return Value;
        }

        /// <summary>
        /// Returns the value of the spin input rounded down with no decimal places.
        /// </summary>
        public int GetIntegerValue()
        {
            // Math.Round rounds halves to even, so 2.5 gives 2 and 3.5 gives 4.
            return (int)Math.Round(GetValue());
        }

        /// <summary>
        /// Sets the value of the spin input, overriding any default value.
        /// This option may not exist in some scenarios, such as variables that
        /// have no current active value.
        /// Should not be called if <see cref="IsVisible"/> is false.
        /// </summary>
        public void SetValue(double value)
        {
            // Programmatic set. No rounding, no range check and no ValueChanged event, and the
            // user-modified mark is cleared.
            _Value = value;
            Notify("Value");
            SetText(value);
            IsUserModified = false;
        }

        /// <summary>
        /// Set focus in the input - this commonly means it is selected so that
        /// the user can begin typing a new value to overwrite the existing one.
        /// </summary>
        public void Focus()
        { }

        /// <summary>
        /// Set by ClearValue. Only a successful typed entry in TextEntered sets it back to false.
        /// </summary>
        public virtual bool IsCleared { get; private set; }

        /// <summary>
        /// Resets the value of the spin input to No Value, clearing the value.
        /// </summary>
        public void ClearValue()
        {
            // Writes the fields directly, so ValueChanged is not raised. Clearing DefaultValue
            // through its setter raises "DefaultValue" and "IsDefault".
            _Text = string.Empty;
            _Value = 0;
            this.DefaultValue = null;
            IsCleared = true;
            Notify("Value");
            Notify("Text");
            IsUserModified = false;
        }

        #endregion

        private readonly IHasIsActive hasIsActive;
        private readonly JournalExecutableAction enterTextAction;

        /// <summary>
        /// Constructor for task-specific inputs defined in XML.
        /// </summary>
        protected ToolOptionsSpinViewModel(CT_SpinBox xsd)
            : base(xsd.command)
        { }

        /// <summary>
        /// Constructor for an integer spin input made by a tool: its label, the journal action that
        /// replays entered text, its owner, and its range (null: no bound).
        /// </summary>
        public ToolOptionsSpinViewModel(string label, string journalActionName, IHasIsActive hasIsActive, int? minVal, int? maxVal)
        {
            this.hasIsActive = hasIsActive;
            Label = new ToolOptionsLabelViewModel(label);
            MinimumValue = minVal;
            MaximumValue = maxVal;
            enterTextAction = new JournalExecutableAction(journalActionName);
            enterTextAction.Execute += EnterTextAction_Execute;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing && enterTextAction != null)
            {
                enterTextAction.Execute -= EnterTextAction_Execute;
            }
        }

        void EnterTextAction_Execute(object sender, JournalActionEventArgs e)
        {
            // Journal entries for an inactive owner are ignored.
            if (!hasIsActive.IsActive)
                return;
            
            // Only an entry with exactly one parameter, the text, is applied. Other counts are
            // ignored.
            if (e.Parameters.Length == 1)
            {
                string text = e.Parameters[0];
                TextEntered(text);
            }
        }

        /// <summary>
        /// Applies the text and then reformats it from the stored value. For example, "1.234" with
        /// DecimalPlaces 2 stores 1.23 and displays that. Errors are kept only for user-initiated
        /// entries.
        /// </summary>
        private void TextEntered(string text)
        {
            try
            {
                SetValue(text);
                SetText(Value);
                IsCleared = false;
            }
            catch (Exception ex)
            {
                if (userInitiated.Value)
                    TextError = ex;
            }
        }
        
        private Flag validating = false;
        private Flag userInitiated = false;

        /// <summary>
        /// This is fired when the value is changed.
        /// </summary>
        public event EventHandler ValueChanged;

        /// <summary>
        /// This is fired when the validity of the input is changed.
        /// </summary>
        public event EventHandler ValidationChange;

        public event EventHandler<ValidationEventArgs> ValidateText;
        
        /// <summary>
        /// Called before a command is executed to validate the inputs, setting
        /// the <see cref="CommandControlBaseViewModel.HasConflicts"/> and
        /// <see cref="CommandControlBaseViewModel.ConflictHint"/> fields.
        /// </summary>
        /// <returns>True if the text is valid and can be used to set the 
        /// spin input's value. If the text cannot be parsed, this returns 
        /// false and the hint text makes it clear what the acceptable 
        /// inputs will be. The
        /// <see cref="CommandControlBaseViewModel.HasConflicts"/> must 
        /// be false if relying on the hint text from the command.</returns>
        public bool Validate()
        {
            // The validating flag makes the Text setter bypass the journal and skip
            // ValidationChange while handlers run.
            using (new SetFlag(validating, true))
            {
                if(ValidateText != null)
                {
                    // All subscribers share one argument object, so the result is IsValid as the
                    // last handler left it. With no handler the input counts as valid.
                    var ctx = new ValidationEventArgs();
                    ValidateText(this, ctx);
                    return ctx.IsValid;
                }

                return true;
            }
        }

        private void NotifyValidationChange()
        {
            ValidationChange?.Invoke(this, new EventArgs());
        }

        /// <summary>
        /// The step by which the value changes when the spin input is incremented or decremented
        /// </summary>
        public double Increment
        {
            get { return _Increment; }
            set
            {
                if (_Increment != value)
                {
                    _Increment = value;
                    Notify("Increment");
                }
            }
        }
        private double _Increment = 1.0;

        /// <summary>
        /// An optional minimum value for the input
        /// </summary>
        public double? MinimumValue
        {
            get { return _MinimumValue; }
            set
            {
                // Nullable Equals treats two nulls as equal, so clearing an already empty limit
                // does nothing. A new limit revalidates but does not clamp the current value.
                if (!_MinimumValue.Equals(value))
                {
                    _MinimumValue = value;
                    Notify("MinimumValue");
                    this.Validate(); 
                    NotifyValidationChange();
                }
            }
        }
        private double? _MinimumValue;

        /// <summary>
        /// An optional maximum value for the input
        /// </summary>
        public double? MaximumValue
        {
            get { return _MaximumValue; }
            set
            {
                if (!_MaximumValue.Equals(value))
                {
                    _MaximumValue = value;
                    Notify("MaximumValue");
                    this.Validate();
                    NotifyValidationChange();
                }
            }
        }
        private double? _MaximumValue;

        /// <summary>
        /// An number of decimal places allowed in the input
        /// </summary>
        public int DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set
            {
                if (_DecimalPlaces != value)
                {
                    _DecimalPlaces = value;
                    Notify("DecimalPlaces");
                }
            }
        }
        private int _DecimalPlaces;

        /// <summary>
        /// Indicates whether there is conflict with the value represented in this option and
        /// settings elsewhere in the application.
        /// </summary>
        public bool HasConflicts
        {
            get
            {
                return _HasConflicts;
            }
            set
            {
                if (_HasConflicts != value)
                {
                    _HasConflicts = value;
                    Notify("HasConflicts");
                }
            }
        }

        private bool _HasConflicts = false;

        /// <summary>
        /// A string that contains a visual indicator for there being a conflict in the settings - used
        /// when <see cref="HasConflicts"/> is true. This is the hint that is shown in the UI, such as
        /// "(does not agree with settings)". This string is shown as an hint without additional 
        /// formatting.
        /// </summary>
        public string ConflictHint
        {
            get
            {
                return _ConflictHint;
            }
            set
            {
                if (_ConflictHint != value)
                {
                    _ConflictHint = value;
                    Notify("ConflictHint");
                }
            }
        }
        private string _ConflictHint;

        /// <summary>
        /// A default value to use when the spin input is empty
        /// </summary>
        public double? DefaultValue
        {
            get { return _DefaultValue; }
            set
            {
                // Assigning a non-null default overwrites the current value through
                // SetValue(double), discarding a typed value and the user-modified mark. Assigning
                // null leaves the value as it is.
                if (_DefaultValue != value)
                {
                    _DefaultValue = value;
                    if (_DefaultValue != null)
                    {
                        SetValue(_DefaultValue.Value);
                    }
                    Notify("DefaultValue");
                    Notify("IsDefault");
                }
            }
        }
        private double? _DefaultValue;

        /// <summary>
        /// For example, with a default of 5.0 this is true while the value is 5.0 and false after
        /// the user types 6. Without a default it is false unless a watermarked input is cleared.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // Cleared (and watermarks never set IsCleared = false)
                if (_ShowDefaultWatermark && this.IsCleared)
                    return true;
                // No default is hardcoded
                if (!_DefaultValue.HasValue)
                    return false;
                // Value is still the same as the default
                return _DefaultValue.HasValue && Geometry.Accuracy.CompareDoubles(_DefaultValue.Value, _Value) == 0;
            }
        }

        bool _ShowDefaultWatermark;

        public bool ShowDefaultWatermark
        {
            get
            {
                return _ShowDefaultWatermark;
            }
            set
            {
                if (_ShowDefaultWatermark != value)
                {
                    _ShowDefaultWatermark = value;
                    Notify("ShowDefaultWatermark");
                    Notify("IsDefault");
                }
            }
        }

        bool _IsUserModified;

        /// <summary>
        /// Indicates whether the user has explicitly modified the value of
        /// this spin input, specifically by typing a new value or clicking
        /// the increment or decrement arrow.
        /// </summary>
        public bool IsUserModified
        {
            get
            {
                return _IsUserModified;
            }
            set
            {
                if (_IsUserModified != value)
                {
                    _IsUserModified = value;
                    Notify("IsUserModified");
                }
            }
        }

        string _WatermarkDisplayText;

        /// <summary>
        /// Specified the formatted text to show in the textbox when the watermark is active.  If left empty, the current DefaultValue is shown.
        /// </summary>
        public string WatermarkDisplayText
        {
            get
            {
                return _WatermarkDisplayText;
            }
            set
            {
                if (_WatermarkDisplayText != value)
                {
                    _WatermarkDisplayText = value;
                    Notify("WatermarkDisplayText");
                }
            }
        }

        bool _ReadOnly;

        /// <summary>
        /// Indicates that the spin input is left editable while in read only mode.
        /// </summary>
        /// <remarks>
        /// This property is not enforced in any other way than notifying the UI 
        /// to change its presentation.
        /// </remarks>
        public bool ReadOnly
        {
            get
            {
                return _ReadOnly;
            }
            set
            {
                if (_ReadOnly != value)
                {
                    _ReadOnly = value;
                    Notify("ReadOnly");
                }
            }
        }

        #region  IToolOptionsValidatingInputViewModel Members

        /// <summary>
        /// Raised everytime the user hovers over or clicks out of the <see cref="IToolOptionsValidatingInputViewModel"/>
        /// input element.
        /// </summary>
        /// <remarks>
        /// When a define-by is assigned to a variable by hovering or focusing over the element a value of
        /// <see cref="PreviewAction.Start"/> is set. 
        /// When a define-by is removed from a variable by hovering or focusing away from the element the value of
        /// <see cref="PreviewAction.Stop"/> is set.
        /// </remarks>
        public event ValidatingInputPreviewEvent OnPreview;

        /// <summary>
        /// An event that is raised when the user hovers over or into the <see cref="IToolOptionsValidatingInputViewModel"/>
        /// input element.
        /// </summary>
        public event EventHandler EnterPreview;

        /// <summary>
        /// An event that is raised when the input loses focus.
        /// </summary>
        public event EventHandler LeavePreview;

        /// <summary>
        /// Gets or sets a value indicating whether the <see cref="IToolOptionsValidatingInputViewModel"/> input is being previewed.
        /// </summary>
        /// <remarks>
        /// <para>Setting this flag to true will notify subscribing clients and update the define-by value of
        /// variable previews.</para>
        /// </remarks>
        /// <container cref="RalvoLio.ViewModels.Options.IToolOptionsValidatingInputViewModel" />
        public bool Previewing
        {
            get
            {
                return _Previewing;
            }

            set
            {
                if (_Previewing != value)
                {
                    _Previewing = value;
                    Notify("Previewing");
                    // OnPreview is raised before EnterPreview or LeavePreview, and only when the
                    // flag actually changes.
                    if (OnPreview != null)
                        OnPreview(this, value ? PreviewAction.Start : PreviewAction.Stop);
                    if (value && EnterPreview != null) 
                        EnterPreview(this, new EventArgs());
                    if (!value && LeavePreview != null) 
                        LeavePreview(this, new EventArgs());
                }
            }
        }

        private bool _Previewing;

        #endregion
    }
}
