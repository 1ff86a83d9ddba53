/*
 * Edge that pairs a read-only geometry edge with a settable topology edge.
 */
namespace OblaLio.Modeler
{
    public interface IHybridEdge : IEdge
    {
        IEdge GeomEdge { get; }
        new IEdge TopoEdge { get; set; }
    }
}
