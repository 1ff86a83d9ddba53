using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Rebuilds usage counts, which are not saved: each count is brought back to zero, then every
    /// user counts its usages again.
    /// </summary>
    internal static class UsageCountHelper
    {
        public static void ClearUsageCounts(IEnumerable<IUsageCounted> counted)
        {
            foreach (IUsageCounted item in counted)
            {
                IUsageCount count = item.UsageCount;
                while (count.Count > 0)
                    count.Decrement();
                while (count.Count < 0)
                    count.Increment();
            }
        }

        public static void SetUsageCounts(IEnumerable<IUsageCountUser> users)
        {
            foreach (IUsageCountUser user in users)
                user.IncrementUsages();
        }
    }
}
