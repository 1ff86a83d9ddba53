/*
 * Sizing control settings indexed by position from 0 to 23. kSizingSphereCenter (3) is followed by
 * its X, Y and Z parts at 4 to 6, and the body influence members sit at 14 to 19.
 */
namespace Melmedex.Common.Interop.VelmeLia
{
	public enum _eSizingData
	{
		kSizingElementSize = 0,      
		kSizingNumDivs,	           
		kSpecialInfoAboutControl,	   
		kSizingSphereCenter,	   
		kSizingSphereCenterX,	   
		kSizingSphereCenterY,	   
		kSizingSphereCenterZ,	   
		kSizingSphereInnerRadius,	   
		kSizingSphereOuterRadius,	   
		kSizingType,		   
		kBiasType,		   
		kBias,		   
		kSizingCurvatureAngle,
		kSizingTransition,
		kBodyInfluencePartId,
		kBodyInfluenceBodyId,
		kBodyInfluencePoints,
		kBodyInfluenceIndices,
		kBodyInfluenceFacetShape,
		kBodyInfluenceBodyActive,
		kBiasOption,
		kBiasFirstGrowthRate,
		kBiasReversed,
		kLocalMinSize
	} 
}
