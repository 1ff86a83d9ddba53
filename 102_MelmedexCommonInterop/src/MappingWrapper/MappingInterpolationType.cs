/*
 * Profile-preserving (0, the default) or conservative (1) interpolation.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingInterpolationType
	{
		ProfilePreserving,
		Conservative
	}
}
