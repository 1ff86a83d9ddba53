namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in order, with no explicit values.
/// </summary>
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
    kMergeNodeMerge
}
