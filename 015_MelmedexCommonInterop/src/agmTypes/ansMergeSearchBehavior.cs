/*
 * Merge search effort from -1, minimal, up to 2, high, rising with the value.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansMergeSearchBehavior
    {
        ANS_MERGE_SEARCH_MINIMAL = -1,
        ANS_MERGE_SEARCH_LOW = 0,
        ANS_MERGE_SEARCH_MEDIUM = 1,
        ANS_MERGE_SEARCH_HIGH = 2
    }
}
