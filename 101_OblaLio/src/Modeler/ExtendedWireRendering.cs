using OblaLio.Geometry;

namespace OblaLio.Modeler
{
    /// <summary>
    /// One wire of a rendering: its polyline and trimmed curve, the topology and interval it was
    /// drawn from, and its visibility.
    /// </summary>
    public class ExtendedWireRendering
    {
        public ITopology Topology { get; set; }
        public Interval Interval { get; set; }
        public Point3D[] Polyline { get; set; }
        public ITrimmedCurve Segment { get; set; }
        public Visibility Visibility { get; set; }
    }
}
