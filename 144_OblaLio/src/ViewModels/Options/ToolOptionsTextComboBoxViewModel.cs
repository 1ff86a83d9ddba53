using System;
using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.UserInterface;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
	/// <summary>
	/// View Model for a ComboBox that deals with String values
	/// </summary>
	internal class ToolOptionsTextComboBoxViewModel : ToolOptionsComboBoxViewModel<string>
	{
		public ToolOptionsTextComboBoxViewModel(ICollection<string> values, 
			string label, string journalActionName, IHasIsActive hasIsActive)
			: base(label, journalActionName, hasIsActive)
		{
			Initialize(values);
		}

		/// <summary>
		/// Journal text is the item itself. Text that is not in the list still becomes the value,
		/// and SelectedIndex then reads -1.
		/// </summary>
		protected override string ConvertString(String value)
		{
			return value;
		}
	}
}
