/*
 * Journals the insertion of a named snippet at a line and offset and replays it. Record writes id,
 * line index, offset, snippet path and snippet name as five parameters unless a journal is
 * running. DoExecute requires exactly five, parses the first three as integers, and calls
 * InsertSnippet on the active editor.
 */
using System;
using OblaLio.UserInterface;

namespace OblaLio
{
	public class ScriptInsertSnippetAction : Journal.JournalExecutableAction
	{
        private const string JournalName = "ScriptInsertSnippetAction";

        private ScriptInsertSnippetAction() : base(JournalName, false)
        {
            Execute += DoExecute;
        }


        public void Record(int id, int lineIndex, int offsetFromLineStart, string snippetPath, string snippetName)
        {
            if (Journal.JournalManager.Instance.IsJournalRunning)
                return;
            DoJournalOut(JournalName, string.Empty,
                id, lineIndex, offsetFromLineStart, snippetPath, snippetName);
        }

		void DoExecute(object sender, Journal.JournalActionEventArgs e)
		{
			if (e.Parameters.Length != 5)
				throw new ArgumentException("Expecting 5 arguments");
			int id = int.Parse(e.Parameters[0]);
			int lineIndex = int.Parse(e.Parameters[1]);
			int offsetFromLineStart = int.Parse(e.Parameters[2]);
			string snippetPath = e.Parameters[3];
			string snippetName = e.Parameters[4];
            ScriptChangeAction.GetJournalExecutable().InsertSnippet(lineIndex + 1, offsetFromLineStart + 1, snippetPath, snippetName);
        }

        public static ScriptInsertSnippetAction Instance
        {
            get { return Singleton<ScriptInsertSnippetAction>.Instance; }
        }

        public static void Register()
        {
            Journal.JournalManager.Instance.JournalActionManager.Add(Instance);
        }
    }
}
