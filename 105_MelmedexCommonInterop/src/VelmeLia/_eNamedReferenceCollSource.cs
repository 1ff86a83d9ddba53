namespace Melmedex.Common.Interop.VelmeLia;

public enum _eNamedReferenceCollSource
{
    kUnknownNamedReferenceCollSource,
    kSimulationNamedReferenceCollSource,
    kCFXMeshSimulationSource,
    kPartManagerNamedReferenceCollSource,
    kContactRegionReferenceCollSource,
    kSymmetryRegionReferenceCollSource,
    kUserNotSpecifiedReferenceCollSource,
    kUserSpecifiedFluidRegionReferenceCollSource,
    kUserSpecifiedSolidRegionReferenceCollSource,
    kContactRegionSrcReferenceCollSource,
    kContactRegionTrgReferenceCollSource,
    /// <summary>
    /// Takes 11, the count of the members above it; a member inserted before it raises this value.
    /// </summary>
    kEndNamedReferenceCollSources
}
