using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
  /// <summary>
  /// The shorter forms of the body operations that callers use.
  /// </summary>
  public static class BodyOperationsExtensions
  {
    /// <summary>
    /// PointDistance without progress tracking or tessellation settings (both null, as the named
    /// selection helper passes them).
    /// </summary>
    public static bool PointDistance<TBody>(this IBodyOperations<TBody> body, IEnumerable<Point3D> pts, int numPts,
      out IList<double> distances, out IList<Point3D> outPts)
      where TBody : class, IBody
    {
      return body.PointDistance(pts, numPts, out distances, out outPts, null, null);
    }

    /// <summary>
    /// Thicken with only the ignore-merges option set (ThickenOptions.IgnoreMerges), without
    /// progress tracking, status or error info.
    /// </summary>
    public static bool Thicken(this IBodyWithFacesInternal body, double distance, bool ignoreMerges)
    {
      return body.Thicken(distance, new ThickenOptions { IgnoreMerges = ignoreMerges });
    }
  }
}
