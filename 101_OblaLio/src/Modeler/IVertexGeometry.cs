/*
 * The geometric side of a vertex: its point, tolerance and a settable fixed flag.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface IVertexGeometry
    {
        IVertex Vertex { get; }
        Point3D Point { get; }
        bool VertexFixed { get; set; }
        double Tolerance { get; }
    }
}
