/*
 * Provides an options-panel text input that holds a typed value (plain string, integer, real
 * range, non-negative double or squared real) and can show a drop-down slider bound to that value,
 * plus a button that opens a borderless slider window for drag adjustment. Typed text is committed
 * through EnterTextAction when focus is lost, Enter is pressed in a MiniToolbar, or the slider is
 * used; ValueChanged then parses, range-checks, caches and reformats the value and notifies the
 * parent. SetValue and ClearValue set the value from code and reset the focus baseline so it does
 * not count as a user edit. SliderDropDownButton shows its SliderCaption on mouse down and turns
 * the horizontal cursor offset from the window centre into a delta added to the value set before
 * the drag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using OblaLio.ViewModels.Options;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using System.Windows.Forms;
using OblaLio.Win32;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using FormatOptions = OblaLio.Numeric.Length.FormatOptions;

namespace OblaLio.UserInterface
{
	internal class TextInput : InputBase
	{
		/// <summary>
		/// Callers must use this factory instead of the constructor so that Initialize, which
		/// builds the text box and slider, runs only after construction is complete.
		/// </summary>
		public static TextInput Create(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, OptionValueType valueType, OptionTextDelegate labelTextDelegate, IHasIsActive hasIsActive, int index, int indent = 0, bool showSlider = false, bool updateOnSlide = false, string journalActionName = null)
		{
			TextInput textInput = new TextInput(parent, parentSubItemsCollection, valueType, hasIsActive, index, indent, labelTextDelegate, showSlider, updateOnSlide, journalActionName);
			textInput.Initialize();
			return textInput;
		}

		protected TextInput(IInputBaseParent parent, SubItemsCollection parentSubItemsCollection, OptionValueType valueType, IHasIsActive hasIsActive, int index, int indent, OptionTextDelegate labelTextDelegate, bool showSlider = false, bool updateOnSlide = false, string journalActionName = null)
			: base(parent, parentSubItemsCollection, hasIsActive, index, indent, labelTextDelegate)
		{
			// A null or empty name makes JournalActionName fall back to a name built from Index.
			this.customJournalActionName = journalActionName;
			this.valueType = valueType;
			this.showSlider = showSlider;
			this.updateOnSlide = updateOnSlide;
			// Copies the default length format options but forces the fifth constructor argument
			// to false; the other four settings keep their default values.
			var formatOptions = OblaLio.Numeric.Length.FormatOptions.Default;
			this.lengthFormatOptions = new OblaLio.Numeric.Length.FormatOptions(formatOptions.AllowNegative, formatOptions.ForceSpaceFractionSeparator, formatOptions.RoundDecimalValue, formatOptions.OverrideDecimalPlaces, false);
			// Registers with the parent before Initialize runs, so textBoxItem and the slider
			// items are still null at this point.
			parent.AddInput(this);
		}

		public override bool Visible
		{
			get
			{
				return base.Visible;
			}
			// The slider button and slider were added as separate items, so they must follow the
			// base visibility explicitly.
			set
			{
				base.Visible = value;
				if (this.sliderItem != null)
				{
					this.sliderItem.Visible = value;
				}
				if (this.sliderButtonItem != null)
				{
					this.sliderButtonItem.Visible = value;
				}
			}
		}

		private bool bold;
		private Font baseFont;
		private Font boldFont;
		public bool Bold
		{
			get { return bold; }
			// The bold font is built once from the text box's current font, kept in baseFont, and
			// reused on later toggles; only boldFont is disposed here, in Dispose.
			set
			{
				if (value != bold)
				{
					bold = value;
					if (bold)
					{
						if (boldFont == null)
						{
							Font font = this.textBoxItem.TextBox.Font;
							baseFont = font;
							boldFont = new Font(font, bold ? FontStyle.Bold : FontStyle.Regular);
						}
						this.textBoxItem.TextBox.Font = boldFont;
					}
					else
					{
						// If bold was never turned on, baseFont is null and the font is left
						// untouched.
						if (baseFont != null)
							this.textBoxItem.TextBox.Font = baseFont;
					}
				}
			}
		}
		public override bool Enabled
		{
			get
			{
				return base.Enabled;
			}
			// Mirrors the enabled state onto the slider items when they exist, which is only when
			// showSlider was set.
			set
			{
				base.Enabled = value;
				if (this.sliderItem != null)
				{
					this.sliderItem.Enabled = value;
				}
				if (this.sliderButtonItem != null)
				{
					this.sliderButtonItem.Enabled = value;
				}
			}
		}

		internal bool ReadOnly
		{
			get
			{
				return this.textBoxItem.TextBox.ReadOnly;
			}
			set
			{
				this.textBoxItem.TextBox.ReadOnly = value;
			}
		}

		internal Color BackColor
		{
			get
			{
				return this.textBoxItem.TextBox.BackColor;
			}
			set
			{
				this.textBoxItem.TextBox.BackColor = value;
			}
		}

		internal Color ForeColor
		{
			get
			{
				return this.textBoxItem.TextBox.ForeColor;
			}
			set
			{
				this.textBoxItem.TextBox.ForeColor = value;
			}
		}

		/// <summary>
		/// Attaches the handler by default; pass add as false with the same delegate to detach it.
		/// </summary>
		internal void SetMouseEnterEventHandler(EventHandler handler, bool add = true)
		{
			if (add)
				this.textBoxItem.TextBox.MouseEnter += handler;
			else
				this.textBoxItem.TextBox.MouseEnter -= handler;
		}

		internal void SetMouseLeaveEventHandler(EventHandler handler, bool add = true)
		{
			if (add)
				this.textBoxItem.TextBox.MouseLeave += handler;
			else
				this.textBoxItem.TextBox.MouseLeave -= handler;
		}

		/// <summary>
		/// Builds the text box first so CreateControls places it before the optional slider button;
		/// base.Initialize runs last, once every item exists.
		/// </summary>
		protected override void Initialize()
		{
			this.textBoxItem = new TextBoxItem
			{
				ThemeAware = true,
				TextBoxWidth = TextInput.maxTextWidth
			};
			this.textBoxItem.LostFocus += this.textBoxItem_LostFocus;
			this.textBoxItem.GotFocus += this.textBoxItem_GotFocus;
			// Only inputs hosted in a MiniToolbar commit on Enter; elsewhere Enter is left to the
			// default handling.
			if (this.Parent is MiniToolbar)
				this.textBoxItem.TextBox.KeyPress += textBoxItem_KeyPress;
			this.textBoxItem.Text = string.Empty;
			this.CreateControls(this.textBoxItem);
			// The slider lives inside a drop-down ButtonItem, which expands on click and collapses
			// when the slider is clicked.
			if (this.showSlider)
			{
				this.sliderButtonItem = new ButtonItem();
				this.sliderButtonItem.Text = "<expand/>";
				this.sliderButtonItem.ButtonStyle = eButtonStyle.ImageAndText;
				this.sliderButtonItem.Image = ImageResources.ButtonSpacer;
				this.sliderButtonItem.ImagePaddingHorizontal = 3;
				this.sliderButtonItem.ImagePaddingVertical = 0;
				this.sliderButtonItem.SplitButton = false;
				this.sliderButtonItem.AutoExpandOnClick = true;
				this.sliderButtonItem.AutoCollapseOnClick = true;
				this.sliderButtonItem.ColorTable = eButtonColor.OrangeWithBackground;
				base.AddItem(this.sliderButtonItem);
				this.sliderItem = new SliderItem();
				this.sliderItem.LabelWidth = 1;
				this.sliderItem.AutoCollapseOnClick = true;
				this.sliderButtonItem.SubItems.Add(this.sliderItem);
				this.sliderItem.ValueChanged += new EventHandler(this.sliderItem_ValueChanged);
				this.sliderItem.DecreaseButtonClick += new EventHandler(this.sliderItem_DecreaseButtonClick);
				this.sliderItem.IncreaseButtonClick += new EventHandler(this.sliderItem_IncreaseButtonClick);
				this.sliderItem.MouseUp += new MouseEventHandler(this.sliderItem_MouseUp);
				// Real range values are shown on the slider as hundredths, so 1..100 covers 0.01
				// to 1.0; other types start unbounded until MinimumValue and MaximumValue narrow
				// the range.
				if (Type == OptionValueType.OptionRealRangeType)
				{
					this.sliderItem.Minimum = 1;
					this.sliderItem.Maximum = 100;
				}
				else
				{
					this.sliderItem.Minimum = 0;
					this.sliderItem.Maximum = int.MaxValue;
				}
			}
			base.Initialize();
		}

		/// <summary>
		/// Enter releases focus, which routes the edit through textBoxItem_LostFocus and commits
		/// it; marking it handled stops the key from reaching the text box.
		/// </summary>
		private void textBoxItem_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r')
			{
				this.textBoxItem.ReleaseFocus();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Unsubscribing with new delegate instances works because delegates with the same target
		/// and method compare equal; the slider items are only disposed when showSlider created
		/// them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.textBoxItem.LostFocus -= this.textBoxItem_LostFocus;
				this.textBoxItem.GotFocus -= this.textBoxItem_GotFocus;
				if (boldFont != null)
				{
					boldFont.Dispose();
				}
				if (this.Parent is MiniToolbar)
					this.textBoxItem.TextBox.KeyPress -= textBoxItem_KeyPress;
				this.textBoxItem.TextBox.Dispose();
				this.textBoxItem.Dispose();
				if (this.showSlider)
				{
					this.sliderItem.ValueChanged -= new EventHandler(this.sliderItem_ValueChanged);
					this.sliderItem.DecreaseButtonClick -= new EventHandler(this.sliderItem_DecreaseButtonClick);
					this.sliderItem.IncreaseButtonClick -= new EventHandler(this.sliderItem_IncreaseButtonClick);
					this.sliderItem.MouseUp -= new MouseEventHandler(this.sliderItem_MouseUp);
					this.sliderItem.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Skipped while SetValue pushes a value into the slider, so a programmatic change is not
		/// echoed back into the text or committed a second time.
		/// </summary>
		private void sliderItem_ValueChanged(object sender, EventArgs e)
		{
			if (this.ignoreSliderValueChanged)
			{
				return;
			}
			// Non-negative doubles are stored on the slider multiplied by 100, so a slider value
			// of 250 shows as 2.5; other types show the integer slider value as is.
			if (Type == OptionValueType.OptionNonNegativeDoubleType)
				this.textBoxItem.Text = ((double)this.sliderItem.Value / TextInput.NonNegativeDoubleSliderMuliplier).ToString();
			else
				this.textBoxItem.Text = this.sliderItem.Value.ToString();
			// Without updateOnSlide, the slider only changes the text and the value is committed
			// later, for example when focus is lost or a slider button is clicked.
			if (this.updateOnSlide)
				EnterTextAction.OnExecute(this.textBoxItem.Text);
		}

		/// <summary>
		/// A click on the track or thumb just closes the drop-down, while a click on the value text
		/// first commits the slider value and then closes it.
		/// </summary>
		private void sliderItem_MouseUp(object sender, MouseEventArgs e)
		{
			switch (this.sliderItem.HitTest(e.X, e.Y))
			{
				case eSliderPart.Track:
				case eSliderPart.Thumb:
					this.sliderButtonItem.Expanded = false;
					break;
				case eSliderPart.ValueText:
					if (Type == OptionValueType.OptionNonNegativeDoubleType)
						EnterTextAction.OnExecute((this.sliderItem.Value / TextInput.NonNegativeDoubleSliderMuliplier).ToString());
					else
						EnterTextAction.OnExecute(this.sliderItem.Value.ToString());
					this.sliderButtonItem.Expanded = false;
					break;
			}
		}

		/// <summary>
		/// The increase and decrease buttons commit the slider value at once, applying the same
		/// division by 100 for non-negative doubles.
		/// </summary>
		private void sliderItem_IncreaseButtonClick(object sender, EventArgs e)
		{
			if (Type == OptionValueType.OptionNonNegativeDoubleType)
				EnterTextAction.OnExecute((this.sliderItem.Value / TextInput.NonNegativeDoubleSliderMuliplier).ToString());
			else
				EnterTextAction.OnExecute(this.sliderItem.Value.ToString());
		}

		private void sliderItem_DecreaseButtonClick(object sender, EventArgs e)
		{
			if (Type == OptionValueType.OptionNonNegativeDoubleType)
				EnterTextAction.OnExecute((this.sliderItem.Value / TextInput.NonNegativeDoubleSliderMuliplier).ToString());
			else
				EnterTextAction.OnExecute(this.sliderItem.Value.ToString());
		}

		/// <summary>
		/// True after ClearValue until a value is set or parsed again.
		/// </summary>
		public bool IsCleared
		{
			get
			{
				return this.isCleared;
			}
		}

		public OptionValueType Type
		{
			get
			{
				return this.valueType;
			}
		}

		public double? MinimumValue
		{
			get
			{
				return this.minimumValue;
			}
			// The bound is stored even without a slider and is later checked by Validate(double);
			// with a slider it also sets the slider minimum, for example 0.5 becomes 50 for
			// non-negative doubles and 2.7 becomes 2 for integers.
			set
			{
				this.minimumValue = value;
				if (this.showSlider)
				{
					switch (Type)
					{
						// Real range sliders keep their fixed 1..100 range whatever bound is set.
						case OptionValueType.OptionRealRangeType:
							return;
						case OptionValueType.OptionNonNegativeDoubleType:
							this.sliderItem.Minimum = this.minimumValue.HasValue ? (int)(this.minimumValue.Value * TextInput.NonNegativeDoubleSliderMuliplier) : 0;
							return;
						case OptionValueType.OptionIntType:
							this.sliderItem.Minimum = this.minimumValue.HasValue ? (int)(this.minimumValue.Value) : 0;
							return;
						// With a slider shown, any type other than these three throws.
						default:
							throw new NotImplementedException();
					}
				}
			}
		}

		public double? MaximumValue
		{
			get
			{
				return this.maximumValue;
			}
			set
			{
				// A null maximum leaves the slider unbounded at int.MaxValue; a set value is
				// scaled like the minimum.
				this.maximumValue = value;
				if (this.showSlider)
				{
					switch (Type)
					{
						case OptionValueType.OptionRealRangeType:
							break;
						case OptionValueType.OptionNonNegativeDoubleType:
							this.sliderItem.Maximum = this.maximumValue.HasValue ? (int)(this.maximumValue.Value * TextInput.NonNegativeDoubleSliderMuliplier) : int.MaxValue;
							break;
						case OptionValueType.OptionIntType:
							this.sliderItem.Maximum = this.maximumValue.HasValue ? (int)(this.maximumValue.Value) : int.MaxValue;
							break;
						default:
							throw new NotImplementedException();
					}

				}
			}
		}


		public FormatOptions LengthFormatOptions
		{
			get
			{
				return this.lengthFormatOptions;
			}
			set
			{
				this.lengthFormatOptions = value;
			}
		}

		/// <summary>
		/// Returns the last cached value, not a fresh parse of the text box, so text typed but not
		/// yet committed is not reflected here.
		/// </summary>
		public double Value
		{
			get
			{
				return this.cachedValue;
			}
		}

		public string String
		{
			get
			{
				return this.cachedString;
			}
		}

		/// <summary>
		/// Resets the focus baseline as well as the text, so losing focus right after a clear does
		/// not commit an empty string.
		/// </summary>
		public virtual void ClearValue()
		{
			this.cachedString = string.Empty;
			this.textBoxItem.Text = this.cachedString;
			this.textOnGotFocus = this.cachedString;
			this.cachedValue = 0.0;
			this.isCleared = true;
			this.ErrorLabelItem.Visible = false;
			this.ErrorLabelItem.Tooltip = string.Empty;
			this.Parent.Refresh();
		}

		/// <summary>
		/// The text shows the formatted value, and the focus baseline is set to it so a later lost
		/// focus does not commit it again as an edit.
		/// </summary>
		public virtual void SetValue(double value)
		{
			this.cachedString = this.FormatValue(value);
			this.textBoxItem.Text = this.cachedString;
			this.textOnGotFocus = this.cachedString;
			this.cachedValue = value;
			this.isCleared = false;
			if (this.showSlider)
			{
				// The flag is set only inside this using block, so slider events raised while the
				// slider value is written are ignored by sliderItem_ValueChanged.
				using (new SetFlag(this.ignoreSliderValueChanged, true))
				{
					switch (Type)
					{
						case OptionValueType.OptionRealRangeType:
							// Real range values map to hundredths, so 0.35 sets the slider to 35;
							// the int casts truncate toward zero.
							this.sliderItem.Value = (int)(value * 100.0);
							break;
						case OptionValueType.OptionIntType:
							this.sliderItem.Value = (int)(value);
							break;
						case OptionValueType.OptionNonNegativeDoubleType:
							this.sliderItem.Value = (int)(value * TextInput.NonNegativeDoubleSliderMuliplier);
							break;
						default:
							throw new InvalidOperationException("not a supported type for use with slider");
					}
				}
			}
		}

        /// <summary>
        /// Only string-typed inputs accept text this way; for other types the call does nothing,
        /// and the cached value and IsCleared are never changed.
        /// </summary>
        public void SetValue(string value)
        {
			if (Type == OptionValueType.OptionStringType)
			{
				this.cachedString = value;
				this.textBoxItem.Text = this.cachedString;
				this.textOnGotFocus = this.cachedString;
			}
        }

		/// <summary>
		/// Inflating by -5 and -3 moves the left edge 5 pixels right; the width left over is
		/// clamped to 25..75, so a container of 120 with a shifted left edge of 30 gives 90,
		/// clamped to 75, and a container of 40 gives 10, raised to 25.
		/// </summary>
		public override void ResizeToFit(int containerWidth)
		{
			var r1 = this.textBoxItem.DisplayRectangle;
			r1.Inflate(-5, -3);
			int wIndent = containerWidth - r1.Left;
			int w = Math.Max(TextInput.minTextWidth, Math.Min(TextInput.maxTextWidth, wIndent));
			this.textBoxItem.TextBoxWidth = w;
			this.textBoxItem.RecalcSize();
		}

		/// <summary>
		/// Returns false without showing an error when the text does not parse, and returns false
		/// while showing the exception message when the parsed value is out of range.
		/// </summary>
		public override bool Validate()
		{
			if (Type == OptionValueType.OptionStringType)
			{
				return true;
			}

			string valueString = this.textBoxItem.Text;
			try
			{
				PreValidationEventArgs ev = new PreValidationEventArgs(valueString);
				// A PreValidate handler may replace the text to validate through NewValue; the
				// text box itself is left unchanged.
				if (this.PreValidate != null)
				{
					this.PreValidate(this, ev);
					valueString = ev.NewValue;
				}
				double d;
				// TryGetValue runs first, so ForceValueChanged accepts text that does not parse
				// but cannot bypass a range failure, which throws before the flag is checked.
				if (this.TryGetValue(valueString, out d) || ev.ForceValueChanged)
				{
					this.ErrorLabelItem.Visible = false;
					this.ErrorLabelItem.Tooltip = string.Empty;
					this.Parent.Refresh();
					return true;
				}
			}
			catch (FormatException ex)
			{
				this.ErrorLabelItem.Visible = true;
				this.ErrorLabelItem.Tooltip = ex.Message;
				this.Parent.Refresh();
			}
			return false;
		}

		public override void Focus()
		{
			base.Focus();
			this.textBoxItem.TextBox.SelectAll();
		}

		protected override string JournalActionName
		{
			get
			{
				// Otherwise the name is built from the index, so an input with Index 3 gets
				// EnterTextAction3.
				if (!string.IsNullOrEmpty(this.customJournalActionName))
				{
					return this.customJournalActionName;
				}
				return "EnterTextAction" + Index.ToString();
			}
		}

		/// <summary>
		/// Only squared real inputs get a suffix, the current length unit symbol followed by a
		/// superscript two; all others get none.
		/// </summary>
		protected override LabelItem GetSuffixLabelItem()
		{
			if (this.valueType != OptionValueType.OptionSquaredRealType)
			{
				return null;
			}
			return new LabelItem
			{
				Text = Units.Default.LengthProperties.Symbol + "²",
			};
		}

		/// <summary>
		/// Signals a range failure by throwing a FormatException whose message shows the violated
		/// bound in this input's display format; comparison goes through Accuracy.CompareDoubles,
		/// and a null bound is not checked.
		/// </summary>
		protected virtual bool Validate(double value)
		{
			if ((this.maximumValue.HasValue && Accuracy.CompareDoubles(value, this.maximumValue.Value) > 0))
			{
				throw new FormatException(string.Format(Resources.InvalidValueLargerThanMaximum, FormatValue(this.maximumValue.Value)));
			}
			if ((this.minimumValue.HasValue && Accuracy.CompareDoubles(value, this.minimumValue.Value) < 0))
			{
				throw new FormatException(string.Format(Resources.InvalidValueSmallerThanMinimum, FormatValue(this.minimumValue.Value)));
			}
			return true;
		}

		/// <summary>
		/// Returns false when the text cannot be parsed for this value type, and throws a
		/// FormatException when it parses but lies outside the bounds.
		/// </summary>
		private bool TryGetValue(string valueString, out double value)
		{
			if (!ToolOptionsHelper.TryGetValue(this.valueType, valueString, out value))
			{
				return false;
			}
			this.Validate(value);
			return true;
		}

		protected TextBoxItem TextBoxItem
		{
			get
			{
				return this.textBoxItem;
			}
		}

		private string FormatValue(double value)
		{
			return ToolOptionsHelper.FormatValue(this.valueType, this.lengthFormatOptions, value);
		}

		public event EventHandler<PreValidationEventArgs> PreValidate;

		/// <summary>
		/// Called with committed text; string inputs store it as is, try to read a number from it
		/// and always clear the error, without notifying listeners.
		/// </summary>
		protected override void ValueChanged(string valueString)
		{
			// Stays true when parsing fails or throws, so listeners are still told of the attempt
			// while cachedValue keeps its previous value.
			bool changed = true;
			if (Type == OptionValueType.OptionStringType)
			{
				this.cachedString = valueString;
				double d;
				this.TryGetValue(valueString, out d);
				this.ErrorLabelItem.Visible = false;
				this.ErrorLabelItem.Tooltip = string.Empty;
				this.cachedValue = d;
				this.isCleared = false;
				this.Parent.Refresh();
				return;
			}
			try
			{
				this.cachedString = valueString;
				double d;
				if (this.TryGetValue(valueString, out d))
				{
					this.ErrorLabelItem.Visible = false;
					this.ErrorLabelItem.Tooltip = string.Empty;
					// Listeners are skipped when the new value equals the cached one under
					// Accuracy.EqualDoubles, as when the same number is retyped in another format.
					changed = !Accuracy.EqualDoubles(this.cachedValue, d);
					this.cachedValue = d;
					this.isCleared = false;
					// Reformats the text into canonical form and moves the slider to match.
					SetValue(d);
					this.Parent.Refresh();
				}
			}
			catch (FormatException ex)
			{
				this.ErrorLabelItem.Visible = true;
				this.ErrorLabelItem.Tooltip = ex.Message;
				this.Parent.Refresh();
			}
			if (changed)
			{
				this.NotifyOnValueChanged();
			}
		}

		/// <summary>
		/// The parent is notified before any subscribers to OnValueChanged.
		/// </summary>
		protected void NotifyOnValueChanged()
		{
			this.Parent.OnValueChanged(this);
			if (this.OnValueChanged != null)
			{
				this.OnValueChanged(this, new EventArgs());
			}
		}

		public event EventHandler OnValueChanged;
		public event EventHandler GotFocus;
		public event EventHandler LostFocus;

		/// <summary>
		/// Records the text at focus time as the baseline that textBoxItem_LostFocus compares
		/// against.
		/// </summary>
		private void textBoxItem_GotFocus(object sender, EventArgs e)
		{
			this.textOnGotFocus = this.textBoxItem.Text;
			if (this.GotFocus != null)
			{
				this.GotFocus(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Escape restores the baseline text without committing; otherwise only a change from the
		/// baseline is committed through EnterTextAction.
		/// </summary>
		private void textBoxItem_LostFocus(object sender, EventArgs e)
		{
			if (InputBase.EscapePressed)
			{
				this.textBoxItem.Text = this.textOnGotFocus;
			}
			else if (string.Compare(this.textOnGotFocus, this.textBoxItem.Text) != 0)
			{
				EnterTextAction.OnExecute(this.textBoxItem.Text);
			}

			if (this.LostFocus != null)
				this.LostFocus(this, EventArgs.Empty);
		}

		/// <summary>
		/// Formats the number as this input would display it and commits it the same way as typed
		/// text.
		/// </summary>
		public void EnterText(double value)
		{
			string str = FormatValue(value);
			EnterTextAction.OnExecute(str);
		}

		bool isCleared;
		OptionValueType valueType;
		bool showSlider;
		bool updateOnSlide;
		ButtonItem sliderButtonItem;
		SliderItem sliderItem;
		string cachedString = string.Empty;
		double cachedValue;
		/// <summary>
		/// Raised by SetValue while it writes the slider value, and checked in
		/// sliderItem_ValueChanged.
		/// </summary>
		Flag ignoreSliderValueChanged = new Flag(false);
		/// <summary>
		/// Updated on focus and by every SetValue and ClearValue call, so only edits made by the
		/// user count as changes on lost focus.
		/// </summary>
		string textOnGotFocus;
		string customJournalActionName;
		double? minimumValue;
		double? maximumValue;
		FormatOptions lengthFormatOptions;
		const int maxTextWidth = 75;
		const int minTextWidth = 25;
		/// <summary>
		/// Built from the constant below as 10 to the power 2, which is 100.
		/// </summary>
		static double NonNegativeDoubleSliderMuliplier = Math.Pow(10, NonNegativeDoubleSliderDecimalPlaces);
		const int NonNegativeDoubleSliderDecimalPlaces = 2;
		TextBoxItem textBoxItem;
		/// <summary>
		/// Set here but not read anywhere in this class.
		/// </summary>
		protected bool ValidateIsCleared = true;
	}

    /// <summary>
    /// A button that, while pressed and dragged, reports an integer value equal to the value set
    /// through Value plus the horizontal drag distance in pixels.
    /// </summary>
    public class SliderDropDownButton : ButtonItem
    {
        private SliderCaption caption;
        private bool canExtend;
        private int value;
        private int initialValue;

        public bool CanExtend
        {
            get
            {
                return this.canExtend;
            }
            set
            {
                this.canExtend = value;
            }
        }

        public int Value
        {
            get
            {
                return this.value;
            }
            // Setting Value also sets the base that drag deltas are added to, so each drag is
            // relative to the last value set from code.
            set
            {
                this.value = this.initialValue = value;
            }
        }

        public event EventHandler OnValueChanging;

        /// <summary>
        /// Reports an intermediate value while dragging, for example a base of 10 with a delta of
        /// 35 gives 45.
        /// </summary>
        internal void InternalValueChanging(int delta)
        {
            this.value = this.initialValue + delta;
            if (this.OnValueChanging != null)
                this.OnValueChanging((object)this, (EventArgs)System.EventArgs.Empty);
        }

        public event EventHandler OnValueChanged;

        /// <summary>
        /// Reports the final value when the left button is released in the slider window.
        /// </summary>
        internal void InternalValueChanged(int delta)
        {
            this.value = this.initialValue + delta;
            if (this.OnValueChanged != null)
                this.OnValueChanged((object)this, (EventArgs)System.EventArgs.Empty);
        }

        /// <summary>
        /// The slider window is created on first use and centred under the button, 250 wide and 20
        /// high; without an owner or container control nothing is shown.
        /// </summary>
        public override void InternalMouseDown(MouseEventArgs objArg)
        {
            if (!this.Enabled)
                return;
            base.InternalMouseDown(objArg);
            if (this.caption == null)
                this.caption = new SliderCaption(this);
            Control control1 = this.GetOwner() as Control;
            if (control1 == null)
                control1 = this.ContainerControl as Control;
            if (control1 == null)
                return;
            this.caption.ShowWindow(control1.RectangleToScreen(this.Bounds), 250, 20);
        }

        /// <summary>
        /// Capture is requested through BeginInvoke so that it runs after the button's own mouse-up
        /// handling; from then on the slider window receives all mouse input until capture is lost.
        /// </summary>
        public override void InternalMouseUp(MouseEventArgs objArg)
        {
            if (!this.Enabled)
                return;
            base.InternalMouseUp(objArg);
            if (this.caption != null && this.caption.IsVisible)
                this.caption.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => this.caption.Capture = true));
        }

        /// <summary>
        /// A borderless, semi-transparent window that draws a track and thumb, turns cursor
        /// movement into deltas for its button, and hides itself whenever it loses mouse capture.
        /// </summary>
        private class SliderCaption : Form
        {
            private SliderDropDownButton button;
            private Rectangle initialWindowRect;
            private int delta;
            private bool isVisible;
            private int slideX;
            /// <summary>
            /// Static fields are shared by every instance, so the hook handle and the form it acts
            /// on always refer to the most recently shown window.
            /// </summary>
            private static int keyboardHook;
            private static Form This;
            /// <summary>
            /// The delegate is kept in a field so the garbage collector cannot reclaim it while
            /// native code still holds the hook callback.
            /// </summary>
            private UnsafeNativeMethods.HookProc KeyboardHookProcedure;

            public bool IsVisible => this.isVisible;

            internal SliderCaption(SliderDropDownButton button)
            {
                this.button = button;
                this.Size = new Size(0, 0);
                this.BackColor = System.Drawing.SystemColors.Window;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Opacity = 0.85;
                this.ShowInTaskbar = false;
                this.Text = string.Empty;
                this.DoubleBuffered = true;
                // Creating the control builds the window handle without showing it; SetWindowPos
                // in ShowWindow later sizes and places it.
                this.CreateControl();
            }

            /// <summary>
            /// Any loss of capture hides the window, whether from Escape, a mouse-up or a click
            /// outside it.
            /// </summary>
            protected override void OnMouseCaptureChanged(EventArgs e)
            {
                base.OnMouseCaptureChanged(e);
                this.HideWindow();
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                Point cursorPos = Cursor.Position;
                // Clicking outside the original window area releases capture, which hides the
                // window.
                if (!this.initialWindowRect.Contains(cursorPos))
                {
                    this.Capture = false;
                }
                else
                {
                    if (e.Button != MouseButtons.Left)
                        return;
                    this.slideX = this.PointToClient(cursorPos).X;
                    this.Refresh();
                    // The delta is the cursor's distance from the window centre; with a window at
                    // left 100 and width 250 the centre is 225, so a cursor at 260 gives 35.
                    this.delta = cursorPos.X - (this.initialWindowRect.Left + this.initialWindowRect.Width / 2);
                    this.button.InternalValueChanging(this.delta);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                Point cursorPos = Cursor.Position;
                // Capture is released, and the window hidden, before the final value is reported.
                this.Capture = false;
                if (e.Button != MouseButtons.Left)
                    return;
                this.delta = cursorPos.X - (this.initialWindowRect.Left + this.initialWindowRect.Width / 2);
                this.button.InternalValueChanged(this.delta);
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                if (e.Button != MouseButtons.Left)
                    return;
                Point cursorPos = Cursor.Position;
                this.slideX = this.PointToClient(cursorPos).X;
                // A window that can extend grows to include the cursor, for example a cursor 40
                // pixels left of the original left edge widens it by 40 on that side, while its
                // height and top stay fixed.
                if (this.button.CanExtend)
                {
                    int left = cursorPos.X < this.initialWindowRect.Left ? cursorPos.X : this.initialWindowRect.Left;
                    int width = cursorPos.X > this.initialWindowRect.Right ? cursorPos.X : this.initialWindowRect.Right;
                    int newWidth = width - left;
                    UnsafeNativeMethods.SetWindowPos(this.Handle, System.IntPtr.Zero, left, this.initialWindowRect.Top, newWidth, this.initialWindowRect.Height, 80U);
                }
                this.Refresh();
                // The delta is still measured from the centre of the original rectangle, not of
                // the widened window.
                this.delta = cursorPos.X - (this.initialWindowRect.Left + this.initialWindowRect.Width / 2);
                this.button.InternalValueChanging(this.delta);
            }

            internal void ShowWindow(Rectangle r, int width, int height)
            {
                // The working areas of all screens are merged so the window can be placed on any
                // monitor and is clamped to their combined bounds.
                Rectangle workingArea = Screen.AllScreens[0].WorkingArea;
                for (int index = 1; index < Screen.AllScreens.Length; ++index)
                    workingArea = Rectangle.Union(workingArea, Screen.AllScreens[index].WorkingArea);
                // Centres the window horizontally on the button, and vertically on a point half
                // the button height below its bottom edge.
                int x = r.Left + (r.Width - width) / 2;
                int y = r.Bottom + (r.Height - height) / 2;
                if (x < workingArea.Left)
                    x = workingArea.Left;
                if (x + width > workingArea.Right)
                    x = workingArea.Right - width;
                if (y < workingArea.Top)
                    y = workingArea.Top;
                if (y + height > workingArea.Bottom)
                    y = workingArea.Bottom - height;
                this.initialWindowRect = new Rectangle(x, y, width, height);
                this.slideX = this.initialWindowRect.Width / 2;
                UnsafeNativeMethods.SetWindowPos(this.Handle, System.IntPtr.Zero, this.initialWindowRect.Left, this.initialWindowRect.Top, this.initialWindowRect.Width, this.initialWindowRect.Height, 80U);
                SliderDropDownButton.SliderCaption.This = (Form)this;
                this.KeyboardHookProcedure = new UnsafeNativeMethods.HookProc(SliderDropDownButton.SliderCaption.KeyboardHookProc);
                // Installs a hook for the current thread only, whose callback is KeyboardHookProc.
                SliderDropDownButton.SliderCaption.keyboardHook = UnsafeNativeMethods.SetWindowsHookEx(2, this.KeyboardHookProcedure, System.IntPtr.Zero, (int)UnsafeNativeMethods.GetCurrentThreadId() );
                this.isVisible = true;
            }

            /// <summary>
            /// Removes the hook if one was set and shrinks the window to zero size instead of
            /// closing it, so the same instance can be shown again.
            /// </summary>
            internal void HideWindow()
            {
                if (SliderDropDownButton.SliderCaption.keyboardHook != 0)
                    UnsafeNativeMethods.UnhookWindowsHookEx(SliderDropDownButton.SliderCaption.keyboardHook);
                UnsafeNativeMethods.SetWindowPos(this.Handle, System.IntPtr.Zero, 0, 0, 0, 0, 144U);
                this.isVisible = false;
            }

            /// <summary>
            /// Draws a two-pixel light gray line across the middle, the thumb image centred on
            /// slideX, and a gray border.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                Rectangle clientRectangle = this.ClientRectangle;
                using (Pen pen = new Pen(System.Drawing.Color.LightGray))
                {
                    e.Graphics.DrawLine(pen, 0, clientRectangle.Height / 2 - 1, clientRectangle.Width, clientRectangle.Height / 2 - 1);
                    e.Graphics.DrawLine(pen, 0, clientRectangle.Height / 2, clientRectangle.Width, clientRectangle.Height / 2);
                }

                Point location = new Point(this.slideX, 2);
                // Without extension the thumb centre is kept between 1 and the client width minus
                // 1 so it stays inside the window.
                if (!this.button.canExtend)
                {
                    if (location.X <= 0)
                        location.X = 1;
                    if (location.X >= clientRectangle.Width)
                        location.X = clientRectangle.Width - 1;
                }
                location.X -= global::OblaLio.Properties.ImageResources.slider.Width / 2;
                e.Graphics.DrawImage((System.Drawing.Image)global::OblaLio.Properties.ImageResources.slider, location);
                using (Pen pen = new Pen(System.Drawing.Color.Gray))
                    e.Graphics.DrawRectangle(pen, clientRectangle.Left, clientRectangle.Top, clientRectangle.Width - 1, clientRectangle.Height - 1);
            }

            /// <summary>
            /// When the hook reports key code 27, capture is released through BeginInvoke, which
            /// hides the window, and returning 1 stops the key from being passed on; everything
            /// else goes to the next hook.
            /// </summary>
            public static int KeyboardHookProc(int nCode, System.IntPtr wParam, System.IntPtr lParam)
            {
                if (nCode >= 0 )
                {
                    if (wParam.ToInt32() == 27)
                    {
                        SliderDropDownButton.SliderCaption.This.BeginInvoke((System.Windows.Forms.MethodInvoker)(() => SliderDropDownButton.SliderCaption.This.Capture = false));
                        return 1;
                    }
                }
                return UnsafeNativeMethods.CallNextHookEx(SliderDropDownButton.SliderCaption.keyboardHook, nCode, wParam, lParam);
            }
        }
    }
}
