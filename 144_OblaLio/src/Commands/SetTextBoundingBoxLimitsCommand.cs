/*
 * Sets the text-to-fit bounding-box limit on every note in the active window's selection, as a
 * journaled command. Execute wraps a new instance and hands it to the current session, which
 * drives Prepare, Apply, Complete and Finally. Only Apply does any work: it writes the value to
 * each qualifying note and backs the note up first. IsSet and IsEnabled read the same selection to
 * report menu state. Under the zero BBoxLimits value, table notes are never counted or changed.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio.Commands
{
	public sealed class SetTextBoundingBoxLimitsCommand : ICommand, ICommandBase, IJournalCommand
	{
		/// <summary>
		/// The limit written to each note; it is also the only option recorded in Signature.
		/// </summary>
		private BBoxLimits textToFit;

		private string commandName;

		public string Name
		{
			get
			{
				// A null name falls back to the localized default, so the two-argument Execute may
				// pass null.
				if (commandName == null)
				{
					return Resources.TextBoundingBoxLimitsCommandName;
				}
				return commandName;
			}
		}

		public static bool Execute(BBoxLimits textToFit)
		{
			return Execute(textToFit, null);
		}

		public static bool Execute(BBoxLimits textToFit, string commandName)
		{
			return Session.Current.ExecuteCommand(new SetTextBoundingBoxLimitsCommand(textToFit, commandName));
		}

		public static bool IsSet(BBoxLimits textToFit)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return false;
			}
			// An empty note selection or a missing window both report false, so nothing counts as
			// set when no note is selected.
			IList<INote> list = activeWindow.RootContext.Selection.Filter<IEvaluation, INote>();
			if (list.Count == 0)
			{
				return false;
			}
			foreach (INote item in list)
			{
				// One differing note is enough to make the whole selection "not set".
				if (item.NoteText.TextToFit != textToFit)
				{
					return false;
				}
			}
			return true;
		}

		public static bool IsEnabled(BBoxLimits textToFit)
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return false;
			}
			IList<INote> list = activeWindow.RootContext.Selection.Filter<IEvaluation, INote>();
			if (list.Count == 0)
			{
				return false;
			}
			int noteCount = 0;
			foreach (INote item in list)
			{
				// A table note counts only when the value is not zero, so a selection made only of
				// table notes disables the zero value.
				if (!(item is ITableNote) || textToFit != 0)
				{
					noteCount++;
				}
			}
			return noteCount > 0;
		}

		public SetTextBoundingBoxLimitsCommand(BBoxLimits textToFit, string commandName)
		{
			this.textToFit = textToFit;
			this.commandName = commandName;
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
			if (activeWindow == null)
			{
				return;
			}
			foreach (INote item in activeWindow.RootContext.Selection.Filter<IEvaluation, INote>())
			{
				// This uses the same table-note rule as IsEnabled and also skips notes already at
				// the value, so those notes get no backup and no change.
				if ((!(item is ITableNote) || textToFit != 0) && item.NoteText.TextToFit != textToFit)
				{
					((IAnnotation)item).Backup();
					// Backup runs before the assignment so the note's previous state is captured
					// before it changes.
					item.NoteText.TextToFit = textToFit;
				}
			}
		}

		public void Complete()
		{
		}

		public void Finally(bool succeeded)
		{
		}

		public bool IsAborted => false;

		public string Signature => JournalHelper.BuildOptionsString(new object[1] { textToFit.ToString() });

		public bool IsJournaledBeforeExecuted => true;
	}
}
