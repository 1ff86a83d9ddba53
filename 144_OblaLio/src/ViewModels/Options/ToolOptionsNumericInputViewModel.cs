/*
 * Keeps a double value and its formatted text in step for a tool-option input, with optional
 * bounds, an optional drop-down slider and journaled text entry. Typed text goes from the Text
 * setter through a journal action, whose Execute handler runs PreValidate and parses the text in
 * SetValue(string). There, values outside a bound throw, and the error is stored in TextError and
 * rethrown to the caller of the setter. SetValue(double) clamps instead, and Value assigns as
 * given. Validate raises ValidateText under the validating flag, during which the Text setter
 * applies text directly without the journal. The slider either tracks the value within the bounds
 * or, when a bound is missing, adds a scaled offset to the value held when a drag began.
 */
using OblaLio.UserInterface;
using System;
using System.ComponentModel;
using OblaLio.Geometry;
using OblaLio.Numeric;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.Properties;
using OblaLio.Journal;

namespace OblaLio.ViewModels.Options
{
	using OptionValueType = OblaLio.UserInterface.OptionValueType;

	/// <summary>
	/// IsUserModified is cleared by value changes made outside user actions and set by typed text
	/// and slider moves; IsCleared and DefaultValue drive IsDefault.
	/// </summary>
	internal class ToolOptionsNumericInputViewModel : ToolOptionsBaseViewModel, IToolOptionsNumericInputViewModel, INumericInputOptionWithDefault
	{
		private bool _ReadOnly;
		private double? _MinimumValue;
		private double? _MaximumValue;
		private OptionValueType _ValueType;
		private double _Value;
		private IToolOptionsDropdownSliderViewModel<double> _Slider;
		private IToolOptionsLabelViewModel _Label;
		private readonly JournalExecutableAction enterTextAction;
		/// <summary>
		/// Gates the text action's Execute handler; the Owner setter swaps it, but the slider keeps
		/// the instance given to the constructor.
		/// </summary>
		private IHasIsActive hasIsActive;

		/// <summary>INumericInputOption.Owner: the owner whose IsActive says whether the input takes part.</summary>
		public IHasIsActive Owner { get { return hasIsActive; } set { hasIsActive = value; } }
		/// <summary>
		/// Exception caught in TextEntered while userInitiated is set; the Text setter reads it
		/// right after running the action, clears it and rethrows it.
		/// </summary>
		private Exception TextError;
		/// <summary>
		/// Set while a change comes from the user (typed text or a slider move), so
		/// SetValue(double) and the Value setter leave IsUserModified alone and TextEntered records
		/// errors.
		/// </summary>
		private Flag userInitiated;
		/// <summary>
		/// Value held when a slider drag began; set once per drag by SliderValueBeforeChange and
		/// cleared by SliderValueChanged.
		/// </summary>
		private double? _initialSliderValue;
		private string _Text;
		private Length.FormatOptions _FormatOptions;
		private int? _DecimalPlaces;
		private string _ConflictHint;
		private bool _HasConflicts;
		protected bool _IsUserModified;
		/// <summary>
		/// Set during Validate; text then bypasses the journal and leaves IsUserModified, IsCleared
		/// and ValidationChange untouched.
		/// </summary>
		private Flag validating;

		/// <summary>
		/// A label and a numeric text box of valueType; entered text is journaled under
		/// journalActionName and replayed only while hasIsActive is active. With showSlider a
		/// drop-down slider (journaled under the action name with "Slider" appended) moves the value:
		/// while it is dragged with updateOnSlide, otherwise when the drag ends.
		/// </summary>
		public ToolOptionsNumericInputViewModel(OptionValueType valueType, string label, bool showSlider, bool updateOnSlide, string journalActionName, IHasIsActive hasIsActive)
		{
			_ValueType = valueType;
			this.hasIsActive = hasIsActive;
			userInitiated = new Flag();
			validating = new Flag();
			enterTextAction = new JournalExecutableAction(journalActionName);
			enterTextAction.Execute += EnterTextAction_Execute;
			Label = new ToolOptionsLabelViewModel(label);
			if (showSlider)
			{
				// The slider's journal name is the text action's name with Slider appended, so the
				// two are recorded apart.
				ToolOptionsDropdownSliderViewModel<double> slider = new ToolOptionsDropdownSliderViewModel<double>(journalActionName + "Slider", hasIsActive);
				slider.ValueBeforeChange += SliderValueBeforeChange;
				// With updateOnSlide the value follows each ValueChanging during the drag;
				// otherwise only the final ValueChanged applies it. In that case
				// SliderValueChanging is subscribed before SliderValueChanged, and handlers run in
				// subscription order, so the offset is applied before _initialSliderValue is
				// cleared.
				if (updateOnSlide)
				{
					slider.ValueChanging += SliderValueChanging;
				}
				else
				{
					slider.ValueChanged += SliderValueChanging;
				}
				slider.ValueChanged += SliderValueChanged;
				Slider = slider;
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				if (enterTextAction != null)
				{
					enterTextAction.Execute -= EnterTextAction_Execute;
				}
				if (Slider != null)
				{
					ToolOptionsDropdownSliderViewModel<double> slider = Slider as ToolOptionsDropdownSliderViewModel<double>;
					if (slider != null)
					{
						slider.ValueChanging -= SliderValueChanging;
						slider.ValueChanged -= SliderValueChanged;
						slider.ValueBeforeChange -= SliderValueBeforeChange;
					}
					// The slider and label are created by this object, so they are disposed here
					// too.
					Slider.Dispose();
				}
				if (Label != null)
				{
					Label.Dispose();
				}
			}
		}

		private void EnterTextAction_Execute(object sender, JournalActionEventArgs e)
		{
			// Text is ignored while the owner is inactive, and any call without exactly one
			// parameter is ignored.
			if (!hasIsActive.IsActive)
			{
				return;
			}
			if (e.Parameters.Length == 1)
			{
				string text = e.Parameters[0];
				TextEntered(text);
			}
		}

		private void TextEntered(string text)
		{
			try
			{
				// PreValidate handlers may replace the text, ask for a forced change or choose
				// IsUserModified; without handlers the text is used as typed.
				PreValidationEventArgs preValidationEventArgs = new PreValidationEventArgs(text);
				if (PreValidate != null)
				{
					PreValidate(this, preValidationEventArgs);
					text = preValidationEventArgs.NewValue;
				}
				SetValue(text, preValidationEventArgs.ForceValueChanged);
				// Reformats from the stored value, so the text shows the formatted form even when
				// parsing failed quietly or left the value unchanged.
				SetText(Value);
				if (!validating.Value)
				{
					// Outside validation a PreValidate choice on IsUserModified wins; when it gave
					// none, the inner assignment sets it to true.
					IsUserModified = preValidationEventArgs.IsUserModified ?? (IsUserModified = true);
					IsCleared = false;
				}
			}
			catch (Exception ex)
			{
				// Errors are kept only for a call made from the Text setter; when the action runs
				// by any other path they are dropped.
				if (userInitiated.Value)
				{
					TextError = ex;
				}
			}
		}

		private void UpdateSliderValue()
		{
			using (new SetFlag(userInitiated, true))
			{
				// An infinite slider reports an offset, not a position. With a value of 5 when the
				// drag began, a slider value of 20 and a length factor of 10, the new value is 5 +
				// 20 / 10 = 7. The factor applies only to the length types; others use 1. The cast
				// of _initialSliderValue relies on SliderValueBeforeChange having run first.
				if (Slider.Infinite)
				{
					double factor = 1.0;
					switch (ValueType)
					{
						case OptionValueType.Length:
						case OptionValueType.LengthPositive:
							factor = Units.Default.LengthProperties.Factor;
							break;
					}
					SetValue((double)_initialSliderValue + Slider.Value / factor);
				}
				else
				{
					SetValue(Slider.Value);
				}
				// ValueChanged is raised here because SetValue(double) does not raise it; the
				// change also counts as made by the user.
				ValueChanged?.Invoke(this, new EventArgs());
				IsUserModified = true;
			}
		}

		private void SliderValueBeforeChange(object sender, EventArgs e)
		{
			// Only the first before-change of a drag is kept, so offsets stay relative to the
			// drag's start.
			if (!_initialSliderValue.HasValue)
			{
				_initialSliderValue = Value;
			}
		}

		private void SliderValueChanging(object sender, EventArgs e)
		{
			UpdateSliderValue();
		}

		private void SliderValueChanged(object sender, EventArgs e)
		{
			_initialSliderValue = null;
		}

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
					this.Notify("ReadOnly");
				}
			}
		}

		private void EvaluateIsInfinite()
		{
			if (Slider != null)
			{
				// A missing bound makes the slider infinite, which puts UpdateSliderValue in
				// offset mode and stops SetValue(double) from moving the slider.
				Slider.Infinite = !MinimumValue.HasValue || !MaximumValue.HasValue;
			}
		}

		public double? MinimumValue
		{
			get
			{
				return _MinimumValue;
			}
			set
			{
				if (_MinimumValue != value)
				{
					_MinimumValue = value;
					if (Slider != null)
					{
						// Without a minimum the slider falls back to 0; the maximum setter falls
						// back to 100 the same way.
						Slider.Minimum = value.HasValue ? value.Value : 0;
					}
					Notify("MinimumValue");
					EvaluateIsInfinite();
					// Changing a bound does not clamp the current value; it only reruns Validate
					// and raises ValidationChange.
					Validate();
					NotifyValidationChange();
				}
			}
		}

		public double? MaximumValue
		{
			get
			{
				return _MaximumValue;
			}
			set
			{
				if (_MaximumValue != value)
				{
					_MaximumValue = value;
					if (Slider != null)
					{
						Slider.Maximum = value.HasValue ? value.Value : 100;
					}
					this.Notify("MaximumValue");
					EvaluateIsInfinite();
					Validate();
					NotifyValidationChange();
				}
			}
		}

		public OptionValueType ValueType
		{
			get
			{
				return _ValueType;
			}
			private set
			{
				if (_ValueType != value)
				{
					_ValueType = value;
					this.Notify("ValueType");
				}
			}
		}

		public void SetValue(double value)
		{
			// Clamps rather than rejects: with bounds 0 and 10, 12 becomes 10 and -3 becomes 0.
			if (MinimumValue.HasValue && value < MinimumValue.Value)
			{
				value = MinimumValue.Value;
			}
			else if (MaximumValue.HasValue && value > MaximumValue.Value)
			{
				value = MaximumValue.Value;
			}
			_Value = value;
			SetText(value);
			// Unlike the Value setter, this raises no ValueChanged; a call not made by the user
			// also resets IsUserModified.
			if (!userInitiated.Value)
			{
				IsUserModified = false;
			}
			if (Slider != null && !Slider.Infinite)
			{
				Slider.SetValue(value);
			}
			this.Notify("Value");
		}

		public void Focus()
		{
		}

		public virtual bool IsCleared { get; private set; }

		public virtual void ClearValue()
		{
			// Empties text and value without raising ValueChanged. Setting DefaultValue to null
			// does not call SetValue, so the 0 stays. IsCleared stays true until text is entered
			// outside validation.
			_Text = string.Empty;
			_Value = 0d;
			DefaultValue = null;
			Notify("Value");
			Notify("Text");
			IsUserModified = false;
			IsCleared = true;
		}

		public double Value
		{
			get
			{
				return _Value;
			}
			set
			{
				// Assigns without clamping and, unlike SetValue(double), raises ValueChanged and
				// moves the slider even when it is infinite.
				if (_Value != value)
				{
					_Value = value;
					SetText(value);
					if (Slider != null)
					{
						Slider.SetValue(value);
					}
					this.Notify("Value");
					ValueChanged?.Invoke(this, new EventArgs());
					if (!userInitiated.Value)
					{
						IsUserModified = false;
					}
				}
			}
		}

		public event EventHandler ValueChanged;
		public event EventHandler<PreValidationEventArgs> PreValidate;
		public event EventHandler<ValidationEventArgs> ValidateText;
		public event EventHandler ValidationChange;

		private void NotifyValidationChange()
		{
			if (ValidationChange != null)
			{
				ValidationChange(this, new EventArgs());
			}
		}

		public IToolOptionsDropdownSliderViewModel<double> Slider
		{
			get
			{
				return _Slider;
			}
			private set
			{
				if (_Slider != value)
				{
					_Slider = value;
					this.Notify("Slider");
				}
			}
		}

		private ToolOptionsDropdownSliderViewModel<double> SliderInternal
		{
			get
			{
				return Slider as ToolOptionsDropdownSliderViewModel<double>;
			}
		}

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
					this.Notify("Label");
				}
			}
		}

		public string Text
		{
			get
			{
				return _Text;
			}
			set
			{
				// Null or empty text never changes the value; outside validation it only
				// re-announces Text, so the view shows the last formatted text again.
				if (!String.IsNullOrEmpty(value))
				{
					try
					{
						if (_Text != value)
						{
							// userInitiated makes TextEntered keep any error in TextError instead
							// of dropping it.
							using (new SetFlag(userInitiated, true))
							{
								TextError = null;
								if (validating.Value)
								{
									TextEntered(value);
								}
								else
								{
									// The journal action's Execute handler calls TextEntered;
									// TextError is read right after OnExecute returns and rethrown
									// to the caller.
									enterTextAction.OnExecute(new string[] { value });
								}
								if (TextError != null)
								{
                                    var teCopy = TextError;
                                    TextError = null;
                                    throw teCopy;
								}
							}
						}
					}
					finally
					{
						// ValidationChange is raised even when the setter throws, so error
						// displays refresh either way.
						if (!validating.Value)
						{
							NotifyValidationChange();
						}
					}
				}
				else if (!validating.Value)
				{
					Notify("Text");
				}
			}
		}

		private void SetText(double value)
		{
			// Notify runs even when the text is unchanged, so a view that holds edited text is
			// told to show the formatted text again.
			string text = ToolOptionsHelper.FormatValue(ValueType, FormatOptions, value, DecimalPlaces);
			if (_Text != text)
			{
				_Text = text;
			}
			this.Notify("Text");
		}

		protected virtual void SetValue(string text, bool forceValueChange = false)
		{
			// Empty text changes nothing; with forceValueChange it still raises Value and
			// ValueChanged. It returns before the IsDefault notification.
			if (String.IsNullOrEmpty(text))
			{
				if (forceValueChange)
				{
					this.Notify("Value");
					ValueChanged?.Invoke(this, new EventArgs());
				}
				return;
			}
			double value;
			// Text that does not parse leaves the value as it was and raises no error. Only parsed
			// values beyond a bound throw, with the bound formatted like the value in the message;
			// unlike SetValue(double), nothing is clamped.
			if (ToolOptionsHelper.TryGetValue(ValueType, text, out value))
			{
                if (MaximumValue.HasValue && Accuracy.CompareDoubles(value, MaximumValue.Value) > 0)
                {
                    throw new FormatException(String.Format(Resources.InvalidValueLargerThanMaximum, ToolOptionsHelper.FormatValue(ValueType, FormatOptions, MaximumValue.Value, DecimalPlaces)));
                }
                if (MinimumValue.HasValue && Accuracy.CompareDoubles(value, MinimumValue.Value) < 0)
                {
                    throw new FormatException(String.Format(Resources.InvalidValueSmallerThanMinimum, ToolOptionsHelper.FormatValue(ValueType, FormatOptions, MinimumValue.Value, DecimalPlaces)));
                }
				// forceValueChange raises the change even for an equal value.
				if (_Value != value || forceValueChange)
				{
					_Value = value;
					Notify("Value");
					if (_Slider != null)
					{
						_Slider.SetValue(value);
					}
					ValueChanged?.Invoke(this, new EventArgs());
				}
			}
			Notify("IsDefault");
		}

		public Length.FormatOptions FormatOptions
		{
			get
			{
				return _FormatOptions;
			}
			set
			{
				if (_FormatOptions != value)
				{
					_FormatOptions = value;
					Notify("FormatOptions");
				}
			}
		}

		public LengthFormatOptions LengthFormatOptions
		{
			get
			{
				return
					(FormatOptions.AllowNegative ? LengthFormatOptions.AllowNegative : 0) |
					(FormatOptions.AddDelimiters ? LengthFormatOptions.AddDelimiters : 0) |
					(FormatOptions.ForceSpaceFractionSeparator ? LengthFormatOptions.ForceSpaceFractionSeparator : 0) |
					(FormatOptions.RoundDecimalValue ? LengthFormatOptions.RemoveLastIntDigit : 0);
			}
			set
			{
				// The getter reads RoundDecimalValue as RemoveLastIntDigit. The setter takes
				// OverrideDecimalPlaces from Length.FormatOptions.Default, so a value set here
				// does not keep the current one.
				FormatOptions = new Length.FormatOptions
					(
						(value & LengthFormatOptions.AllowNegative) != 0,
						(value & LengthFormatOptions.ForceSpaceFractionSeparator) != 0,
						(value & LengthFormatOptions.RemoveLastIntDigit) != 0,
						Length.FormatOptions.Default.OverrideDecimalPlaces,
						(value & LengthFormatOptions.AddDelimiters) != 0
					);
			}
		}

		public int? DecimalPlaces
		{
			get
			{
				return _DecimalPlaces;
			}
			set
			{
				if (_DecimalPlaces != value)
				{
					_DecimalPlaces = value;
					Notify("DecimalPlaces");
				}
			}
		}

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

		public bool Validate()
		{
			// Several ValidateText handlers share one ValidationEventArgs, and its final IsValid
			// is returned; with no handlers the input counts as valid.
			using (new SetFlag(validating, true))
			{
				if (ValidateText != null)
				{
					ValidationEventArgs e = new ValidationEventArgs();
					ValidateText(this, e);
					return e.IsValid;
				}
			}
			return true;
		}

		private double? _DefaultValue;
		public double? DefaultValue
		{
			get
			{
				return _DefaultValue;
			}
			set
			{
				if (_DefaultValue != value)
				{
					_DefaultValue = value;
					if (_DefaultValue.HasValue)
					{
						// A new default is applied at once through SetValue(double), so it is
						// clamped and resets IsUserModified unless the user is acting.
						SetValue(_DefaultValue.Value);
					}
					Notify("DefaultValue");
					Notify("IsDefault");
				}
			}
		}

		public bool IsDefault
		{
			get
			{
				// A cleared input counts as default while the watermark is shown, even with no
				// DefaultValue.
				if (_ShowDefaultWatermark && IsCleared)
				{
					return true;
				}
				if (!_DefaultValue.HasValue)
				{
					return false;
				}
				// Each type compares with its own Accuracy check; only Ratio needs exact equality.
				switch (ValueType)
				{
					case OptionValueType.Angle:
						return Accuracy.EqualAngles(_DefaultValue.Value, Value);
					case OptionValueType.Area:
						return Accuracy.EqualAreas(_DefaultValue.Value, Value);
					case OptionValueType.Length:
					case OptionValueType.LengthPositive:
						return Accuracy.EqualLengths(_DefaultValue.Value, Value);
					case OptionValueType.Ratio:
						return _DefaultValue.Value == Value;
					case OptionValueType.RealNumberPositive:
					case OptionValueType.Mass:
					case OptionValueType.Volume:
					case OptionValueType.Time:
						return Accuracy.EqualDoubles(_DefaultValue.Value, Value);
					default:
						return Accuracy.EqualDoubles(_DefaultValue.Value, Value);
				}
			}
		}

		private bool _ShowDefaultWatermark;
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

		private string _WatermarkDisplayText;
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

		public event ValidatingInputPreviewEvent OnPreview;
		public event EventHandler EnterPreview;
		public event EventHandler LeavePreview;
		private bool _Previewing;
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
					// OnPreview gets the start or end action first, and EnterPreview or
					// LeavePreview follows.
					if (OnPreview != null)
					{
						OnPreview(this, value ? PreviewAction.OnPreviewStart : PreviewAction.OnPreviewEnd);
					}
					if (value && EnterPreview != null)
					{
						EnterPreview(this, new EventArgs());
					}
					if (!value && LeavePreview != null)
					{
						LeavePreview(this, new EventArgs());
					}
				}
			}
		}
	}
}
