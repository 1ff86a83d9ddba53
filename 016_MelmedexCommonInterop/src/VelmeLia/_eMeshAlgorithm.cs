/*
 * Declares algorithm codes in two runs: 0 to 17, from kGenerateExteriorFaces to
 * kGenerateTopologyAssociation, and then 100 upward.
 */
namespace Melmedex.Common.Interop.VelmeLia;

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
    /// The explicit 100 restarts the numbering, so kTestShapeMetrics is 101 and kSDTAngleCriterion
    /// is 103. Members added after kGenerateTopologyAssociation take 18 onward and don't shift this
    /// run until they reach 100.
    /// </summary>
    kRemoveDecoupledZombieNodes = 100,
    kTestShapeMetrics,
    kSDTCurvaturesCriterion,
    kSDTAngleCriterion
}
