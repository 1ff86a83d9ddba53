/*
 * Names mesh algorithm operations: the first eighteen run from 0 to 17, then a second group
 * restarts at 100.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMeshAlgorithm
    {
        kGenerateExteriorFaces,
        kGenerateElementMetrics,
        kGenerateExtIntFaces,
        kGenerateExteriorEdges,
        kGenerateExtIntEdges,
        kGenerateMissingExteriorFaces,
        kGenerateMidNodes,
        kAddOrientationNodes,
        kCondenseMeshIds,
        kShiftExteriorFaces,
        kAlign2DMeshNormalToZDir,
        kFlipElement,
        kFlipElementOrientation,
        kReAssociatePartMeshStructure,
        kReplaceComponentCollection,
        kInitElementMetaAttribute,
        kFixExteriorFaceOrientation,
        kGenerateTopologyAssociation,
        /// <summary>
        /// Pinned at 100, so the three members after it take 101 to 103, and adding members above
        /// does not shift them.
        /// </summary>
        kRemoveDecoupledZombieNodes = 100,
        kTestShapeMetrics,
        kSDTCurvaturesCriterion,
        kSDTAngleCriterion
    }
}
