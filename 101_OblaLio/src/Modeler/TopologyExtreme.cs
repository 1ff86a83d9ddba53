using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Where an extreme lies and the item it belongs to.
    /// </summary>
    public class TopologyExtreme : ITopologyExtreme
    {
        public TopologyExtreme(Point3D point, ITopology topology)
        {
            Point = point;
            Topology = topology;
        }

        public Point3D Point { get; private set; }

        public ITopology Topology { get; private set; }
    }
}
