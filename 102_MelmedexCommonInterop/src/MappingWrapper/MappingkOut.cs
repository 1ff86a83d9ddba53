/*
 * AlwaysClosestPoint is -1, so UseClosestPoint is 0 and ZeroIfOutside is 1.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingkOut
	{
		AlwaysClosestPoint = -1,
		UseClosestPoint,
		ZeroIfOutside
	}
}
