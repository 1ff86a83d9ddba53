/*
 * Stores a journal record version number and applies it on replay. Record writes the number even
 * while a journal is running, unlike the actions that skip recording during playback. DoExecute
 * parses the number and sets JournalRecordVersion on the scripting context.
 */
using System;
using System.Windows.Forms;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptVersionAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptVersionAction";

        private ScriptVersionAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        public static ScriptVersionAction Instance
        {
            get { return Singleton<ScriptVersionAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        public void Record(int output)
        {
            DoJournalOut(JournalName, string.Empty, output);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 1 arguments.");

            // Int32.Parse throws FormatException on a non-integer value, so the version is left
            // unchanged.
            var version = Int32.Parse(e.Parameters[0]);

            Session.Current.ScriptingContext.JournalRecordVersion = version;
        }
    }
}
