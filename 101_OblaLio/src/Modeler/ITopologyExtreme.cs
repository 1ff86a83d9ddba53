/*
 * Pairs an extreme point with the topology entity it lies on.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    public interface ITopologyExtreme
    {
        Point3D Point { get; }
        ITopology Topology { get; }
    }

}
