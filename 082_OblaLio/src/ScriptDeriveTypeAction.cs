/*
 * Provides a journal action named ScriptDeriveTypeAction as a shared singleton. Register adds it
 * to the journal's action manager, and the constructor wires DoExecute to the Execute event so
 * replayed steps of that name are dispatched to it.
 */
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptDeriveTypeAction : Journal.JournalExecutableAction
	{
        private const string JournalName = "ScriptDeriveTypeAction";

        private ScriptDeriveTypeAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }

        public void Record()
        {
            
        }

        private void DoExecute(object sender, Journal.JournalActionEventArgs e)
        {
           
        }
        public static ScriptDeriveTypeAction Instance
        {
            get { return Singleton<ScriptDeriveTypeAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
    }
}
