/*
 * Journals caret or selection changes in the script editor and replays them. Record writes a
 * leading 0, then the line index and the offset within that line, and is skipped during playback.
 * DoExecute parses all three values and passes the position to the journal helper from
 * ScriptChangeAction. It does nothing when no helper is returned.
 */
using System;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class ScriptSelectAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptSelectAction";

        public static ScriptSelectAction Instance
        {
            get { return Singleton<ScriptSelectAction>.Instance; }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add(Instance);
        }

        private ScriptSelectAction() : base(JournalName, allowRun: false)
        {
            this.Execute += DoExecute;
        }

        private object[] CreateParameterList(params object[] objects)
        {
            return objects;
        }

        public void Record(int lineIndex, int offsetFromLineStart)
        {
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, CreateParameterList(0, lineIndex, offsetFromLineStart));
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            // Three values are required, matching the three that Record writes; a non-integer in
            // any of them throws FormatException.
            if (e.Parameters.Length != 3)
                throw new ArgumentException("Expecting 3 arguments.");
            
            int type = Int32.Parse(e.Parameters[0]);
            int lineIndex = Int32.Parse(e.Parameters[1]);
            int offsetFromLineStart = Int32.Parse(e.Parameters[2]);

            var helper = ScriptChangeAction.GetJournalExecutable();

            helper?.ChangeScriptSelection(lineIndex + 1, offsetFromLineStart + 1);
        }
    }
}
