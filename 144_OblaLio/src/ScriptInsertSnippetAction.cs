/*
 * Journals snippet insertions in the script editor and replays them through the object returned by
 * ScriptChangeAction.GetJournalExecutable. Record passes id, line index, offset from line start,
 * snippet path and snippet name straight to DoJournalOut as five parameters, and replay requires
 * exactly five.
 */
using ScriptEditorContracts.ViewModels;
using OblaLio.Journal;
using OblaLio.Scripting.Replay.Commands;
using System;

namespace OblaLio
{
    internal class ScriptInsertSnippetAction : JournalExecutableAction
    {
        private const string JournalName = "ScriptInsertSnippetAction";

        public static ScriptInsertSnippetAction Instance
        {
            get
            {
                return Singleton<ScriptInsertSnippetAction>.Instance;
            }
        }

        public static void Register()
        {
            JournalManager.Instance.JournalActionManager.Add((JournalAction)ScriptInsertSnippetAction.Instance);
        }

        private ScriptInsertSnippetAction()
          : base("ScriptInsertSnippetAction", false)
        {
            Execute += new JournalActionEventHandler(DoExecute);
        }

        public void Record(int id, int lineIndex, int offsetFromLineStart, string snippetPath, string snippetName)
        {
            // Skipped entirely while the journal is running.
            if (JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty, id, lineIndex, offsetFromLineStart, snippetPath, snippetName);
        }

        private void DoExecute(object sender, JournalActionEventArgs e)
        {
            if (e.Parameters.Length != 5)
                throw new ArgumentException("Expecting 5 arguments");
            int id = int.Parse(e.Parameters[0]);
            int lineIndex = int.Parse(e.Parameters[1]);
            int offsetFromLineStart = int.Parse(e.Parameters[2]);
            string snippetPath = e.Parameters[3];
            string snippetName = e.Parameters[4];
            // Both positions are raised by one before the call, so a recording of line index 0 and
            // offset 4 replays as InsertSnippet(1, 5, ...). Changing how either side counts needs
            // the other adjusted.
            ScriptChangeAction.GetJournalExecutable().InsertSnippet(lineIndex + 1, offsetFromLineStart + 1, snippetPath, snippetName);
        }
    }
}
