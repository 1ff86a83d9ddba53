/*
 * Merge mode 0 to 3: yes, no, AGP70 style, or overlap allowed.
 */
namespace Melmedex.Common.Interop.agmTypes
{
    public enum ansMergeType
    {
        ANS_MERGE_YES = 0,
        ANS_MERGE_NO = 1,
        ANS_MERGE_AGP70_STYLE = 2,
        ANS_MERGE_ALLOW_OVERLAP = 3,
    }
}
