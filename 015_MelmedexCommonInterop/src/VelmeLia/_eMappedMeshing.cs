/*
 * Keys 0 to 7 for mapped meshing data, in declaration order.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eMappedMeshing
    {
        kMappedShape = 0,
        kNumRadialDivs,
        kConstrainBoundary,
        kSides,
        kCorners,
        kEnds,
        kMappedMeshOption,
        kMappedMeshConstSize
    }
}
