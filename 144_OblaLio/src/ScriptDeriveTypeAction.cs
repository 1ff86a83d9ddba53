/*
 * Registers a singleton journal action named ScriptDeriveTypeAction with the journal action
 * manager; its Record and replay handler take no parameters.
 */
using OblaLio.Journal;

namespace OblaLio
{
    internal class ScriptDeriveTypeAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptDeriveTypeAction";

        public static ScriptDeriveTypeAction Instance
        {
            get
            {
                return Singleton<ScriptDeriveTypeAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptDeriveTypeAction.Instance);
        }

        /// <summary>
        /// The constructor is private, so outside code reaches the object through Instance; it
        /// wires DoExecute to the Execute event.
        /// </summary>
        private ScriptDeriveTypeAction()
          : base("ScriptDeriveTypeAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        public void Record()
        {
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
        }
    }
}
