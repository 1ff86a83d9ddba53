/*
 * Bundles a spot weld's id, base entities and points behind read-only properties. The fields keep
 * the caller's list references, so later changes to those lists show through BaseEntities and
 * Points.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Modeler
{
  public class SpotWeldData : IWeldData
  {
    readonly int swId;
    readonly IList<ITopology> swBaseEntities;
    readonly IList<Point3D> swPoints;

    public SpotWeldData(int swId, IList<ITopology> swBaseEntities, IList<Point3D> swPoints)
    {
      this.swId = swId; this.swBaseEntities = swBaseEntities; this.swPoints = swPoints;
    }

    public int ID { get { return swId; } }

    public IList<ITopology> BaseEntities { get { return swBaseEntities; } }

    public IList<Point3D> Points { get { return swPoints; } }
  }
}
