/*
 * True only for a non-null cache, a positive count and a start below the cache's element count.
 */
namespace OblaLio.Display
{
    internal static class PointCacheExtension
    {
        internal static bool HasRuns(this PointCache cache, int count, int start)
        {
            return cache != null && count > 0 && start < cache.elemCnt;
        }
    }
}
