/*
 * Makes a new window holding a drawing sheet, based on the active window, by running a nested
 * NewDrawingSheetCommand through the current session, and then makes that window active; Execute
 * submits this command to the session.
 */
using System.Diagnostics.CodeAnalysis;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "To avoid confusion with the Command design pattern.")]
	public sealed class NewEngineeringNotebookCommand : ICommand
	{
		public static bool Execute()
		{
			return Session.Current.ExecuteCommand(new NewEngineeringNotebookCommand());
		}

		public string Name
		{
			get { return NewDrawingSheetCommandResources.NewEngineeringNotebookCommandName; }
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			// Cleared first, so a run with no active window or a failed nested command leaves no
			// window from an earlier Apply.
			createdWindow = null;

			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow != null)
			{
				NewDrawingSheetCommand command = new NewDrawingSheetCommand(activeWindow, null, true, true, false);
				// The active window only changes if the nested command succeeds.
				if (Session.Current.ExecuteCommand(command))
				{
					createdWindow = command.CreatedWindow;
					InteractionWindow.ActiveWindow = createdWindow;
				}
			}
		}

		public void Complete()
		{
		}

		public void Finally(bool succeeded)
		{
		}

		public bool IsAborted
		{
			get { return false; }
		}

		private IInteractionWindow createdWindow;
	}
}
