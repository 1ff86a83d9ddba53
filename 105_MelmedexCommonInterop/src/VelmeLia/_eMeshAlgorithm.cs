namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMeshAlgorithm
{
    kGenerateExteriorFaces,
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
    kGenerateMissingExteriorFaces,
    kGenerateNodeTopologyXRef,
    kReAssociatePartMeshStructure,
    kAddOrientationNodes,
    kShiftExteriorFaces,
    /// <summary>
    /// Takes 22; members appended after it leave existing values unchanged, while members inserted
    /// above it shift them.
    /// </summary>
    kFlipElementOrientation
}
