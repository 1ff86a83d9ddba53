using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace OblaLio.MiniToolbarValidation
{
    /// <summary>
    /// The comparison of the mini toolbar shown on replay with the one the journal holds: items
    /// missing from the toolbar, items it has beyond the journal's, and items whose enabled state
    /// differs.
    /// </summary>
    public class MiniToolbarValidationResults
    {
        public enum ComparisonResult
        {
            Same,
            Different
        }

        private readonly IList<KeyValuePair<string, bool>> actual;
        private readonly IList<KeyValuePair<string, bool>> journal;
        private readonly string heading;
        private readonly string nothingShown;
        private readonly List<string> missing = new List<string>();
        private readonly List<string> extra = new List<string>();
        private readonly List<string> changed = new List<string>();

        public MiniToolbarValidationResults(MiniToolbarValidationInfo actual, MiniToolbarValidationInfo journal)
            : this(actual?.Items.ToList(), journal?.Items.ToList(), "Mini toolbar validation:", "Mini toolbar validation: no mini toolbar is shown.")
        {
        }

        /// <summary>
        /// Compares the shown items with the journal's (null where nothing is shown or journaled); the context menu's
        /// validation compares its items the same way under its own heading.
        /// </summary>
        protected MiniToolbarValidationResults(IList<KeyValuePair<string, bool>> actual, IList<KeyValuePair<string, bool>> journal, string heading, string nothingShown)
        {
            this.actual = actual;
            this.journal = journal;
            this.heading = heading;
            this.nothingShown = nothingShown;
            var actualItems = actual == null ? new List<KeyValuePair<string, bool>>() : actual.ToList();
            var journalItems = journal == null ? new List<KeyValuePair<string, bool>>() : journal.ToList();
            foreach (var item in journalItems)
            {
                int index = actualItems.FindIndex(a => a.Key == item.Key);
                if (index < 0)
                    missing.Add(item.Key);
                else if (actualItems[index].Value != item.Value)
                    changed.Add(item.Key);
            }
            foreach (var item in actualItems)
            {
                if (!journalItems.Any(j => j.Key == item.Key))
                    extra.Add(item.Key);
            }
        }

        public ComparisonResult Compare()
        {
            if ((actual == null) != (journal == null))
                return ComparisonResult.Different;
            return missing.Count == 0 && extra.Count == 0 && changed.Count == 0 ? ComparisonResult.Same : ComparisonResult.Different;
        }

        public string GenerateBriefErrorMessage()
        {
            if (actual == null)
                return nothingShown;
            var text = new StringBuilder(heading);
            if (missing.Count > 0)
                text.Append(" missing " + string.Join(", ", missing) + ";");
            if (extra.Count > 0)
                text.Append(" not in the journal " + string.Join(", ", extra) + ";");
            if (changed.Count > 0)
                text.Append(" enabled state differs " + string.Join(", ", changed) + ";");
            return text.ToString();
        }

        /// <summary>
        /// The journal's items and the replayed toolbar's, one line each: journal | actual.
        /// </summary>
        public string GetSideBySideComparison()
        {
            var journalItems = journal == null ? new List<string>() : journal.Select(Format).ToList();
            var actualItems = actual == null ? new List<string>() : actual.Select(Format).ToList();
            int width = Math.Max("Journal".Length, journalItems.Count == 0 ? 0 : journalItems.Max(s => s.Length));
            var text = new StringBuilder();
            text.AppendLine("Journal".PadRight(width) + " | Actual");
            for (int i = 0; i < Math.Max(journalItems.Count, actualItems.Count); i++)
            {
                string left = i < journalItems.Count ? journalItems[i] : string.Empty;
                string right = i < actualItems.Count ? actualItems[i] : string.Empty;
                text.AppendLine(left.PadRight(width) + " | " + right);
            }
            return text.ToString();
        }

        private static string Format(KeyValuePair<string, bool> item)
        {
            return item.Key + (item.Value ? "" : " (disabled)");
        }
    }
}
