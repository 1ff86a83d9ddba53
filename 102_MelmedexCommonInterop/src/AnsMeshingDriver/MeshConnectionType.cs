/*
 * Names the mesh connection kinds with explicit integer values, listed out of numeric order.
 */
namespace Melmedex.Common.Interop.AnsMeshingDriver
{
	public enum MeshConnectionType
	{
		MCType_AutomaticMeshConnection = 2,
		MCType_AutomaticNodeMerge = 3,
		MCType_ManualMeshConnection = 0,
		MCType_ManualNodeMerge = 1,
		MCType_MeshMatching = 4
	}
}
