/*
 * Five explicit variation codes 0 to 4, so the default is kVariationConstant.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum kLoadVariationType
	{
		kVariationConstant		= 0,
		kVariationData			= 1,
		kVariationHeatInsulated	= 2,
		kVariationConvTempData	= 3,
        kVariationPressureCFX = 4 
	}
}
