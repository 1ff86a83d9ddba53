/*
 * Merge and snap settings indexed by position from 0, ending with kMergeNodeMerge at 11.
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
		kMergeNodeMerge
	} 
}
