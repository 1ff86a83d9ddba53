using OblaLio.Hatching;

using System.Collections.Generic;
using System.Linq;

using InternalPoint2D = OblaLio.Geometry.ParamUV;
using ExternalPoint2D = OblaLio.Hatching.Point;

using InternalPoint3D = OblaLio.Geometry.Point3D;
using ExternalPoint3D = OblaLio.Api.V23.Geometry.Point;

using InternalPlane = OblaLio.Geometry.IPlane;
using ExternalLine = OblaLio.Hatching.Line;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Extension methods that move hatch geometry between planar UV parameters and 3D points on a
  /// given plane.
  /// </summary>
  internal static class HatchingHelper
  {
    public static ExternalPoint2D To2D (this InternalPoint2D point)
    {
      // Narrows the double U and V to float, so precision beyond single precision is lost on the
      // way out.
      return new ExternalPoint2D ((float) point.U, (float) point.V);
    }

    public static IList<ExternalPoint2D> To2D (this IList<InternalPoint2D> points)
    {
      return points.Select (To2D).ToList ();
    }

    public static ExternalPoint2D To2D (this InternalPoint3D point, InternalPlane plane)
    {
      // Projects onto the plane before reading its parameters, so a point off the plane maps to
      // the UV of its projection.
      return plane.ProjectPoint (point).Param.To2D ();
    }

    public static IList<ExternalPoint2D> To2D (this IList<InternalPoint3D> points, InternalPlane plane)
    {
      return points.Select (point => point.To2D (plane)).ToList ();
    }

    public static InternalPoint3D To3D (this ExternalPoint2D point, InternalPlane plane)
    {
      // Widens the float X and Y back to UV; a round trip through To2D keeps only single
      // precision.
      return plane.Evaluate (new InternalPoint2D (point.X, point.Y)).Point;
    }

    public static IList<InternalPoint3D> To3D (this IList<ExternalPoint2D> points, InternalPlane plane)
    {
      return points.Select (point => point.To3D (plane)).ToList ();
    }

    public static HatchLine To3D (this ExternalLine line, InternalPlane plane)
    {
      // Each endpoint is lifted onto the plane separately and wrapped as a public point.
      return new HatchLine (ExternalPoint3D.Wrap (line.Start.To3D (plane)), ExternalPoint3D.Wrap (line.End.To3D (plane)));
    }
  }
}
