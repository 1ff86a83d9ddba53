using OblaLio.Journal;

/// <summary>
/// Provides a journal action to allow mouse clicks to be recorded as part of the journal
/// </summary>
namespace OblaLio
{
	/// <summary>
	/// Journal action that records a click as a line index plus an offset within that line, and
	/// replays it as a script selection.
	/// </summary>
	class ScriptSelectAction : JournalExecutableAction
	{
		private const string JournalName = "ScriptSelectAction";
		public static ScriptSelectAction Instance => Singleton<ScriptSelectAction>.Instance;

		public static void Register()
		{
			JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		private ScriptSelectAction() : base(JournalName, false)
		{
			//  This needs to run on the main thread:
			Execute += DoExecute;
		}

		private object[] CreateParameterList(params object[] objects)
		{
			return objects;
		}

		public void Record(int lineIndex, int offsetFromLineStart)
		{
			if (JournalManager.Instance.IsJournalRunning)
			{
				//  No journaling during journal execution
				return;
			}
			// The leading 0 fills the click-type slot; playback reads the line index and offset
			// from positions 1 and 2.
			DoJournalOut(JournalName, string.Empty, CreateParameterList(0, lineIndex, offsetFromLineStart));
		}

		private void DoExecute(object sender, JournalActionEventArgs e)
		{
			// The count must match the three parameters written by Record.
			if (e.Parameters.Length != 3)
			{
				throw new System.ArgumentException("Expecting 3 arguments.");
			}
			//  Parameter 0 = clicktype -- not relevant
			int.Parse(e.Parameters[0]);
			int lineIndex = int.Parse(e.Parameters[1]);
			// Both values are stored zero-based, so a recorded line 4, offset 0 is replayed as
			// line 5, position 1.
			int offsetFromLineStart = int.Parse(e.Parameters[2]);
			//  App needs 1-offset;
			ScriptChangeAction.GetJournalExecutable()?.ChangeScriptSelection(lineIndex + 1, offsetFromLineStart + 1);
		}
	}
}
