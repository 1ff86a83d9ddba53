/*
 * Registers a singleton journal action named ScriptCastTypeAction. Its replay handler takes
 * exactly five parameters, read in order as id, line number, line text, offset and cast name.
 */
using OblaLio.Journal;
using System;

namespace OblaLio
{
    internal class ScriptCastTypeAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptCastTypeAction";

        public static ScriptCastTypeAction Instance
        {
            get
            {
                return Singleton<ScriptCastTypeAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptCastTypeAction.Instance);
        }

        private ScriptCastTypeAction()
          : base("ScriptCastTypeAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int id, int lineNumber, string line, int offset, string castName)
        {
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // The two text fields are taken as stored. Id, line number and offset go through
            // int.Parse, which throws FormatException on non-numeric text.
            if (e.Parameters.Length != 5)
                throw new ArgumentException("Expecting 5 arguments.");
            int id = int.Parse(e.Parameters[0]);
            int lineNumber = int.Parse(e.Parameters[1]);
            string lineText = e.Parameters[2];
            int offset = int.Parse(e.Parameters[3]);
            string castName = e.Parameters[4];
        }
    }
}
