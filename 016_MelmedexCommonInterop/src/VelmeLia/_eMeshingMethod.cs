namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares meshing methods with kNoMethod at -1, then 0 for kMixedElements through 13 for
/// kDiscreteElement; for example, kMultiZone is 7.
/// </summary>
public enum _eMeshingMethod
{
    kNoMethod = -1,
    kMixedElements,
    kAllTriAllTet,
    kHexDominant,
    kAutoblockerQuadTri,
    kAutoblockerAllQuad,
    kForceSweep,
    kCFXMesh,
    kMultiZone,
    kBFCart,
    kMultipleMethodsOnPart,
    kAutomaticMultiZoneBackup,
    kGasketMethod,
    kPrimeSlicer,
    kDiscreteElement
}
