using OblaLio.Journal;

/// <summary>
/// Provides a journal action to allow mouse clicks to be recorded as part of the journal
/// </summary>
namespace OblaLio
{
	/// <summary>
	/// Journal action that records a caret offset within the current script line and replays it; it
	/// carries no line index, unlike the script-level select action.
	/// </summary>
	class LineSelectAction : JournalExecutableAction
	{
		private const string JournalName = "LineSelectAction";
		public static LineSelectAction Instance => Singleton<LineSelectAction>.Instance;

		public static void Register()
		{
			JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		private LineSelectAction() : base(JournalName, false)
		{
			//  This needs to run on the main thread:
			Execute += DoExecute;
		}

		private object[] CreateParameterList(params object[] objects)
		{
			return objects;
		}

		public void Record(int offsetFromLineStart)
		{
			if (JournalManager.Instance.IsJournalRunning)
			{
				//  No journaling during journal execution
				return;
			}
			// The leading 0 fills the click-type slot so the journaled entry always has two
			// parameters, matching what playback expects.
			DoJournalOut(JournalName, string.Empty, CreateParameterList(0, offsetFromLineStart));
		}

		private void DoExecute(object sender, JournalActionEventArgs e)
		{
			// Playback rejects any entry that does not have exactly the two recorded parameters.
			if (e.Parameters.Length != 2)
			{
				throw new System.ArgumentException("Expecting 2 arguments.");
			}
			//  Parameter 0 = clicktype -- not relevant
			int.Parse(e.Parameters[0]);
			// A non-numeric value makes int.Parse throw, so a malformed journal entry stops
			// playback here.
			int offsetFromLineStart = int.Parse(e.Parameters[1]);
            //  App needs 1-offset;
            ScriptChangeAction.GetJournalExecutable().ChangeLineSelection(offsetFromLineStart+1);
        }
    }
}
