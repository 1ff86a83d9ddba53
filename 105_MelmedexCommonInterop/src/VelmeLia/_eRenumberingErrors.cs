namespace Melmedex.Common.Interop.VelmeLia;

public enum _eRenumberingErrors
{
    kRangeForNodesTooSmall,
    kRangeForElementsTooSmall,
    kNegativeAssemblyOffsets,
    kPartNodeLowerThanAssembly,
    kPartElementLowerThanAssembly,
    kPartNodeOverlap,
    kPartElementOverlap,
    kVertexNodeLowerThanAssembly,
    kVertexNodeOverlap,
    kPartNodeMixedMinMax,
    kPartNodeAlreadyDefined,
    kPartDoesNotExist,
    kPartElementMixedMinMax,
    kPartElementAlreadyDefined,
    kInvalidVertexId,
    kVertexNodeAlreadyDefined,
    kVertexHasMutipleNodes,
    kVertexDoesNotExist,
    kVertexNodeOutsidePartRange,
    kInvalidPartNodeMin,
    kInvalidPartElementMin,
    kNodeIntervalLocked,
    /// <summary>
    /// Takes 22, the highest code; the values are implicit, so inserting a member above shifts
    /// every code after it.
    /// </summary>
    kElemIntervalLocked
}
