using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Wraps one hatch loop together with the plane its 2D points live on, so they can be lifted to
  /// 3D.
  /// </summary>
  public class HatchLoop : RemoteObject
  {
    internal HatchLoop (OblaLio.Geometry.IPlane plane, OblaLio.Hatching.Loop loop)
    {
      this.plane = plane;
      this.loop = loop;
    }

    private readonly OblaLio.Geometry.IPlane plane;
    private readonly OblaLio.Hatching.Loop loop;

    public IList<Point> Points
    {
      // The loop's 2D points lifted to 3D on the plane; a new list on every read.
      get { return Point.Wrap (HatchingHelper.To3D (loop.Polyline.Points, plane)); }
    }

    public IList<PointUV> PointsUV
    {
      // Returns the raw planar coordinates without going through the plane.
      get { return loop.Polyline.Points.Select (point => PointUV.Create (point.X, point.Y)).ToList (); }
    }

    public bool IsOuter
    {
      get { return loop.IsOuter; }
    }
  }
}
