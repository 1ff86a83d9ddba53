/*
 * Sources of named reference collections, from unknown 0 through 10. kEndNamedReferenceCollSources
 * is 11, the count of sources before it, so new sources go just before it.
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
	}; 
}
