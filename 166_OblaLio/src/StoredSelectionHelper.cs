/*
 * Finds or creates the single stored-selection table kept on a space's master, and decides when a
 * selection is worth recording there. RecordStoredSelection counts primary and secondary items. It
 * skips selections that are too small, and skips any that match the newest stored entry. Otherwise
 * it creates a new StoredSelection in the table. Lookups and creation both go through
 * Occurrence.GetMaster, so occurrences of one master share one table.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.UserInterface;
    using OblaLio.Collections;

    public static class StoredSelectionHelper
    {
        public static IStoredSelectionTable GetStoredSelectionTable(IEvalSpace space)
        {
            // Tables live on the master, so a lookup from an occurrence finds the same table as
            // one from its master.
            space = Occurrence.GetMaster(space);
            IStoredSelectionTable storedSelectionTable;
            // Returns the table only when TryGetSingleMember succeeds on the children; otherwise
            // the caller gets null.
            if (space.GetChildren<IStoredSelectionTable>().TryGetSingleMember(out storedSelectionTable))
            {
                return storedSelectionTable;
            }
            return null;
        }

        public static IStoredSelectionTable DemandStoredSelectionTable(this IEvalSpace space)
        {
            // When no table is found, one is created under the master, matching where
            // GetStoredSelectionTable searches.
            return GetStoredSelectionTable(space) ?? StoredSelectionTable.Create(Occurrence.GetMaster(space));
        }

        public static void RecordStoredSelection(IEvalSpace space, ICollection<KeyValuePair<SelectionBucket, ICollection<IEvaluation>>> selections)
        {
            int primarySelectionCount = 0;
            int secondarySelectionCount = 0;
            // If a bucket appears more than once, the last count seen for it wins; other buckets
            // are ignored for counting.
            foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> pair in selections)
            {
                if (pair.Key == SelectionBucket.Primary)
                {
                    primarySelectionCount = pair.Value.Count;
                }
                else if (pair.Key == SelectionBucket.Secondary)
                {
                    secondarySelectionCount = pair.Value.Count;
                }
            }
            if (primarySelectionCount == 0)
            {
                return;
            }
            // At least two items are needed in total. For example, primary 1 plus secondary 0
            // returns here, while primary 1 plus secondary 1 goes on to record.
            if (primarySelectionCount + secondarySelectionCount < 2)
            {
                return;
            }
            space = Occurrence.GetMaster(space);
            IStoredSelectionTable table = DemandStoredSelectionTable(space);
            ICollection<IStoredSelection> selectionChildren = table.GetChildren<IStoredSelection>();
            if (selectionChildren.Count > 0)
            {
                // Compares against the stored selection ranked best by its Id value, so only that
                // one entry guards against duplicates.
                IStoredSelection storedSelection = selectionChildren.GetBestItem(x => x.Id.Value);
                bool matches = true;
                foreach (KeyValuePair<SelectionBucket, ICollection<IEvaluation>> pair in selections)
                {
                    // Buckets carrying the Primary or Secondary flag are compared, including
                    // combined ones such as Rotate. Custom-only and highlight buckets do not
                    // affect the match.
                    if ((pair.Key.SelectionType & SelectionType.Primary) != 0 ||
                        (pair.Key.SelectionType & SelectionType.Secondary) != 0)
                    {
                        if (!CollectionHelper.Equals<IEvaluation>(storedSelection.GetSelection(pair.Key), pair.Value))
                        {
                            matches = false;
                            break;
                        }
                    }
                }
                if (matches)
                {
                    return;
                }
            }
            // Reached when the table is empty or the latest entry differs in some compared bucket.
            StoredSelection.Create(table, selections);
        }
    }
}
