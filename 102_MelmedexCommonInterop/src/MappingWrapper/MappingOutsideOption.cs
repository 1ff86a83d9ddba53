/*
 * Ignore is 0, so a default-initialized value means Ignore.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingOutsideOption
	{
		Ignore,
		WeightedAvg,
		Projection,
		NearestNode
	}
}
