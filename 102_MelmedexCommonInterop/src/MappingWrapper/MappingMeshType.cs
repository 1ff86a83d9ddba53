/*
 * Source (0) or Target (1) side, as taken by the IUVMapping alignment-node methods.
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingMeshType
	{
		Source,
		Target
	}
}
