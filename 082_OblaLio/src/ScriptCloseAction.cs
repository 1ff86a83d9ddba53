/*
 * Journals the closing of a script, writing its id as the only parameter and only when no journal
 * is running. Register adds the shared instance to the journal's action manager, and the
 * constructor wires DoExecute to the Execute event for replayed steps.
 */
namespace OblaLio
{
	public class ScriptCloseAction : Journal.JournalExecutableAction
	{
		public static ScriptCloseAction Instance
		{
			get { return Singleton<ScriptCloseAction>.Instance; }
		}
		
		public static void Register()
		{
			Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
		}

		const string JournalName = "ScriptCloseAction";

		ScriptCloseAction()
			: base(JournalName, false)
		{
			Execute += DoExecute;
		}


		object[] CreateParameterList(params object[] objects)
		{
            return objects;
		}

        public void Record(int id)
        {
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
		    DoJournalOut(JournalName, string.Empty,
		        CreateParameterList(id));
        }

		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			return;
		}
	}
}
