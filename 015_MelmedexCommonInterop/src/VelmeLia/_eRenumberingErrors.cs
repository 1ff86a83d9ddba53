/*
 * Renumbering error codes 0 to 22, numbered implicitly in declaration order; inserting one
 * mid-list would change the code of every error after it, e.g. kElemIntervalLocked is 22 and would
 * become 23.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eRenumberingErrors
    {
        kRangeForNodesTooSmall = 0,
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
        kElemIntervalLocked
    }
}
