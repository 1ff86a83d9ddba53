/*
 * Intersects infinite lines and trimmed line curves, and finds the closest point between two
 * lines. TryIntersectLines sorts a pair into parallel, skew (non-coplanar) or intersecting. It
 * returns parameters on both lines, and for skew lines it uses GetPointOnTrack to get them.
 * IntersectLineCurves uses only the intersecting case and checks both trims.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
  public static class CurvesHelper 
  {
    public static LineIntersection TryIntersectLines(this ILine line1, ILine line2, out Point3D point)
    {
      double par1;
      double par2;
      LineIntersection lineIntersection = CurvesHelper.TryIntersectLines(line1, line2, out par1, out par2);
      if (lineIntersection == LineIntersection.OK)
      {
        // The point is evaluated on the first line only. On success both lines meet there within
        // tolerance.
        point = line1.Evaluate(par1).Point;
        return lineIntersection;
      }
      point = Point3D.Origin;
      return lineIntersection;
    }
    public static LineIntersection TryIntersectLines(ILine line1, ILine line2, out double par1, out double par2)
    {
      LineIntersection lineIntersectionError;
      if (line1 == null || line2 == null)
      {
        par1 = par2 = 0;
        return LineIntersection.Error;
      }
      Vector normal = Vector.Cross(line1.Direction, line2.Direction);
      // The cross product's length is tested against zero in the form 1 + |n| ≈ 1, so nearly
      // parallel directions within AngleAccuracy count as parallel. Then par1 is 0 and par2 is the
      // projection of line1's origin onto line2.
      if (Accuracy.WithinTolerance(1 + normal.Magnitude, 1, Accuracy.AngleAccuracy))
      {
        par1 = 0;
        par2 = line2.ProjectPoint(line1.Origin).Param;
        lineIntersectionError = LineIntersection.Parallel;
      }
      else
      {
        Direction perpendicular1 = Vector.Cross(normal, line1.Direction).Direction;
        Direction perpendicular2 = Vector.Cross(normal, line2.Direction).Direction;
        Vector offset = line2.Origin - line1.Origin;
        // A nonzero offset along the common normal means the lines lie in different planes. Both
        // parameters then locate the closest approach instead of a crossing.
        if (!Accuracy.LengthIsZero(Vector.Dot(offset, normal.Direction)))
        {
          Point3D pointOnTrack = CurvesHelper.GetPointOnTrack(line1, line2);
          par1 = line1.ProjectPoint(pointOnTrack).Param;
          par2 = line2.ProjectPoint(pointOnTrack).Param;
          return LineIntersection.NonCoplanar;
        }
        // perpendicular2 lies in the plane and is normal to line2. So the point origin1 + t·d1
        // lies on line2 exactly when its offset has no component along perpendicular2, which
        // solves to this t. par2 is found the same way with the roles swapped.
        par1 = Vector.Dot(offset, perpendicular2) / Vector.Dot(perpendicular2, line1.Direction);
        par2 = Vector.Dot(-offset, perpendicular1) / Vector.Dot(perpendicular1, line2.Direction);
        lineIntersectionError = LineIntersection.OK;
      }
      return lineIntersectionError;
    }
    /// <summary>
    /// Returns at most one point. Parallel, coincident, skew or non-line curves, and crossings
    /// outside either interval within LengthAccuracy, all give the empty collection.
    /// </summary>
    public static ICollection<ICurveCurveIntPoint> IntersectLineCurves(ITrimmedCurve curve1, ITrimmedCurve curve2)
    {
      ILine line1 = curve1.GetCurve<ILine>();
      ILine line2 = curve2.GetCurve<ILine>();
      double param1;
      double param2;
      if (line1 != null && line2 != null && CurvesHelper.TryIntersectLines(line1, line2, out param1, out param2) == LineIntersection.OK)
      {
        if (curve1.Interval.Contains(param1, Accuracy.LengthAccuracy))
        {
          if (curve2.Interval.Contains(param2, Accuracy.LengthAccuracy))
          {
            return CollectionHelper.Create<ICurveCurveIntPoint>(new ICurveCurveIntPoint[]
            {
              new CurveCurveIntPoint(curve1, curve2, param1, param2)
            });
          }
        }
      }
      return EmptyCollection<ICurveCurveIntPoint>.Default;
    }
    /// <summary>
    /// Returns the point on the track closest to the cursor ray. When the directions are parallel
    /// it returns the ray's origin instead.
    /// </summary>
    public static Point3D GetPointOnTrack(ILine track, ILine cursorRay)
    {
      Point3D trackOrigin = track.Origin;
      Point3D rayOrigin = cursorRay.Origin;
      Direction trackDirection = track.Direction;
      Direction rayDirection = cursorRay.Direction;
      if (trackDirection.IsParallelTo(rayDirection))
      {
        return cursorRay.Origin;
      }
      // These are the two closest-point conditions: (P−Q)·dTrack = 0 and (P−Q)·dRay = 0, with P on
      // the track and Q on the ray. Together they form a 2×2 linear system in the two line
      // parameters.
      double a11 = Vector.Dot(trackDirection, trackDirection);
      double a12 = -Vector.Dot(rayDirection, trackDirection);
      double a21 = -a12;
      double a22 = -Vector.Dot(rayDirection, rayDirection);
      double b1 = Vector.Dot(rayOrigin - trackOrigin, trackDirection);
      double b2 = Vector.Dot(rayOrigin - trackOrigin, rayDirection);
      double determinant = a11 * a22 - a12 * a21;
      // Only the first row of the inverse is needed, because only the track parameter is used.
      // This is Cramer's rule: s = (a22·b1 − a12·b2)/determinant.
      double inverse11 = a22 / determinant;
      double inverse12 = -a12 / determinant;
      double param = inverse11 * b1 + inverse12 * b2;
      return trackOrigin + param * trackDirection;
    }
  }
}
