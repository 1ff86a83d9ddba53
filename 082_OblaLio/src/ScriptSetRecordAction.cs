/*
 * Journals turning recording on or off in the script environment and replays it. Record writes one
 * flag and is skipped during playback. DoExecute parses the flag and assigns it to RecordEnabled.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptSetRecordAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptSetRecordAction";

        public static ScriptSetRecordAction Instance
        {
            get { return Singleton<ScriptSetRecordAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptSetRecordAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(bool on)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, on);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 1)
                throw new ArgumentException("Expecting 3 arguments.");
            
            // The flag is applied through direct casts, first of the view model to IHasScripting
            // and then of its environment to IScriptEnvironmentBase. If either cast fails,
            // InvalidCastException is thrown.
            var on = Boolean.Parse(e.Parameters[0]);

            ((IScriptEnvironmentBase)((IHasScripting)Session.Current.ScriptingContext.ScriptEditorViewModel).ScriptEnvironment).RecordEnabled = on;
        }
    }
}
