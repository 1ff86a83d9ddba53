/*
 * Mesh content is undefined (0), nodes only (1), or nodes and elements (2).
 */
namespace Melmedex.Common.Interop.MappingWrapper
{
	public enum MappingMeshData
	{
		MeshDataUndefined,
		NodesOnly,
		NodesAndElements
	}
}
