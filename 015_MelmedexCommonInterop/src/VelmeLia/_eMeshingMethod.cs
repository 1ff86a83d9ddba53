/*
 * Meshing methods run from kNoMethod at -1 through kDiscreteElement at 13, numbered implicitly in
 * declaration order, so inserting a member renumbers everything after it.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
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
}
