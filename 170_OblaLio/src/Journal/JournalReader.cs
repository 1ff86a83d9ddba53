using System;
using System.Collections.Generic;
using System.IO;

namespace OblaLio.Journal
{
    /// <summary>
    /// Serves the lines of a journal file to its replay, one at a time, and writes back into the file the updates
    /// the replay makes (validation values the user accepts, lines the runner fixes). The journal run window's
    /// reader derives from it and serves its list's rows instead.
    /// </summary>
    public class JournalReader : IDisposable
    {
        private readonly string journalFile;
        private readonly List<string> lines = new List<string>();
        private readonly int progressStep;
        private readonly bool canRemoveEmptyElements;
        private readonly JournalUpdater updater = new JournalUpdater();
        private int lineIndex = -1;

        protected JournalReader()
        {
            progressStep = 1;
        }

        /// <summary>
        /// Reads journalFile whole. Progress moves in steps of progressStep percent; canRemoveEmptyElements lets
        /// an update that empties a line take the line out of the file.
        /// </summary>
        public JournalReader(string journalFile, int progressStep, bool canRemoveEmptyElements)
        {
            this.journalFile = journalFile;
            this.progressStep = Math.Max(1, progressStep);
            this.canRemoveEmptyElements = canRemoveEmptyElements;
            lines.AddRange(File.ReadAllLines(journalFile));
        }

        public virtual JournalReaderSource Source
        {
            get { return JournalReaderSource.Application; }
        }

        /// <summary>The line last served, null before the first and after the last.</summary>
        public string CurrentLine { get; private set; }

        /// <summary>The 1-based number of the line last served.</summary>
        public long LineNumber { get; private set; }

        /// <summary>Whether accepted updates can be written back: the journal file is there and not read-only.</summary>
        public bool AutoUpdating
        {
            get { return journalFile != null && File.Exists(journalFile) && !new FileInfo(journalFile).IsReadOnly; }
        }

        public JournalLineState JournalLineState
        {
            get { return new JournalLineState(LineNumber, CurrentLine); }
        }

        /// <summary>Serves the next line, null once past the last; CurrentLine and LineNumber follow it.</summary>
        public string ReadNextLine()
        {
            string line = ReadLine();
            CurrentLine = line;
            if (line != null)
            {
                LineNumber++;
            }
            return line;
        }

        public virtual string ReadLine()
        {
            if (lineIndex + 1 >= lines.Count)
            {
                lineIndex = lines.Count;
                return null;
            }
            lineIndex++;
            return lines[lineIndex];
        }

        /// <summary>The line offset lines from the one last served, clamped to the file; empty for an empty file.</summary>
        public virtual string GetOffsetLine(int offset)
        {
            if (lines.Count == 0)
            {
                return string.Empty;
            }
            return lines[Math.Max(0, Math.Min(lines.Count - 1, lineIndex + offset))];
        }

        public virtual int Progress
        {
            get
            {
                if (lines.Count == 0)
                {
                    return 100;
                }
                int percent = (int)Math.Min(100L, (lineIndex + 1) * 100L / lines.Count);
                return percent - percent % progressStep;
            }
        }

        /// <summary>
        /// Records an update of count lines from lineNumber (or from the line lineState was taken at). original is
        /// the text read there; insertAfter puts an Insert after the line instead of before it; rewriteNow writes
        /// the journal file at once rather than when the reader closes.
        /// </summary>
        public void AddOneUpdateInformation(long lineNumber, int count, JournalUpdater.UpdatingType type, string original, string updated,
            bool insertAfter = false, JournalLineState lineState = null, bool rewriteNow = false)
        {
            updater.Add(lineState != null ? lineState.LineNumber : lineNumber, count, type, updated, insertAfter);
            if (rewriteNow)
            {
                WriteUpdates();
            }
        }

        private void WriteUpdates()
        {
            if (!updater.HasUpdates || !AutoUpdating)
            {
                return;
            }
            List<string> updatedLines = new List<string>(lines);
            updater.Apply(updatedLines, canRemoveEmptyElements);
            File.WriteAllLines(journalFile, updatedLines);
        }

        public void Close()
        {
            Dispose();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                WriteUpdates();
            }
        }
    }
}
