using System;
using System.IO;
using OblaLio.Journal;

namespace OblaLio.Commands
{
    /// <summary>
    /// Saves a journal under another name: a copy of the journal file, taken while the journal may still be
    /// open for recording (what has been recorded is written out first).
    /// </summary>
    public static class SaveJournalCommand
    {
        /// <param name="journalFile">the journal to save (the one being recorded, or an earlier one)</param>
        /// <param name="targetFile">where the copy goes; a file already there is replaced</param>
        public static void Execute(string journalFile, string targetFile)
        {
            if (string.IsNullOrEmpty(journalFile) || string.IsNullOrEmpty(targetFile) || !File.Exists(journalFile))
                return;
            if (string.Equals(Path.GetFullPath(journalFile), Path.GetFullPath(targetFile), StringComparison.OrdinalIgnoreCase))
                return;
            JournalManager.Instance.FlushJournalStream();

            // The journal being recorded stays open for writing, so it is read with the writer's sharing.
            using (FileStream source = new FileStream(journalFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (FileStream target = new FileStream(targetFile, FileMode.Create, FileAccess.Write))
            {
                source.CopyTo(target);
            }
        }
    }
}
