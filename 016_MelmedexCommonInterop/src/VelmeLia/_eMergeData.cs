/*
 * Declares thirteen merge keys with implicit values 0 (kMergeSlave) to 12 (kStraightSideElement);
 * inserting a key shifts every later value.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMergeData
{
    kMergeSlave,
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
