/*
 * Unstitching modes for non-manifold topology, numbered 0 to 4 in order.
 */
namespace OblaLio.Modeler
{
    public enum UnstitchNonManifold
    {
        All,
        AllWithBodyCheck,
        AllButInternalNonManifoldEdges,
        AllButInternalNonManifoldEdgesAndVertices,
        SeparateShells
    }
}
