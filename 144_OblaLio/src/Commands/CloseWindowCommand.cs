using System.Collections.Generic;
using OblaLio.Journal;
using OblaLio.SessionCore;
using OblaLio.UserInterface;
using OblaLio.Collections;
using System;

namespace OblaLio.Commands
{
	public sealed class CloseWindowCommand : ICommand, ICustomInterruptibleCommand, ICloseWindowCommand
	{
		private readonly int windowId;
		private readonly string windowName;
		private readonly int windowIndex;
		private readonly bool saveModifiedFiles;

		private bool anyFilesSaved;
		private bool aborted;
		private bool canceled;
		private bool windowClosed;
		private bool promptSave;
		private List<string> saveFileNames;

		/// <summary>
		/// Closes the window, offering its modified documents for saving first.
		/// </summary>
		public CloseWindowCommand(IInteractionWindow window)
			: this(window, true)
		{
		}

		/// <summary>
		/// Closes the window; with saveModifiedFiles the modified documents only it uses are offered
		/// for saving first, and so are the documents left unused once it is closed.
		/// </summary>
		public CloseWindowCommand(IInteractionWindow window, bool saveModifiedFiles)
			: this(window, saveModifiedFiles, saveModifiedFiles)
		{
		}

		/// <summary>
		/// Closes the window; promptSave says whether the documents left unused once it is closed
		/// go through the save handler when they are retired. The window is kept by id, and its
		/// journal name and place among the open windows are taken now for the journal line.
		/// </summary>
		public CloseWindowCommand(IInteractionWindow window, bool saveModifiedFiles, bool promptSave)
		{
			this.windowId = InteractionWindow.GetWindowId(window);
			this.windowName = window.NameToJournal;
			this.windowIndex = 0;
			foreach (IInteractionWindow openWindow in MainForm.InteractionWindows)
			{
				if (openWindow == window)
					break;
				this.windowIndex++;
			}
			this.saveModifiedFiles = saveModifiedFiles;
			this.promptSave = promptSave;
		}

		private IInteractionWindow Window
		{
			get { return InteractionWindow.FindWindow(this.windowId); }
		}

		public ICollection<string> FileNames
		{
			get { return this.saveFileNames; }
			set { this.saveFileNames = (value == null) ? null : new List<string>(value); }
		}

		private bool SaveModified()
		{
			if (!this.saveModifiedFiles)
				return true;

			bool success;

			try
			{
				// File names are handed to the save path only for this call; the finally block
				// clears them even if saving throws.
				MainForm.TrackFileNames = this.saveFileNames;

				if (!JournalManager.Instance.IsJournalRunning)
				{
					HashSet<IDocument> savableDocuments = DocManager.Instance.GetRemovableDocuments(this.Window);
					// Only modified documents are offered for saving; an empty set still goes
					// through the handler.
					savableDocuments.RemoveWhere(d => !d.IsModified);
					success = MainForm.SaveHandler(savableDocuments, out anyFilesSaved, null);
				}
				else
				{
					ICollection<IDocument> modifiedDocuments;

					// Re-queries after each save because saving one document can change which
					// others are modified; the loop ends only when none are left or a save is
					// declined.
					while ((modifiedDocuments = DocManager.GetModifiedDocuments(this.Window.Document)).Count > 0)
					{
						if (!MainForm.SaveDocument(modifiedDocuments.GetFirstMember()))
						{
							// Marks the close as declined so Complete writes no journal step.
							canceled = true;
							return false;
						}
					}

					success = true;
				}
			}
			finally
			{
				MainForm.TrackFileNames = null;
			}

			return success;
		}

		public string Name
		{
			get { return string.Format(OblaLio.Properties.Resources.CloseWindowCommandName, this.windowName); }
		}

		public void Prepare()
		{
		}

		public void Apply()
		{
			// The window is looked up by id each time, so a window already closed makes the
			// command fail here.
			if (this.Window == null)
				throw CommandException.Create(string.Empty);

			GraphicsSceneContext.OnApplyCloseWindowCommand(this.Window);

			// Prompts are remembered for the whole save-and-close so documents are not asked about
			// twice.
			using (new MainForm.SaveHandlerRememberPromptedDocuments())
			{
				if (this.SaveModified())
				{
					MainForm.MainFormManager.CloseWindow(this.Window);
					// Runs after the window is gone so documents it alone used can be retired.
					DocManager.Instance.RetireUnusedDocuments(this.promptSave, true);
					this.windowClosed = true;
				}
			}
		}

		public bool WindowClosed
		{
			get { return this.windowClosed; }
		}

		public bool IsAborted
		{
			get { return this.aborted; }
		}

		public void Abort()
		{
			this.aborted = true;
		}

		public void Complete()
		{
			if (this.canceled)
				return;

			if (!JournalManager.Instance.SuppressWindowCloseJournaling)
			{
				string message = JournalKeyNames.WC + "=" + JournalScenes.MainForm + "," + JournalKeys.CLICK + "=" + JournalKeyValues.DC;
				string windowName = this.windowName;
				// Step arguments are index, the saved flag, then every file name in order.
				var ol = new List<object> { this.windowIndex, this.anyFilesSaved };
				// FileNames may be null when never set.
				ol.AddRange(Walk.Convert<string, object>(this.FileNames));
				object[] objects = ol.ToArray();

				JournalManager.Instance.WriteJournalStepLine(windowName, message, objects);
			}
		}

		public void Finally(bool succeeded)
		{
			// Forces a full collection after every close, whether it succeeded or not.
			GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced);
		}

		bool ICustomInterruptibleCommand.CanInterrupt
		{
			get { return false; }
		}
	}
}
