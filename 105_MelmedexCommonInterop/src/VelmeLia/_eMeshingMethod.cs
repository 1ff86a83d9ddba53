namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Minus one means no method, and the others count from zero.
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
