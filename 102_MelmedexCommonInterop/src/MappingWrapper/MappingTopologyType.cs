/*
 * TopologyUndefined is 0, then point, edge, surface and volume at 4.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingTopologyType
	{
		TopologyUndefined,
		MappingTopologyPoint,
		MappingTopologyEdge,
		MappingTopologySurface,
		MappingTopologyVolume
	}
}
