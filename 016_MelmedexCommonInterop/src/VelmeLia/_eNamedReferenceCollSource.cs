namespace Melmedex.Common.Interop.VelmeLia;

/// <summary>
/// Declares named reference collection sources numbered 0 to 10, followed by
/// kEndNamedReferenceCollSources.
/// </summary>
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
    /// Equals 11, the count of members before it; a source inserted ahead of it raises this value
    /// by one.
    /// </summary>
    kEndNamedReferenceCollSources
}
