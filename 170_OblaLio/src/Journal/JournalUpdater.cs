using System;
using System.Collections.Generic;

namespace OblaLio.Journal
{
    /// <summary>
    /// Holds the updates a replay makes to its journal (a validation value the user accepted, a line the runner
    /// fixed) and applies them to the journal's lines.
    /// </summary>
    public class JournalUpdater
    {
        /// <summary>
        /// Insert adds the updated lines beside the line; every other kind puts them in place of the lines counted
        /// from it (KILL replaces a whole run of lines, the rest one line).
        /// </summary>
        public enum UpdatingType
        {
            Insert,
            Replace,
            ReplaceLine,
            ChangeIt,
            FixOneLine,
            KILL
        }

        private class Update
        {
            public long LineNumber;
            public int Count;
            public UpdatingType Type;
            public string Updated;
            public bool InsertAfter;
        }

        private readonly List<Update> updates = new List<Update>();

        public bool HasUpdates
        {
            get { return updates.Count != 0; }
        }

        /// <summary>
        /// Records one update; lineNumber is 1-based and counts the journal's lines as they were read.
        /// </summary>
        public void Add(long lineNumber, int count, UpdatingType type, string updated, bool insertAfter)
        {
            updates.Add(new Update { LineNumber = lineNumber, Count = count, Type = type, Updated = updated, InsertAfter = insertAfter });
        }

        /// <summary>
        /// Applies every update recorded so far to lines (the journal as read), the last line first so the numbers
        /// of those before stay true. An update to an empty text leaves no line where canRemoveEmptyElements is set.
        /// </summary>
        public void Apply(List<string> lines, bool canRemoveEmptyElements)
        {
            List<Update> ordered = new List<Update>(updates);
            ordered.Sort((a, b) => b.LineNumber.CompareTo(a.LineNumber));
            foreach (Update update in ordered)
            {
                int index = (int)update.LineNumber - 1;
                if (index < 0 || index >= lines.Count)
                {
                    continue;
                }
                string[] updatedLines = (update.Updated ?? string.Empty).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
                if (canRemoveEmptyElements && update.Updated == string.Empty)
                {
                    updatedLines = new string[0];
                }
                if (update.Type == UpdatingType.Insert)
                {
                    lines.InsertRange(update.InsertAfter ? index + 1 : index, updatedLines);
                }
                else
                {
                    lines.RemoveRange(index, Math.Min(Math.Max(update.Count, 1), lines.Count - index));
                    lines.InsertRange(index, updatedLines);
                }
            }
        }
    }
}
