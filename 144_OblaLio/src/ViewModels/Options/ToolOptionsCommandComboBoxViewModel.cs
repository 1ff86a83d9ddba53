using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Options
{
	/// <summary>
	/// View Model for a ComboBox whose items are UI commands (a tool's list of command options)
	/// </summary>
	internal class ToolOptionsCommandComboBoxViewModel : ToolOptionsComboBoxViewModel<UICommand>, IComboExtendedOption<UICommand>
	{
		public ToolOptionsCommandComboBoxViewModel(ICollection<UICommand> values,
			string label, string journalActionName, IHasIsActive hasIsActive)
			: base(label, journalActionName, hasIsActive)
		{
			Initialize(values);
		}

		/// <summary>
		/// Journal text is the command's text as the combo writes it; text of no listed command
		/// gives null.
		/// </summary>
		protected override UICommand ConvertString(String value)
		{
			return Values.FirstOrDefault(c => Convert.ToString(c) == value);
		}

		/// <summary>
		/// Replaces the items, keeping the current command selected when it is still listed.
		/// </summary>
		public void UpdateItems(ICollection<UICommand> values)
		{
			SetItems(values, Value);
		}

		/// <summary>
		/// Selects the command at the index without reporting a change; an index outside the list
		/// leaves the selection as it is.
		/// </summary>
		public void UpdateIndex(int newIndex)
		{
			if (Values != null && newIndex >= 0 && newIndex < Values.Count)
			{
				SetValue(Values[newIndex]);
			}
		}
	}
}
