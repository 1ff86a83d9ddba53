namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Keys from zero in declaration order.
/// </summary>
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
