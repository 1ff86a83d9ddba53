using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  public struct ExtendedWireRendering
  {
    public ITopology Topology
    {
      get;
      set;
    }

    public Point3D[] Polyline
    {
      get;
      set;
    }

    public ITrimmedCurve Segment
    {
      get;
      set;
    }

    public Interval Interval
    {
      get;
      set;
    }

    public Visibility Visibility
    {
      get;
      set;
    }
  }
}
