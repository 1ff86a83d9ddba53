/*
 * Merge quality levels 0 to 2, rising from normal through fine to finest.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansFaceMergeQuality
    {
        ANS_MERGE_QUALITY_NORMAL = 0,
        ANS_MERGE_QUALITY_FINE = 1,
        ANS_MERGE_QUALITY_FINEST = 2
    }
}
