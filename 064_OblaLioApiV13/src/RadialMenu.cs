using System;
using System.Collections.Generic;
using OblaLio.UICommands;
namespace OblaLio.Api.V13
{
	/// <summary>
	/// Holds data for the radial menu.
	/// </summary>
	[Serializable]
	public class RadialMenuEventArgs : System.EventArgs
	{
		#region RadialMenu  members

		private readonly RadialMenu radialMenu;

        /// <summary>
        /// The radial menu.
        /// </summary>
		public RadialMenu RadialMenu
		{
			get { return radialMenu; }
		}
		#endregion

		internal RadialMenuEventArgs(MenuEventArgs subject)
		{
			// The menu event data is not used; each event gets a new RadialMenu handle.
			radialMenu = new RadialMenu();
		}
	}

	/// <summary>
	/// Allows you to customize the radial menu.
	/// </summary>
	public class RadialMenu : RemoteObject
	{
		#region Creation and creator members

		/// <summary>
		///  Adds a page to the radial menu.
		/// </summary>
		/// <param name="commands">The commands to add to the menu.</param>
		public void AddPage(ICollection<Command> commands)
		{
			Argument.ObjectIsNotNull("commands", commands);

			// An empty collection returns early, so no empty page is inserted.
			if (commands.Count == 0)
				return;

			// Menu changes run on the main thread with permitted write access.
			Execute(Access.PermittedWrite, UseThread.Main, () =>
			{
				List<UICommand> uiCommands = new List<UICommand>(commands.Count);

				foreach (Command command in commands)
				{
					// Commands without a matching UICommand are skipped, so the page may hold
					// fewer entries than were passed, or none.
					UICommand uiCommand = UICommandManager.Instance.GetUICommand(command.Name);
					if (uiCommand != null)
					{
						uiCommands.Add(uiCommand);
					}
				}

				// Inserting at index 0 puts each newly added page before the pages already
				// present.
				RadialMenuManager.Instance.InsertPage(0, uiCommands);
			});
		}
		#endregion
	}
}
