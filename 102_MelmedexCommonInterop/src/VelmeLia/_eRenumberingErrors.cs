/*
 * Renumbering error codes numbered from 0 in declaration order, so kRangeForNodesTooSmall is 0 and
 * kInvalidPartElementMin is 20. Zero is an error here, and inserting a member renumbers every code
 * after it.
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
		kInvalidPartElementMin
	}; 
}
