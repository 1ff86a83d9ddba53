/*
 * Pairs a numeric text box with a check box or radio button tied to a named UI command, and
 * presents both as one input. The inner ToolOptionsNumericInputViewModel does all numeric work;
 * its property changes and events are re-raised with this object as sender, and the value members
 * forward to it. Check state is held in _Checked and in the command. The command's Update handler
 * pulls the command's state in and enables the text box to match. Toggling through Execute pushes
 * the new state out to the command and reports a value change. The updating flag keeps a pulled
 * state from being written back to the command.
 */
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Options;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.ComponentModel;

namespace OblaLio.ViewModels.Options
{
    using OptionValueType = OblaLio.UserInterface.OptionValueType;

	/// <summary>
	/// Tool options numeric input with a checkbox.
	/// </summary>
	internal class ToolOptionsCheckedTextBoxViewModel : ToolOptionsBaseViewModel, IToolOptionsCheckedTextBoxViewModel, IInputOptionWithCheck
	{

		#region Fields

		/// <summary>
		/// The command named in the constructor, or null when UICommandManager returns none; in
		/// that case the check state lives only in _Checked.
		/// </summary>
		private readonly UICommand check;
		/// <summary>
		/// Marks a sync that comes from the command, so the Checked setter neither writes back to
		/// it nor raises CheckedChanged.
		/// </summary>
		private Flag updating;
		private bool _Checked;
		private readonly IToolOptionsCheckBoxViewModel _CheckBox;
		private readonly ToolOptionsNumericInputViewModel _TextBox;

		#endregion

		/// <summary>
		/// A numeric text box (as ToolOptionsNumericInputViewModel builds it) after a check box, or
		/// a radio button with isRadioButton, for the UI command checkUICommandName; the text box is
		/// enabled only while that command is checked.
		/// </summary>
		public ToolOptionsCheckedTextBoxViewModel(OptionValueType valueType, string label, bool showSlider, bool updateOnSlide, string checkUICommandName, string journalActionName, IHasIsActive hasIsActive, bool isRadioButton)
		{
			updating = new Flag();
			_TextBox = new ToolOptionsNumericInputViewModel(valueType, label, showSlider, updateOnSlide, journalActionName, hasIsActive);
			// Each inner event is re-raised with this object as sender, so listeners need only
			// hold the wrapper.
			_TextBox.PropertyChanged += routed_PropertyChanged;
			_TextBox.ValueChanged += routed_ValueChanged;
			_TextBox.PreValidate += routed_PreValidate;
			_TextBox.ValidationChange += routed_ValidationChange;
			_TextBox.EnterPreview += routed_EnterPreview;
			_TextBox.LeavePreview += routed_LeavePreview;
			_CheckBox = new ToolOptionsCheckBoxViewModel(checkUICommandName, isRadioButton);
			check = UICommandManager.Instance.GetUICommand(checkUICommandName);
			if (check != null)
			{
				check.Execute += Check_Execute;
				check.Update += Check_Update;
				// Runs one update right away so the check state and the text box's Enabled match
				// the command before any user action.
				Check_Update(check, EventArgs.Empty);
			}
		}

		#region Methods

		private void routed_LeavePreview(object sender, EventArgs e)
		{
			if (LeavePreview != null)
			{
				LeavePreview(this, e);
			}
		}

		private void routed_EnterPreview(object sender, EventArgs e)
		{
			if (EnterPreview != null)
			{
				EnterPreview(this, e);
			}
		}

		private void routed_ValidationChange(object sender, EventArgs e)
		{
			if (ValidationChange != null)
			{
				ValidationChange(this, e);
			}
		}

		private void routed_PreValidate(object sender, PreValidationEventArgs e)
		{
			if (PreValidate != null)
			{
				PreValidate(this, e);
			}
		}

		private void Check_Update(object sender, EventArgs e)
		{
			// Pulls the command's state in under the updating flag, so the Checked setter only
			// notifies and skips both the write-back and CheckedChanged. The text box is enabled
			// exactly when the command is checked.
			UICommand command = (UICommand)sender;
			using (new SetFlag(updating, true))
			{
				if (Checked != command.Checked)
				{
					Checked = command.Checked;
				}
				if (_TextBox != null)
				{
					_TextBox.Enabled = command.Checked;
				}
			}
		}

		private void Check_Execute(object sender, UICommandEventArgs e)
		{
			// Toggles with updating clear, so the setter writes the new state to the command and
			// raises CheckedChanged. OnUpdate then lets update handlers such as Check_Update
			// re-enable or disable the text box. ValueChanged reports the toggle as a change of
			// the combined input.
			UICommand command = (UICommand)sender;
			Checked = !Checked;
			command.OnUpdate(null, UICommandOnUpdateEventArgs.CreateFromAllUpdaters());

			if (ValueChanged != null)
			{
				ValueChanged(this, new EventArgs());
			}
		}

		#endregion

		#region Interface Properties

		/// <summary>
		/// Goes through the TextBox interface, while the members below use TextBoxInternal; both
		/// reach the same _TextBox instance.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return TextBox.ReadOnly;
			}
			set
			{
				TextBox.ReadOnly = value;
			}
		}

		public double? MinimumValue
		{
			get
			{
				return TextBoxInternal.MinimumValue;
			}
			set
			{
				TextBoxInternal.MinimumValue = value;
			}
		}

		public double? MaximumValue
		{
			get
			{
				return TextBoxInternal.MaximumValue;
			}
			set
			{
				TextBoxInternal.MaximumValue = value;
			}
		}

		public OptionValueType ValueType
		{
			get { return TextBoxInternal.ValueType; }
		}

		public void Focus()
		{
			TextBoxInternal.Focus();
		}

		public void ClearValue()
		{
			TextBoxInternal.ClearValue();
		}

		public double Value
		{
			get { return TextBoxInternal.Value; }
			set { TextBoxInternal.Value = value; }
		}

		public void SetValue(double value)
		{
			TextBoxInternal.SetValue(value);
		}

		public bool Validate()
		{
			return TextBoxInternal.Validate();
		}

		public event EventHandler ValueChanged;

		public bool Checked
		{
			get
			{
				// evaluate the check state because OblaLio sets this independently of the ViewModel property in some
				// circumstances, resulting in state de-sync
				if (check != null && this._Checked != check.Checked)
				{
					// Re-syncs under the updating flag, so reading Checked can raise a Checked
					// property notification but never CheckedChanged or a write back to the
					// command.
					using (new SetFlag(updating, true))
					{
						Checked = check.Checked;
					}
				}
				return this._Checked;
			}
			set
			{
				if (this._Checked != value)
				{
					this._Checked = value;
					// Only a change made here, not one pulled from the command, is pushed to the
					// command and reported through CheckedChanged; the property notification fires
					// in both cases.
					if (!updating.Value && check != null)
					{
						check.Checked = this._Checked;
					}
					Notify("Checked");
					if (!updating.Value && CheckedChanged != null)
					{
						CheckedChanged(this, new EventArgs());
					}
				}
			}
		}

		public event EventHandler CheckedChanged;

		public event EventHandler<PreValidationEventArgs> PreValidate;

		public event EventHandler ValidationChange;

		public event EventHandler EnterPreview;

		public event EventHandler LeavePreview;

		#endregion

		#region Bound Properties

		public IToolOptionsCheckBoxViewModel CheckBox
		{
			get { return _CheckBox; }
		}

		private ToolOptionsCheckBoxViewModel CheckBoxInternal
		{
			get { return CheckBox as ToolOptionsCheckBoxViewModel; }
		}

		public IToolOptionsNumericInputViewModel TextBox
		{
			get { return _TextBox; }
		}

		private ToolOptionsNumericInputViewModel TextBoxInternal
		{
			// The cast cannot fail, since _TextBox is created as a
			// ToolOptionsNumericInputViewModel and is readonly.
			get { return TextBox as ToolOptionsNumericInputViewModel; }
		}

		public LengthFormatOptions LengthFormatOptions
		{
			get { return TextBoxInternal.LengthFormatOptions; }
			set { TextBoxInternal.LengthFormatOptions = value; }
		}

		public int? DecimalPlaces
		{
			get { return TextBoxInternal.DecimalPlaces; }
			set { TextBoxInternal.DecimalPlaces = value; }
		}

		public IHasIsActive Owner
		{
			get { return TextBoxInternal.Owner; }
			set { TextBoxInternal.Owner = value; }
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);

			if (disposing)
			{
				// The command comes from UICommandManager.Instance and is not owned here, so it is
				// only unsubscribed; otherwise its Execute and Update would still reach this
				// object.
				if (check != null)
				{
					check.Execute -= Check_Execute;
					check.Update -= Check_Update;
				}
				if (_TextBox != null)
				{
					_TextBox.PropertyChanged -= routed_PropertyChanged;
					_TextBox.ValueChanged -= routed_ValueChanged;
					_TextBox.PreValidate -= routed_PreValidate;
					_TextBox.ValidationChange -= routed_ValidationChange;
					_TextBox.EnterPreview -= routed_EnterPreview;
					_TextBox.LeavePreview -= routed_LeavePreview;
				}
			}
		}

		private void routed_ValueChanged(object sender, EventArgs e)
		{
			if (ValueChanged != null)
			{
				// Re-raised with this object as sender and fresh EventArgs, the same way
				// Check_Execute reports a toggle.
				ValueChanged(this, new EventArgs());
			}
		}

		private void routed_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Republishes the inner property name unchanged, so bindings to names such as Value or
			// Text on this object follow the text box.
			Notify(e.PropertyName);
		}
	}
}
