/*
 * Plain mutable record of an imported profile's orientation: id, offset type and data, origin, two
 * axes, and an edge.
 */
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
   public class ImportedProfileOrientData
    {
        public int ProfileId;
        public string OffsetType;
        public double[] OffsetData;
        public Point3D Origin;
        public Vector ZVector;
        public Vector YVector;
        public ITopology TopoEdge;
    }
}
