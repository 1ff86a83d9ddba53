using System;
using OblaLio.UICommands;
using OblaLio.Xsd;
using OblaLio.Journal;
using RalvoLio.ViewModels.Options;
using RalvoLio.ViewModels;
using System.Windows;
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Options
{
	/// <summary>
	/// View Model for a Slider with AutoHide dropdown element
	/// </summary>
	internal class ToolOptionsDropdownSliderViewModel<T> : ToolOptionsSliderViewModel<T>, IToolOptionsDropdownSliderViewModel<T>
		where T : IEquatable<T>
	{

		/// <summary>
		/// A static constructor runs once per closed generic type, so the check keeps the temporary
		/// command from being created more than once.
		/// </summary>
		static ToolOptionsDropdownSliderViewModel()
		{
			// Create a temp command for the Dropdown "button"
			if (UICommandManager.Instance.GetUICommand("OptionsPanelDropdown") == null)
			{
				// there is no "OptionsPanelDropdown" command, so create a temporary command
				UICommandHelper.CreateTemporaryCommand("OptionsPanelDropdown", String.Empty, null, null, null);
			}
		}

		#region DropdownButtonCommand Property

		public ToolOptionsDropdownSliderViewModel(String JournalActionName, IHasIsActive hasIsActive)
			: base(JournalActionName, hasIsActive)
		{
			// The static constructor has already ensured that a command with this name exists.
			DropdownButtonCommand = Wrap("OptionsPanelDropdown");
		}

		private ICommandViewModel _DropdownButtonCommand;
		public ICommandViewModel DropdownButtonCommand
		{
			get { return _DropdownButtonCommand; }
			set
			{
				if (!ReferenceEquals(_DropdownButtonCommand, value))
				{
					_DropdownButtonCommand = value;
					Notify("DropdownButtonCommand");
				}
			}
		}

		#endregion DropdownButtonCommand Property


		#region IsOpen Property

		private bool _IsOpen;

		/// <summary>
		/// Gets or sets whether the dropdown is currently displayed
		/// </summary>
		public bool IsOpen
		{
			get { return _IsOpen; }
			set
			{
				if (_IsOpen != value)
				{
					_IsOpen = value;
					// Only opening an infinite slider resets it. The reset goes through the Value
					// setter, so ValueChanging fires.
					if (value && Infinite)
					{
						Value = default(T);
					}
					Notify("IsOpen");
				}
			}
		}

		#endregion

	}
}
