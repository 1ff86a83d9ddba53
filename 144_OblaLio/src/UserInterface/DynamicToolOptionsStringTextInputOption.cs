/*
 * Adapts text input controls to the tool option interfaces. The generic wrappers pass properties
 * and calls through to the wrapped item and re-raise its events with the wrapper as the sender.
 * TextInputWithDefault adds a default value to the numeric TextInput. It shows a grey watermark
 * while the input sits at its default, switches to bold once the value leaves the default or is
 * marked user-modified, and paints a yellow background when it has conflicts and is enabled.
 * UpdateTextStyle is the shared step that sets both the font and the background. It runs after
 * every set, clear, edit and enabled change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A string option backed by a StringTextInput. SetValue and ClearValue go straight to the
    /// item, while EnterText goes through the item's journaled text entry.
    /// </summary>
    class DynamicToolOptionsStringTextInputOption<T> : DynamicToolOptionsInputBaseOption<T>, ITextInputOption where T : StringTextInput
    {
        public DynamicToolOptionsStringTextInputOption(DynamicToolOptionsPanelGroupForm parent, T item)
            : base(parent, item)
        {
            // Re-raises the item's change with this option as the sender, so listeners see the
            // option and not the control.
            item.OnValueChanged += delegate(object sender, EventArgs args)
            {
                if (this.ValueChanged != null)
                {
                    this.ValueChanged(this, args);
                }
            };
        }

        public int Width
        {
            get { return item.Width; }
            set { item.Width = value; }
        }

        public int Height
        {
            get { return item.Height; }
            set { item.Height = value; }
        }

        public string Value
        {
            get
            {
                return item.Value;
            }
            set
            {
                item.SetValue(value);
            }
        }

        public event EventHandler ValueChanged;

        public void SetValue(string value)
        {
            item.SetValue(value);
        }

        public void EnterText(string value)
        {
            item.EnterText(value);
        }

        public void Delete()
        {
            item.Delete();
        }

        public void Focus()
        {
            item.Focus();
        }

        public void ClearValue()
        {
            this.item.ClearValue();
        }
    }


    /// <summary>
    /// A numeric option backed by a TextInput. It re-raises the item's value-changed and
    /// pre-validation events with this option as the sender.
    /// </summary>
    class DynamicToolOptionsTextInputOption<T> : DynamicToolOptionsInputBaseOption<T>, INumericInputOption, IOverlayHelpId where T : TextInput
    {

        public DynamicToolOptionsTextInputOption(DynamicToolOptionsPanelGroupForm parent, T item)
            : base(parent, item)
        {
            item.OnValueChanged += TextInputOption_ValueChanged;
            item.PreValidate += TextInputOption_PreValidate;
        }

        public double Value
        {
            get
            {
                return item.Value;
            }
            set
            {
                item.SetValue(value);
            }
        }

        public bool ReadOnly
        {
            get { return item.ReadOnly; }
            set { item.ReadOnly = value; }
        }

        public IHasIsActive Owner
        {
            get { return item.Owner; }
            set { item.Owner = value; }
        }

        public double? MinimumValue
        {
            get
            {
                return item.MinimumValue;
            }
            set
            {
                item.MinimumValue = value;
            }
        }

        public double? MaximumValue
        {
            get
            {
                return item.MaximumValue;
            }
            set
            {
                item.MaximumValue = value;
            }
        }

        public event EventHandler ValueChanged;
        public event EventHandler<PreValidationEventArgs> PreValidate;
        public event EventHandler EnterPreview;
        public event EventHandler LeavePreview;

        public OptionValueType ValueType
        {
            get { return item.Type; }
        }

        public OblaLio.UserInterface.LengthFormatOptions LengthFormatOptions
        {
            get
            {
                // Turns the item's boolean format settings into one flag value, adding a flag only
                // when its setting is true. For example, AllowNegative and RoundDecimalValue both
                // true give AllowNegative|RoundDecimalValue, and all false gives 0.
                return (LengthFormatOptions)
                    ((item.LengthFormatOptions.AllowNegative ? LengthFormatOptions.AllowNegative : 0) |
                     (item.LengthFormatOptions.AddDelimiters ? LengthFormatOptions.AddDelimiters : 0) |
                     (item.LengthFormatOptions.ForceSpaceFractionSeparator ? LengthFormatOptions.ForceSpaceFractionSeparator : 0) |
                     (((item.LengthFormatOptions.RoundDecimalValue) ? (LengthFormatOptions.RoundDecimalValue) : (LengthFormatOptions) 0))
                    );
            }
            set
            {
                // Builds new format options from the flags. OverrideDecimalPlaces is taken from
                // FormatOptions.Default, so setting this property discards any value set through
                // DecimalPlaces. Set DecimalPlaces afterwards if it is needed. The arguments
                // follow the constructor's order, not the order the getter uses.
                item.LengthFormatOptions =
                    new Numeric.Length.FormatOptions(((int) value & (int) LengthFormatOptions.AllowNegative) != 0,
                                                     ((int) value & (int) LengthFormatOptions.ForceSpaceFractionSeparator) != 0,
                                                     ((int) value & (int) LengthFormatOptions.RoundDecimalValue) != 0,
                                                     Numeric.Length.FormatOptions.Default.OverrideDecimalPlaces,
                                                     ((int) value & (int) LengthFormatOptions.AddDelimiters) != 0);
            }
        }

        public int? DecimalPlaces
        {
            get
            {
                return item.LengthFormatOptions.OverrideDecimalPlaces;
            }
            set
            {
                // Changes the item's current format options object in place rather than replacing
                // it.
                item.LengthFormatOptions.OverrideDecimalPlaces = value;
            }
        }

        public void SetValue(double value)
        {
            item.SetValue(value);
        }

        public void Focus()
        {
            item.Focus();
        }

        public void ClearValue()
        {
            this.item.ClearValue();
        }

        public bool Validate()
        {
            return item.Validate();
        }

        void TextInputOption_ValueChanged(object sender, EventArgs args)
        {
            if (this.ValueChanged != null)
            {
                this.ValueChanged(this, args);
            }
        }

        void TextInputOption_PreValidate(object sender, PreValidationEventArgs args)
        {
            if (this.PreValidate != null)
            {
                this.PreValidate(this, args);
            }
        }

        void TextInputOption_EnterPreview(object sender, EventArgs args)
        {
            if (this.EnterPreview != null)
            {
                this.EnterPreview(this, args);
            }
        }

        void TextInputOption_LeavePreview(object sender, EventArgs args)
        {
            if (this.LeavePreview != null)
            {
                this.LeavePreview(this, args);
            }
        }
    }


    /// <summary>
    /// Adds the default-value, watermark, conflict and user-modified state of TextInputWithDefault
    /// to the numeric option.
    /// </summary>
    class DynamicToolOptionsTextInputOptionWithDefault : DynamicToolOptionsTextInputOption<TextInputWithDefault>, INumericInputOptionWithDefault
    {
        public DynamicToolOptionsTextInputOptionWithDefault(DynamicToolOptionsPanelGroupForm parent, TextInputWithDefault item)
            : base(parent, item)
        {
        }

        #region INumericInputOptionWithDefault Members

        public double? DefaultValue
        {
            get
            {
                return item.DefaultValue;
            }
            set
            {
                // The item has no unset default, so assigning null stores 0.0 and reads back as
                // 0.0. The item's setter also sets the current value to the default.
                item.DefaultValue = value ?? 0.0;
            }
        }

        public bool IsDefault
        {
            get { return item.IsDefault; }
        }

        public bool ShowDefaultWatermark
        {
            get
            {
                return item.ShowDefaultWatermark;
            }
            set
            {
                item.ShowDefaultWatermark = value;
            }
        }

        public bool HasConflicts
        {
            get
            {
                return item.HasConflicts;
            }
            set
            {
                item.HasConflicts = value;
            }
        }

        public bool IsUserModified
        {
            get
            {
                return item.IsUserModified;
            }
            set
            {
                item.IsUserModified = value;
            }
        }

        public string WatermarkDisplayText
        {
            get
            {
                return item.WatermarkDisplayText;
            }
            set
            {
                item.WatermarkDisplayText = value;
            }
        }

        /// <summary>
        /// Held only on this wrapper and not passed to the item.
        /// </summary>
        public string ConflictHint { get; set; }

        #endregion
    }


    /// <summary>
    /// A numeric text input that keeps a default value next to its current value and reflects
    /// whether they match in the font and watermark.
    /// </summary>
    class TextInputWithDefault : TextInput
    {
        /// <summary>
        /// Two-step creation: Initialize runs only after the constructor finishes, and it is where
        /// the text box event hooks are added.
        /// </summary>
        public static TextInputWithDefault Create(IInputBaseParent parent,
         DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, OptionValueType valueType, OptionTextDelegate labelTextDelegate,
         IHasIsActive hasIsActive, int index, int indent = 0)
        {
            TextInputWithDefault result = new TextInputWithDefault(parent,
                parentSubItemsCollection, valueType, hasIsActive, index, indent, labelTextDelegate);
            result.Initialize();
            return result;
        }

        protected TextInputWithDefault(IInputBaseParent parent,
    DevComponents.DotNetBar.SubItemsCollection parentSubItemsCollection, OptionValueType valueType, IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate)
            : base(parent, parentSubItemsCollection, valueType, hasIsActive, index, indent, labelTextDelegate, false, false, null)
        {
            ValidateIsCleared = false;
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Any enable or disable of the text box recomputes the font and the background colour.
            TextBoxItem.TextBox.EnabledChanged += textBox_EnabledChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handler added in Initialize.
                TextBoxItem.TextBox.EnabledChanged -= textBox_EnabledChanged;
            }
            base.Dispose(disposing);
            // styledFont is created by SetTextFontStyle and owned by this input, so it is released
            // here after the base class has been disposed.
            if (disposing && styledFont != null)
            {
                styledFont.Dispose();
                styledFont = null;
            }
        }

        #region Fields

        /// <summary>
        /// A value of -1.0 is set when the user enters an "off" string. ClearValue resets it to
        /// 0.0.
        /// </summary>
        private double defaultValue;
        private bool showDefaultWatermark = true;
        private string waterMarkDisplayText = Properties.Resources.TextInputDefaultWatermark;
        private bool hasConflicts;
        private bool isUserModified;
        /// <summary>
        /// The most recent font made by SetTextFontStyle. Each replacement disposes the one before
        /// it.
        /// </summary>
        private Font styledFont;
        #endregion

        #region Exposed Members

        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        public double DefaultValue
        {
            get
            {
                return defaultValue;
            }
            set
            {
                // Setting the default also sets the current value, so any value already entered is
                // overwritten. After this the value equals the default, so UpdateTextStyle chooses
                // the regular font.
                defaultValue = value;
                SetValue(value);
                this.UpdateTextStyle();
                if (ShowDefaultWatermark)
                {
                    DisplayDefaultWatermark();
                }
            }
        }

        /// <summary>
        /// Gets whether the value is considered default by the implementer.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                // A cleared input counts as default whenever the watermark is on, whatever Value
                // holds.
                if (showDefaultWatermark && IsCleared)
                    return true;

                // Each unit is compared with its own tolerance and Integer is compared exactly.
                // Any type not listed is never default, so such an input always shows bold.
                switch (Type)
                {
                    case OptionValueType.Angle: return Accuracy.EqualAngles(defaultValue, Value);
                    case OptionValueType.Area: return Accuracy.EqualAreas(defaultValue, Value);
                    case OptionValueType.Double: return Accuracy.EqualDoubles(defaultValue, Value);
                    case OptionValueType.Diameter:
                    case OptionValueType.Length: return Accuracy.EqualLengths(defaultValue, Value);
                    case OptionValueType.Integer: return defaultValue == Value;
                    case OptionValueType.Volume: return Accuracy.EqualDoubles(defaultValue, Value);
                    case OptionValueType.Percent: return Accuracy.EqualDoubles(defaultValue, Value);
                    case OptionValueType.Ratio: return Accuracy.EqualDoubles(defaultValue, Value);
                    default: return false;
                }
            }
        }

        public string WatermarkDisplayText
        {
            get
            {
                return waterMarkDisplayText;
            }
            set
            {
                waterMarkDisplayText = value;
            }
        }

        /// <summary>
        /// Gets or sets whether to show the display when the model value equals the default.
        /// </summary>
        public bool ShowDefaultWatermark
        {
            get
            {
                return showDefaultWatermark;
            }
            set
            {
                // The watermark is shown or hidden before the field is updated.
                if (value)
                {
                    DisplayDefaultWatermark();
                }
                else
                {
                    HideDefaultWatermark();
                }
                showDefaultWatermark = value;
            }
        }

        /// <summary>
        /// Whether this textbox has conflict from the system
        /// </summary>
        public bool HasConflicts
        {
            get
            {
                return hasConflicts;
            }
            set
            {
                // The background is repainted at once to match the new conflict state.
                hasConflicts = value;
                this.UpdateConflictBackground();
            }
        }
        #endregion

        /// <summary>
        /// Whether this textbox modified by the user
        /// </summary>
        public bool IsUserModified
        {
            get
            {
                return isUserModified;
            }
            set
            {
                // Marking the input user-modified forces bold text even when the value equals the
                // default.
                isUserModified = value;
                UpdateTextStyle();
            }
        }

        /// <summary>
        /// Restyles after every programmatic set, so bold and watermark follow the new value.
        /// </summary>
        public override void SetValue(double value)
        {
            base.SetValue(value);
            UpdateTextStyle();
        }
        public override void ClearValue()
        {
            // The default is reset before the base clear. After a clear with the watermark on,
            // IsDefault is true and the font goes back to regular.
            defaultValue = 0.0;
            base.ClearValue();
            UpdateTextStyle();
        }

        public override bool Validate()
        {
            // Empty text skips the base parsing and leaves both the value and the default as they
            // are. Non-empty text is checked by the base class.
            if (string.IsNullOrEmpty(TextBoxItem.Text))
            {
                // We no longer reset the default value of this text input. Previous behavior would
                // reset it to being unset, which broke our "Use DefaultValue" semantics.
                return true;
            }

            return base.Validate();
        }

        /// <summary>
        /// Empty, exactly "-1", or "Auto"/"automatic" compared in the current culture without case.
        /// A string such as " -1" with a space does not match.
        /// </summary>
        bool IsAutomaticInputString(string valueString)
        {
            if (String.IsNullOrEmpty(valueString))
                return true;
            if (valueString.Equals("-1"))
                return true;
            if (valueString.Equals("Auto", StringComparison.CurrentCultureIgnoreCase))
                return true;
            if (valueString.Equals("automatic", StringComparison.CurrentCultureIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Exactly "0" or "Off" without case. Empty text is never "off".
        /// </summary>
        bool IsOffInputString(string valueString)
        {
            if (String.IsNullOrEmpty(valueString))
                return false;
            if (valueString.Equals("0"))
                return true;
            if (valueString.Equals("Off", StringComparison.CurrentCultureIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Empty text with the watermark off is replaced by the default, formatted in the default
        /// units, and handled as if typed. With the watermark on, empty or automatic text clears
        /// the input. Off text also clears it, then sets the default to -1.0 and the value to 0.0.
        /// In both of these cases listeners are told directly, without parsing the text. All other
        /// text goes to the base parser.
        /// </summary>
        protected override void ValueChanged(string valueString)
        {
            if (string.IsNullOrEmpty(valueString) && !ShowDefaultWatermark)
                base.ValueChanged(Numeric.Length.Format(defaultValue, Numeric.Units.Default, false));
            else
            {
                if (ShowDefaultWatermark)
                {
                    if (IsAutomaticInputString(valueString) || IsOffInputString(valueString))
                    {
                        ClearValue();
                        if (IsOffInputString(valueString))
                        {
                            this.defaultValue = -1.0;
                            SetValue(0.0);
                        }

                        NotifyOnValueChanged();
                    }
                    else
                        base.ValueChanged(valueString);
                }
                else
                    base.ValueChanged(valueString);
            }

            // Runs on every path above, so the font always matches the outcome.
            this.UpdateTextStyle();
        }

        private void UpdateConflictBackground()
        {
            // Conflicts take priority: the watermark is hidden and the box turns yellow. An
            // enabled box without conflicts gets its default colour back, and a disabled box
            // always gets the control colour, even if it has conflicts.
            if (this.hasConflicts && this.Enabled)
            {
                this.HideDefaultWatermark();
                this.TextBoxItem.TextBox.BackColor = Color.Yellow;
            }
            else if (this.Enabled)
            {
                this.TextBoxItem.TextBox.ResetBackColor();
            }
            else
            {
                this.TextBoxItem.TextBox.BackColor = Color.FromKnownColor(KnownColor.Control);
            }
        }

        private void textBox_EnabledChanged(object sender, EventArgs e)
        {
            this.UpdateTextStyle();
        }

        private void UpdateTextStyle()
        {
            // Bold is used when the value differs from the default or the user changed it. The
            // regular branch does not show the watermark again; only DisplayDefaultWatermark does
            // that.
            if (this.isUserModified || !IsDefault)
            {
                this.SetTextFontStyle(FontStyle.Bold);
                this.HideDefaultWatermark();
            }
            else
            {
                this.SetTextFontStyle(FontStyle.Regular);
            }

            // The background is updated last so the conflict colour stays in step with every style
            // change.
            this.UpdateConflictBackground();
        }

        private void SetTextFontStyle(FontStyle style)
        {
            // Returns early when the style already matches, so repeated calls do not create new
            // fonts.
            Font current = TextBoxItem.TextBox.Font;
            if (current.Style == style)
                return;
            Font previous = styledFont;
            styledFont = new Font(current, style);
            TextBoxItem.TextBox.Font = styledFont;
            // The old font is disposed only after the text box has switched to the new one. The
            // text box's own original font is never disposed here, because styledFont starts as
            // null.
            if (previous != null)
                previous.Dispose();
        }
            
        protected void DisplayDefaultWatermark()
        {
            // The watermark text is read from waterMarkDisplayText each time this runs, so changes
            // to WatermarkDisplayText appear only the next time the watermark is displayed.
            TextBoxItem.WatermarkEnabled = true;
            TextBoxItem.WatermarkColor = SystemColors.GrayText;
            TextBoxItem.WatermarkText = waterMarkDisplayText;
            TextBoxItem.WatermarkBehavior = DevComponents.DotNetBar.eWatermarkBehavior.HideOnFocus;
        }

        protected void HideDefaultWatermark()
        {
            TextBoxItem.WatermarkEnabled = false;
        }
    }
}
