/*
 * Declares eight mapped meshing keys, numbered 0 to 7 in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia;

public enum _eMappedMeshing
{
    kMappedShape,
    kNumRadialDivs,
    kConstrainBoundary,
    kSides,
    kCorners,
    kEnds,
    kMappedMeshOption,
    kMappedMeshConstSize
}
