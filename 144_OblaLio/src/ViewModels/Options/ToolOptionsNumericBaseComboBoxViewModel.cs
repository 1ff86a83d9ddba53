/*
 * Provides a combo box over nullable doubles. Each value is displayed by Length.Format or
 * Angle.Format according to valueType, and by ToString otherwise. Journaled text is read back by
 * ConvertString. ToolOptionsNumericComboBoxViewModel only passes its arguments through to this
 * class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using RalvoLio.ViewModels.Options;
using System.Globalization;

namespace OblaLio.ViewModels.Options
{
	/// <summary>
	/// View Model for a ComboBox that deals with Numeric values "40.0", etc.
	/// </summary>
	internal class ToolOptionsNumericBaseComboBoxViewModel : ToolOptionsComboBoxViewModel<double?>
	{
		/// <summary>
		/// Chooses how values are formatted for display and which fallback parser ConvertString
		/// uses.
		/// </summary>
		private NumericComboValueType valueType;

		public ToolOptionsNumericBaseComboBoxViewModel(ICollection<double?> values, NumericComboValueType valueType, 
			string label, string journalActionName, IHasIsActive hasIsActive)
			: base(label, journalActionName, hasIsActive)
		{
			this.valueType = valueType;

			Initialize(values);
		}

		protected override string ConvertToInternal(double? value)
		{
			if (value == null)
			{
				return null;
			}
			switch (valueType)
			{
				case NumericComboValueType.Length:
					return Length.Format((double)Convert.ChangeType(value, typeof(double)));
				case NumericComboValueType.Angle:
					return Angle.Format((double)Convert.ChangeType(value, typeof(double)));
			}
			// Any value type other than Length or Angle is displayed with plain ToString.
			return base.ConvertToInternal(value);
		}

		protected override double? ConvertString(String value)
		{
			double val;
			// The text is first parsed as a plain number in the current culture, so "40.0" gives
			// 40 where '.' is the decimal separator. If that fails, ToolOptionsHelper.TryGetValue
			// is tried for the value type. If both fail, null is returned, and
			// EnterTextAction_Execute then selects null.
			if (Double.TryParse(value, NumberStyles.Any, CultureInfo.CurrentCulture, out val))
			{
				return val;
			}
			if (ToolOptionsHelper.TryGetValue(valueType, value, out val))
			{
				return val;
			}
			return null;
		}
	}

	/// <summary>
	/// View Model for a ComboBox that deals with Numeric values "40.0"
	/// </summary>
	internal class ToolOptionsNumericComboBoxViewModel : ToolOptionsNumericBaseComboBoxViewModel
	{
		public ToolOptionsNumericComboBoxViewModel(ICollection<double?> values, NumericComboValueType valueType, 
			string label, string journalActionName, IHasIsActive hasIsActive)
			: base(values, valueType, label, journalActionName, hasIsActive)
		{
		}
	}
}
