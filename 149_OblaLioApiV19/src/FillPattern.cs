/*
 * Holds hatch output for the API: HatchLine pairs two 3D points, and HatchLoop wraps one hatching
 * loop with the plane it lies on, turning the loop's 2D polyline into 3D points or UV pairs on
 * each read.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V19.Geometry;

namespace OblaLio.Api.V19
{
  [Serializable]
  public struct HatchLine
  {
    public Point Start { get; private set; }

    public Point End { get; private set; }

    /// <summary>
    /// Chaining to this() initializes the struct so the auto-properties can be assigned in the
    /// constructor.
    /// </summary>
    public HatchLine (Point start, Point end) : this()
    {
      Start = start;
      End = end;
    }
  }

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
      // Each 2D polyline point is evaluated on the stored plane, then wrapped as an API point.
      get { return Point.Wrap (loop.Polyline.Points.To3D (plane)); }
    }

    public IList<PointUV> PointsUV
    {
      // Copies X and Y straight into UV pairs without using the plane.
      get { return loop.Polyline.Points.Select (point => PointUV.Create (point.X, point.Y)).ToList (); }
    }

    public bool IsOuter
    {
      get { return loop.IsOuter; }
    }
  }
}
