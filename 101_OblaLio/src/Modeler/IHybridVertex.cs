/*
 * Vertex that pairs a read-only geometry vertex with a settable topology vertex.
 */
namespace OblaLio.Modeler
{
    public interface IHybridVertex : IVertex
    {
        IVertex GeomVertex { get; }
        new IVertex TopoVertex { get; set; }
    }
}
