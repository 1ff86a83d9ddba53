/*
 * Wraps the insertion of one character into the active notes edit tool as a session command that
 * is journaled before it runs. Execute hands a new instance to the current session, which calls
 * Apply. Signature records the character for the journal. TryGetSelectedNote separately reports
 * the one note selected in that tool.
 */
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	public sealed class InsertSymbolCommand : ICommand, ICommandBase, IJournalCommand
	{
		private char symbol;

		public static bool Execute(char symbol)
		{
			return Session.Current.ExecuteCommand(new InsertSymbolCommand(symbol));
		}

		/// <summary>
		/// Fails with note set to null when no window is active, when the active tool is not a
		/// NotesEditTool, or when zero or several notes are selected.
		/// </summary>
		public static bool TryGetSelectedNote(out INote note)
		{
			note = null;
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return false;
			}
			NotesEditTool notesEditTool = activeWindow.ActiveTool as NotesEditTool;
			if (notesEditTool == null)
			{
				return false;
			}
			INote[] selectedNotes = notesEditTool.SelectedNotes;
			if (selectedNotes.Length != 1)
			{
				return false;
			}
			note = selectedNotes[0];
			return true;
		}

		public InsertSymbolCommand(char symbol)
		{
			this.symbol = symbol;
		}

		public string Name
		{
			get
			{
				return Resources.InsertSymbol;
			}
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			// The active window is looked up again at apply time, so Apply does nothing if no
			// notes edit tool is active by then.
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			NotesEditTool notesEditTool = (activeWindow != null) ? activeWindow.ActiveTool as NotesEditTool : null;
			if (notesEditTool != null)
			{
				notesEditTool.InsertSymbol(this.symbol);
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
			get
			{
				return false;
			}
		}

		public string Signature
		{
			get
			{
				// The character is stored as its one-character string, which is the only option in
				// the journal signature.
				return JournalHelper.BuildOptionsString(new object[]
				{
					this.symbol.ToString()
				});
			}
		}

		public bool IsJournaledBeforeExecuted
		{
			get
			{
				return true;
			}
		}
	}
}
