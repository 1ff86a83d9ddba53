/*
 * Adds one call to edge rendering that rearranges its vertex chains.
 */
namespace OblaLio.Modeler {
	public interface IRearrangeEdgeRendering : IEdgeRendering
	{
		void RearrangeVertexChains();
	}
}
