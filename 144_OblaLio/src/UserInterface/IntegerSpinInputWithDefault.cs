/*
 * Extends the integer spin input with a default value shown through a watermark and font weight.
 * Any value that differs from the default, or that the user has marked as modified, is bold and
 * hides the watermark; otherwise the text is regular. A conflict flag paints an enabled control
 * yellow. SetValue, ClearValue, ValueChanged, IsUserModified, DefaultValue and EnabledChanged all
 * end in UpdateTextStyle, so the style is recomputed after each change. The text-style font is
 * replaced on each update and the previous one is disposed.
 */
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class IntegerSpinInputWithDefault : IntegerSpinInput
    {
        private bool _showDefaultWatermark = true;
        private int _defaultValue;

        private bool _hasConflicts;
        private bool _isUserModified;
        private Font _textStyleFont;

        /// <summary>
        /// Takes the bounds before index and indent, unlike the base Create; the arguments are
        /// reordered for the constructor.
        /// </summary>
        public static IntegerSpinInputWithDefault Create(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int? minVal, int? maxVal, int index, int indent)
        {
            IntegerSpinInputWithDefault input = new IntegerSpinInputWithDefault(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate);
            input.Initialize(minVal, maxVal);
            return input;
        }

        private IntegerSpinInputWithDefault(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate):
          base(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate)
        {
            // A cleared input then reports its cached value, which ClearValue has set to 0, and
            // not the cleared-state 0.
            ValidateIsCleared = false;
        }

        /// <summary>
        /// The base Initialize(int?, int?) calls this override last, so the control already exists
        /// when EnabledChanged is hooked.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            IntegerInputItem.EnabledChanged += textBox_EnabledChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IntegerInputItem.EnabledChanged -= textBox_EnabledChanged;
            }

            base.Dispose(disposing);
            if (disposing)
            {
                // Disposed after the base has released its own resources, and only when disposing.
                _textStyleFont?.Dispose();
                _textStyleFont = null;
            }
        }

        public int DefaultValue
        {
            get => _defaultValue;
            set
            {
                _defaultValue = value;
                // SetValue runs before the watermark is applied, and as it is overridden it
                // already updates the style; IsDefault is then true, so the text is regular.
                SetValue(value);

                UpdateTextStyle();
                if (ShowDefaultWatermark)
                {
                    DisplayDefaultWatermark();
                }
            }
        }
        /// <summary>
        /// Compares the default with GetValue. Because ValidateIsCleared is off, a cleared input
        /// reports 0 and, since ClearValue also zeroes the default, counts as default.
        /// </summary>
        public bool IsDefault => _defaultValue == GetValue();
        public bool ShowDefaultWatermark
        {
            get => _showDefaultWatermark;
            set
            {
                // The flag is stored after the watermark is shown or hidden.
                if (value)
                {
                    DisplayDefaultWatermark();
                }
                else
                {
                    HideDefaultWatermark();
                }

                _showDefaultWatermark = value;
            }
        }
        public bool HasConflicts
        {
            get => _hasConflicts;
            set
            {
                _hasConflicts = value;
                UpdateConflictBackground();
            }
        }
        public bool IsUserModified
        {
            get => _isUserModified;
            set
            {
                _isUserModified = value;
                UpdateTextStyle();
            }
        }
        public override void SetValue(int value)
        {
            base.SetValue(value);
            UpdateTextStyle();
        }
        public override void ClearValue()
        {
            // The default is zeroed first, so after clearing IsDefault holds and the text returns
            // to regular.
            _defaultValue = 0;
            base.ClearValue();
            UpdateTextStyle();
        }
        public override bool Validate()
        {
            // Empty text counts as valid, because it stands for the default.
            if (string.IsNullOrEmpty(IntegerInputItem.Text))
                return true; // Skip error checking

            return base.Validate();
        }
        protected override void ValueChanged(string valueString)
        {
            // With the watermark off, an empty entry is replaced by the default, e.g. default 4
            // and empty text are handled as "4". With the watermark on, the empty text is passed
            // through unchanged.
            if (string.IsNullOrEmpty(valueString)
                && !ShowDefaultWatermark)
            {
                base.ValueChanged(_defaultValue.ToString());
            }
            else
            {
                base.ValueChanged(valueString);
            }
            UpdateTextStyle();
        }

        /// <summary>
        /// Conflict colouring applies only while enabled; a disabled control always gets the system
        /// Control colour, whatever the conflict flag says.
        /// </summary>
        private void UpdateConflictBackground()
        {
            if (_hasConflicts && Enabled)
            {
                HideDefaultWatermark();
                IntegerInputItem.BackColor = Color.Yellow;
            }
            else
            {
                if(Enabled)
                {
                    IntegerInputItem.ResetBackColor();
                }
                else
                {
                    IntegerInputItem.BackColor = Color.FromKnownColor(KnownColor.Control);
                }
            }
        }

        private void textBox_EnabledChanged(object sender, System.EventArgs e)
        {
            UpdateTextStyle();
        }

        private void UpdateTextStyle()
        {
            if (_isUserModified || !IsDefault)
            {
                ApplyFontStyle(FontStyle.Bold);
                HideDefaultWatermark();
            }
            else
            {
                ApplyFontStyle(FontStyle.Regular);
            }
            UpdateConflictBackground();
        }
        /// <summary>
        /// The new font is built and assigned before the previous one is disposed, so the control
        /// never holds a disposed font.
        /// </summary>
        private void ApplyFontStyle(FontStyle style)
        {
            Font previousFont = _textStyleFont;
            _textStyleFont = new Font(IntegerInputItem.Font, style);
            IntegerInputItem.Font = _textStyleFont;
            previousFont?.Dispose();
        }
        protected void DisplayDefaultWatermark()
        {
            IntegerInputItem.WatermarkEnabled = true;
            IntegerInputItem.WatermarkColor = SystemColors.GrayText;
            IntegerInputItem.WatermarkText = Resources.TextInputDefaultWatermark;
        }
        protected void HideDefaultWatermark()
        {
            IntegerInputItem.WatermarkEnabled = false;
        }

        /// <summary>
        /// Writing this replaces the text set by DisplayDefaultWatermark until that method runs
        /// again.
        /// </summary>
        public string WatermarkDisplayText
        {
            get => IntegerInputItem.WatermarkText;
            set => IntegerInputItem.WatermarkText = value;
        }
    }
}
