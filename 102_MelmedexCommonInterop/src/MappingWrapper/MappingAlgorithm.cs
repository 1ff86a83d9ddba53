/*
 * Mapping algorithm kinds, from CannotDetermine at 0 to UV at 5.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingAlgorithm
	{
		CannotDetermine,
		PointCloud,
		BucketSurface,
		GGI,
		BucketVolume,
		UV
	}
}
