/*
 * Journals a request to run the current editor line and replays it. Record writes one step with
 * the single parameter 0 unless a journal is already running. DoExecute requires exactly one
 * integer parameter. When the scripting context has an environment, it calls ExecuteLine on the
 * editor returned by ScriptChangeAction.GetJournalExecutable; without one, the step is skipped
 * silently.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class LineExecuteAction : Journal.JournalExecutableAction
	{
		public static LineExecuteAction Instance
		{
			get { return Singleton<LineExecuteAction>.Instance; }
		}
		
		public static void Register()
		{
			Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		const string JournalName = "LineExecuteAction";

		LineExecuteAction()
			: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}

        public void Record()
        {
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty,
                CreateParameterList(0));
        }
		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 1)
				throw new ArgumentException("Expecting 1 arguments.");
			int id = int.Parse(e.Parameters[0]);
			if (!Session.Current.ScriptingContext.HasEnvironment)
				return;
			ScriptChangeAction.GetJournalExecutable().ExecuteLine();
		}
	}
}
