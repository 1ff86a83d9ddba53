/*
 * Sources of named reference collections, 0 to 11; kEndNamedReferenceCollSources, at 11, equals
 * the number of members before it, so it stays a count only if new sources go above it.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
    public enum _eNamedReferenceCollSource
    {
        kUnknownNamedReferenceCollSource = 0,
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
        kEndNamedReferenceCollSources
    }
}
