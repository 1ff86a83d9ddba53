using System.Collections.Generic;

namespace OblaLio.Journal
{
    /// <summary>
    /// Journal output held back while a command runs nested (as a query): written when the outermost command
    /// completes.
    /// </summary>
    public class JournalOutputItemBuffer
    {
        private readonly List<IJournalOutputItem> items = new List<IJournalOutputItem>();

        public void Add(IJournalOutputItem item)
        {
            items.Add(item);
        }

        public void Clear()
        {
            items.Clear();
        }

        /// <summary>
        /// Writes the held items in the order they came and empties the buffer.
        /// </summary>
        public void Write()
        {
            IJournalOutputItem[] held = items.ToArray();
            items.Clear();
            foreach (IJournalOutputItem item in held)
                item.Write();
        }
    }
}
