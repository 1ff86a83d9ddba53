/*
 * Two codes, kSurfaceEffect at 0 and kDirect at 1, so the default is kSurfaceEffect.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
	public enum LoadAppliedByType
	{
		kSurfaceEffect = 0,
		kDirect = 1
	}
}
