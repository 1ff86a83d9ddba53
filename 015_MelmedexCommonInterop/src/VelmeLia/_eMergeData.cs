/*
 * Keys for merge and snap data, 0 to 12, with kMergeDataRefId at 10; a member inserted mid-list
 * would renumber every member after it.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMergeData
    {
        kMergeSlave = 0,
        kMergeTolerance,
        kMergeRefresh,
        kSnapBoundary,
        kMergeBehavior,
        kMergeSlavePart,
        kMergeIsConnection,
        kSnapDefinedBy,
        kSnapTolerance,
        kSnapESizeFactor,
        kMergeDataRefId,
        kMergeNodeMerge,
        kStraightSideElement
    }
}
