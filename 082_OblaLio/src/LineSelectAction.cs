/*
 * Journals a change of the selected position within the editor line and replays it. Record writes
 * two parameters, 0 and the offset from the line start, unless a journal is running. DoExecute
 * requires exactly two integer parameters and passes the offset plus one to ChangeLineSelection on
 * the active editor. This is the same shift LineChangeAction applies, so a recorded 4 is replayed
 * as 5.
 */
using System;

namespace OblaLio
{
	public class LineSelectAction : Journal.JournalExecutableAction
	{
		public static LineSelectAction Instance
		{
			get { return Singleton<LineSelectAction>.Instance; }
		}
		
		public static void Register()
		{
			Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		private const string JournalName = "LineSelectAction";

		private LineSelectAction()
				: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		private object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}

        public void Record(int offsetFromLineStart)
        {
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty,
                         CreateParameterList(0, offsetFromLineStart));
        }

		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 2)
				throw new ArgumentException("Expecting 2 arguments.");
			int id = int.Parse(e.Parameters[0]);
			int lineSelect = int.Parse(e.Parameters[1]);
			ScriptChangeAction.GetJournalExecutable().ChangeLineSelection(lineSelect + 1);
		}
	}
}
