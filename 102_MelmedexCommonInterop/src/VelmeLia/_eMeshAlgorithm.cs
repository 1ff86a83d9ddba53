/*
 * Mesh operations numbered by position from 0, with kGenerateMissingExteriorFaces at 17. Values
 * follow declaration order, so new operations go at the end to keep existing values unchanged.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eMeshAlgorithm
	{
		kGenerateExteriorFaces = 0,       
		kGenerateElementMetrics,
		kCondenseMeshIds,
		kGenerateLowOrderElements,
		kRestoreHighOrderElements,
		kSortDecoupledNodes,
		kRemoveDecoupledZombieNodes,
		kDeleteMigrationData,
		kSDTAngleCriterion,
		kAlign2DMeshNormalToZDir,
		kDeleteCondenseData,
		kTestShapeMetrics,
		kPretensionSplit,
		kSDTCurvaturesCriterion,
		kReplaceComponentCollection,
		kInitElementMetaAttribute,
		kFlipElement,
		kGenerateMissingExteriorFaces
	} 
}
