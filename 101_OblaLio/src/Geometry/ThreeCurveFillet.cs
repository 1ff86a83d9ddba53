/*
 * Finds a circle in a plane that touches three given curves, near the picked evaluation point on
 * each. The public entry first tries an Apollonius construction and keeps the candidate closest to
 * the picks. If that fails, it splits the inputs into point curves and real curves and picks a
 * construction by the point count: a circle through three points, a three-point circle using one
 * curve point, a two-curve fillet moved through a point, or a Newton solve over all three curves.
 * The two helper classes give Newton.Solve residuals and Jacobians, with unknowns ordered as curve
 * parameters, then center U and V in the plane, then radius.
 */
using System.Collections.Generic;
using System;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
  internal static class ThreeCurveFillet
  {
    /// <summary>
    /// Returns true with fillet set on success. Each failure path sets fillet through
    /// TryGetHelper.Failed and returns its result.
    /// </summary>
    public static bool Fillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, ITrimmedCurveEvaluation curve3point, out ITrimmedCurve fillet)
    {
      while (true)
      {
        if (ApolloniusFillet(plane, curve1point, curve2point, curve3point, out fillet))
        {
          return true;
        }

        // Point curves add only their origin. Other inputs keep their whole evaluation, so their
        // picked parameter can seed the later steps.
        List<ITrimmedCurveEvaluation> curves = new List<ITrimmedCurveEvaluation>();
        List<Point3D> points = new List<Point3D>();
        foreach (ITrimmedCurveEvaluation curvePoint in Walk.Over(curve1point, curve2point, curve3point))
        {
          IPointCurve pointCurve = curvePoint.Curve as IPointCurve;
          if (pointCurve != null)
          {
            points.Add(pointCurve.Origin);
          }
          else
          {
            curves.Add(curvePoint);
          }
        }

        // Three points fix the circle directly, without the plane.
        if (points.Count == 3)
        {
          fillet = TrimmedCurve.Create(CircleFactory.CreateCircle(points[0], points[1], points[2]));
          return true;
        }
        else if (points.Count == 2)
        {
          // With two points, the one remaining curve and its picked parameter give the third
          // constraint on the circle.
          ParamPoint circlePoint = new ParamPoint(TrimmedCurve.Create(curves[0].Curve), curves[0].Param);
          ICircle circle;
          if (FilletHelper.ThreePointCircle(plane, points[0], points[1], circlePoint, out circle))
          {
            fillet = TrimmedCurve.Create(circle);
            return true;
          }
          return TryGetHelper.Failed(out fillet);
        }
        else if (points.Count == 1)
        {
          // With one point, curves[0] and curves[1] are the two non-point inputs.
          return PointTwoCurveFillet(plane, curves[0], curves[1], points[0], out fillet);
        }
        else
        {
          // With no point curves, all three inputs go to the numeric solve.
          return NumericThreeCurveFillet(plane, curve1point, curve2point, curve3point, out fillet);
        }
      }
    }

    private static bool NumericThreeCurveFillet(IPlane plane, ITrimmedCurveEvaluation e1, ITrimmedCurveEvaluation e2, ITrimmedCurveEvaluation e3, out ITrimmedCurve fillet)
    {
      while (true)
      {
        // The solver needs three distinct curve objects. A shared curve reference makes it fail at
        // once, even when the picks differ.
        if (ReferenceEquals(e1.Curve, e2.Curve) || ReferenceEquals(e2.Curve, e3.Curve) || ReferenceEquals(e3.Curve, e1.Curve))
        {
          return TryGetHelper.Failed(out fillet);
        }
        // Unknowns: x[0..2] are the curve parameters, x[3..4] the center in plane UV, and x[5] the
        // signed radius.
        double[] x = new double[6];
        x[0] = e1.Param;
        x[1] = e2.Param;
        x[2] = e3.Param;
        // The midpoint of the first two picks is averaged with the third, so the third pick weighs
        // as much as the other two together. For example, picks (0,0), (4,0) and (0,4) give (2,0),
        // then (1,2).
        Point3D guessPoint = Point3D.GetMidPoint(
          Point3D.GetMidPoint(e1.Point, e2.Point),
          e3.Point);
        ParamUV guessParam = plane.ProjectPoint(guessPoint).Param;
        x[3] = guessParam.U;
        x[4] = guessParam.V;
        // The radius starts at 0.17 times the perimeter of the pick triangle. A 3-4-5 triangle
        // gives 0.17 * 12 = 2.04.
        x[5] = 0.17 * ((e1.Point - e2.Point).Magnitude + (e3.Point - e1.Point).Magnitude + (e2.Point - e3.Point).Magnitude);

        // Each sign is +1 when the next pick (1 to 2, 2 to 3, 3 to 1) lies on the left of the
        // curve's tangent, cross(DirZ, tangent), and -1 otherwise, including an exact zero. The
        // helper offsets each curve toward that side.
        int sign1 = Vector.Dot(
          Vector.Cross(plane.DirZ, e1.Tangent),
          e2.Point - e1.Point) > 0 ? 1 : -1;
        int sign2 = Vector.Dot(
          Vector.Cross(plane.DirZ, e2.Tangent),
          e3.Point - e2.Point) > 0 ? 1 : -1;
        int sign3 = Vector.Dot(
          Vector.Cross(plane.DirZ, e3.Tangent),
          e1.Point - e3.Point) > 0 ? 1 : -1;

        // The solve fails if Newton does not converge or if Accuracy judges the center coordinates
        // or the radius very large.
        if (Newton.Solve(new Fillet2DBy3CurvesHelper(
              e1.Curve, sign1,
              e2.Curve, sign2,
              e3.Curve, sign3,
              plane), x) != NewtonResult.NewtonConverged ||
            Accuracy.LengthIsVeryLarge(x[3]) ||
            Accuracy.LengthIsVeryLarge(x[4]) ||
            Accuracy.LengthIsVeryLarge(x[5]))
        {
          return TryGetHelper.Failed(out fillet);
        }

        // A negative x[5] offsets every curve to the opposite side, so its absolute value is the
        // circle radius.
        fillet = TrimmedCurve.Create(
          new Circle(
            plane.Evaluate(new ParamUV(x[3], x[4])).Point,
            plane.DirZ,
            Math.Abs(x[5])));
        // fillet stays set even when a too-small circle makes this return false.
        return !TrimmedCurve.IsBelowMinimumUISize(fillet);
      }
    }

    /// <summary>
    /// Seeds a Newton solve with an ordinary two-curve fillet, then moves that circle so it also
    /// passes through point.
    /// </summary>
    private static bool PointTwoCurveFillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, Point3D point, out ITrimmedCurve fillet)
    {
      while (true)
      {
        ITrimmedCurve curve;
        if (!FilletHelper.Fillet(plane, curve1point, curve2point, out curve))
        {
          return TryGetHelper.Failed(out fillet);
        }

        Point3D start = curve.StartPoint;
        Point3D end = curve.EndPoint;
        ICurveEvaluation startCurvePoint;
        ICurveEvaluation endCurvePoint;
        // The seed arc's start may lie on either curve. ContainsPoint on curve1 decides which end
        // is projected onto which curve.
        if (curve1point.Curve.ContainsPoint(start))
        {
          startCurvePoint = curve1point.Curve.ProjectPoint(start);
          endCurvePoint = curve2point.Curve.ProjectPoint(end);
        }
        else
        {
          startCurvePoint = curve1point.Curve.ProjectPoint(end);
          endCurvePoint = curve2point.Curve.ProjectPoint(start);
        }
        
        // The seed curve is cast to ICircle. A seed that is not a circle would throw
        // InvalidCastException.
        ICircle circle = (ICircle)curve.Curve;
        // Unknowns: x[0] on curve1, x[1] on curve2, x[2..3] the center UV, and x[4] the radius.
        // All are seeded from the two-curve fillet.
        double[] x = new double[5];
        x[0] = startCurvePoint.Param;
        x[1] = endCurvePoint.Param;
        ParamUV center = plane.ProjectPoint(circle.Origin).Param;
        x[2] = center.U;
        x[3] = center.V;
        x[4] = circle.Radius;

        // For each curve, the sign picks the side that faces the other curve's seed point, as in
        // the three-curve case.
        int sign1 = Vector.Dot(
          Vector.Cross(plane.DirZ, startCurvePoint.Tangent),
          endCurvePoint.Point - startCurvePoint.Point) > 0 ? 1 : -1;
        int sign2 = Vector.Dot(
          Vector.Cross(plane.DirZ, endCurvePoint.Tangent),
          startCurvePoint.Point - endCurvePoint.Point) > 0 ? 1 : -1;

        NewtonResult result = Newton.Solve(new Fillet2DMoveHelper(
          curve1point.Curve, sign1,
          curve2point.Curve, sign2,
          point,
          plane), x);
        if (result != NewtonResult.NewtonConverged)
        {
          return TryGetHelper.Failed(out fillet);
        }

        // The center is rebuilt from curve1's solved point and normal rather than taken from x[2]
        // and x[3].
        double radius = Math.Abs(x[4]);
        var n1 = curve1point.Curve.Evaluate(x[0]);
        Point3D startPt = n1.Point;
        Point3D endPt = curve2point.Curve.Evaluate(x[1]).Point;
        Point3D centerPt = startPt + sign1 * radius * Vector.Cross(plane.DirZ, n1.Tangent);
        // A zero radius puts the center on startPt, and a NaN radius comes from a degenerate
        // solve. Either one fails.
        if (startPt == centerPt || double.IsNaN(radius))
        {
          return TryGetHelper.Failed(out fillet);
        }
        // nz runs from the center to startPt. nx lies in the plane, perpendicular to nz, and is
        // flipped to lean toward endPt. Both go to the Circle constructor.
        Direction nz = (startPt - centerPt).Direction;
        Direction nx = Vector.Cross(plane.DirZ, nz).Direction;
        if (Vector.Dot(endPt - centerPt, nx) < 0)
        {
          nx = -nx;
        }
        fillet = TrimmedCurve.Create(new Circle(centerPt, nz, nx, radius));
        return true;
      }
    }    

    /// <summary>
    /// Gathers candidate circles from four Apollonius calls with indices 0 to 3. It keeps the one
    /// with the smallest sum of GetBestDistance to the three picks along their full curves.
    /// </summary>
    private static bool ApolloniusFillet(IPlane plane, ITrimmedCurveEvaluation curve1point, ITrimmedCurveEvaluation curve2point, ITrimmedCurveEvaluation curve3point, out ITrimmedCurve fillet)
    {
      while (true)
      {
        List<ICurve> filletCurves = new List<ICurve>();
        for (int i = 0; i < 4; ++i)
        {
          filletCurves.AddRange(ApolloniusHelper.Apollonius(plane, i, curve1point.Curve, curve2point.Curve, curve3point.Curve));
        }

        // The strict < keeps the first of equal scores. An infinite or NaN total never wins, so
        // the method fails when no candidate scores finitely or there are none.
        ICurve bestCurve = null;
        double bestDistance = double.PositiveInfinity;
        // Untrimmed versions of the input curves are built once, outside the loop, and reused for
        // every candidate.
        ITrimmedCurve thruCurve1 = TrimmedCurve.Create(curve1point.Curve);
        ITrimmedCurve thruCurve2 = TrimmedCurve.Create(curve2point.Curve);
        ITrimmedCurve thruCurve3 = TrimmedCurve.Create(curve3point.Curve);
        foreach (ICurve filletCurve in filletCurves)
        {
          ITrimmedCurve trimmed = TrimmedCurve.Create(filletCurve);
          double distance =
              FilletHelper.GetBestDistance(trimmed, thruCurve1, curve1point.Point) +
              FilletHelper.GetBestDistance(trimmed, thruCurve2, curve2point.Point) +
              FilletHelper.GetBestDistance(trimmed, thruCurve3, curve3point.Point);
          if (distance < bestDistance)
          {
            bestCurve = filletCurve;
            bestDistance = distance;
          }
        }

        if (bestCurve != null)
        {
          fillet = TrimmedCurve.Create(bestCurve);
          return true;
        }
        return TryGetHelper.Failed(out fillet);
      }
    }
  }

  public partial class Fillet2DMoveHelper : DefaultNewtonHelper
  {
    private readonly ICurve curve1;
    private readonly ICurve curve2;
    private readonly int sign1;
    private readonly int sign2;
    /// <summary>
    /// The through point is projected to plane UV once, here in the constructor.
    /// </summary>
    private readonly ParamUV thruParam;
    private readonly IPlane plane;

    private double speed1, speed2;

    public Fillet2DMoveHelper(ICurve curve1, int sign1, ICurve curve2, int sign2, Point3D thruPoint, IPlane plane)
    {
      this.curve1 = curve1;
      this.sign1 = sign1;
      this.curve2 = curve2;
      this.sign2 = sign2;
      this.thruParam = plane.ProjectPoint(thruPoint).Param;
      this.plane = plane;
    }

    /// <summary>
    /// Five residuals. Rows 0-3 require the radius offsets of both curve points to land on the
    /// center (x[2], x[3]). Row 4 requires the UV distance from the center to the through point to
    /// equal x[4].
    /// </summary>
    public override void Calculate(double[] x, double[] fvec, double[,] fjac)
    {
      ICurveEvaluation c1 = curve1.Evaluate(x[0]);
      ICurveEvaluation c2 = curve2.Evaluate(x[1]);
      Point3D p1 = c1.Point, p2 = c2.Point;

      Vector dAdx1, dAdx2;
      // Each dAdx is the unit in-plane normal, signed toward the chosen side. It is also the
      // derivative of the offset point with respect to the radius.
      dAdx1 = (double)sign1 * Vector.Cross(plane.DirZ, c1.Tangent).Direction;

      dAdx2 = (double)sign2 * Vector.Cross(plane.DirZ, c2.Tangent).Direction;

      Point3D start = p1 + x[4] * dAdx1;
      Point3D end = p2 + x[4] * dAdx2;

      double du = x[2] - thruParam.U;
      double dv = x[3] - thruParam.V;
      double r = Math.Sqrt(du * du + dv * dv);

      ParamUV sp = plane.ProjectPoint(start).Param;
      ParamUV ep = plane.ProjectPoint(end).Param;

      fvec[0] = sp.U - x[2];
      fvec[1] = sp.V - x[3];
      fvec[2] = ep.U - x[2];
      fvec[3] = ep.V - x[3];
      fvec[4] = r - x[4];

      speed1 = c1.Derivative.Magnitude;
      speed2 = c2.Derivative.Magnitude;

      // Removing the tangent part of the second derivative and dividing by the speed gives the
      // rate of change of the unit tangent. So accel is the derivative of p + r*sign*cross(DirZ,
      // T) with respect to the curve parameter.
      Vector normalAccel1 = (c1.Derivative2 - Vector.Dot(c1.Tangent, c1.Derivative2) * c1.Tangent);
      Vector normalAccel2 = (c2.Derivative2 - Vector.Dot(c2.Tangent, c2.Derivative2) * c2.Tangent);
      Vector accel1 = (x[4] * sign1 / speed1) * Vector.Cross(plane.DirZ, normalAccel1) + c1.Derivative;
      Vector accel2 = (x[4] * sign2 / speed2) * Vector.Cross(plane.DirZ, normalAccel2) + c2.Derivative;

      // The matrix is cleared because only nonzero partials are written. Each offset residual
      // depends only on its own curve's parameter.
      Array.Clear(fjac, 0, fjac.Length);
      // UV partials are taken as dot products with DirX and DirY.
      fjac[0, 0] = Vector.Dot(accel1, plane.DirX);
      fjac[0, 2] = -1;
      fjac[0, 4] = Vector.Dot(dAdx1, plane.DirX);
      fjac[1, 0] = Vector.Dot(accel1, plane.DirY);
      fjac[1, 3] = -1;
      fjac[1, 4] = Vector.Dot(dAdx1, plane.DirY);
      fjac[2, 1] = Vector.Dot(accel2, plane.DirX);
      fjac[2, 2] = -1;
      fjac[2, 4] = Vector.Dot(dAdx2, plane.DirX);
      fjac[3, 1] = Vector.Dot(accel2, plane.DirY);
      fjac[3, 3] = -1;
      fjac[3, 4] = Vector.Dot(dAdx2, plane.DirY);
      // These are the gradient of the center-to-through-point distance r. Row 4 does not depend on
      // the curve parameters.
      fjac[4, 2] = (x[2] - thruParam.U) / r;
      fjac[4, 3] = (x[3] - thruParam.V) / r;
      fjac[4, 4] = -1;
    }
  }

  public partial class Fillet2DBy3CurvesHelper : DefaultNewtonHelper
  {
    private readonly ICurve curve1, curve2, curve3;
    private readonly int sign1, sign2, sign3;
    private readonly IPlane plane;

    private double speed1, speed2, speed3;

    public Fillet2DBy3CurvesHelper(ICurve curve1, int sign1, ICurve curve2, int sign2, ICurve curve3, int sign3, IPlane plane)
    {
      this.curve1 = curve1;
      this.sign1 = sign1;
      this.curve2 = curve2;
      this.sign2 = sign2;
      this.curve3 = curve3;
      this.sign3 = sign3;
      this.plane = plane;
    }

    /// <summary>
    /// Six residuals, two per curve: the radius offset of each curve point, projected to UV, must
    /// equal the center (x[3], x[4]).
    /// </summary>
    public override void Calculate(double[] x, double[] fvec, double[,] fjac)
    {
      ICurveEvaluation c1 = curve1.Evaluate(x[0]);
      ICurveEvaluation c2 = curve2.Evaluate(x[1]);
      ICurveEvaluation c3 = curve3.Evaluate(x[2]);

      // this is the circle center
      Point3D p1 = c1.Point + x[5] * sign1 * Direction.Cross(plane.DirZ, c1.Tangent);
      Point3D p2 = c2.Point + x[5] * sign2 * Direction.Cross(plane.DirZ, c2.Tangent);
      Point3D p3 = c3.Point + x[5] * sign3 * Direction.Cross(plane.DirZ, c3.Tangent);
      ParamUV uv1 = plane.ProjectPoint(p1).Param;
      ParamUV uv2 = plane.ProjectPoint(p2).Param;
      ParamUV uv3 = plane.ProjectPoint(p3).Param;

      fvec[0] = uv1.U - x[3];
      fvec[1] = uv1.V - x[4];
      fvec[2] = uv2.U - x[3];
      fvec[3] = uv2.V - x[4];
      fvec[4] = uv3.U - x[3];
      fvec[5] = uv3.V - x[4];

      speed1 = c1.Derivative.Magnitude;
      speed2 = c2.Derivative.Magnitude;
      speed3 = c3.Derivative.Magnitude;
      Vector normalAccel1 = (c1.Derivative2 - Vector.Dot(c1.Tangent, c1.Derivative2) * c1.Tangent);
      Vector normalAccel2 = (c2.Derivative2 - Vector.Dot(c2.Tangent, c2.Derivative2) * c2.Tangent);
      Vector normalAccel3 = (c3.Derivative2 - Vector.Dot(c3.Tangent, c3.Derivative2) * c3.Tangent);
      // As in the move helper, accel is the derivative of each offset point with respect to its
      // curve parameter.
      Vector accel1 = (x[5] * sign1 / speed1) * Vector.Cross(plane.DirZ, normalAccel1) + c1.Derivative;
      Vector accel2 = (x[5] * sign2 / speed2) * Vector.Cross(plane.DirZ, normalAccel2) + c2.Derivative;
      Vector accel3 = (x[5] * sign3 / speed3) * Vector.Cross(plane.DirZ, normalAccel3) + c3.Derivative;

      Array.Clear(fjac, 0, fjac.Length);
      fjac[0, 0] = Vector.Dot(accel1, plane.DirX);
      fjac[0, 3] = -1;
      // In a right-handed orthonormal frame, sign·cross(DirZ, T)·DirX equals -sign·(DirY·T), and
      // the DirY component equals sign·(DirX·T). These are the radius partials in rows 0-5.
      fjac[0, 5] = -sign1 * Vector.Dot(plane.DirY, c1.Tangent);
      fjac[1, 0] = Vector.Dot(accel1, plane.DirY);
      fjac[1, 4] = -1;
      fjac[1, 5] = sign1 * Vector.Dot(plane.DirX, c1.Tangent);
      fjac[2, 1] = Vector.Dot(accel2, plane.DirX);
      fjac[2, 3] = -1;
      fjac[2, 5] = -sign2 * Vector.Dot(plane.DirY, c2.Tangent);
      fjac[3, 1] = Vector.Dot(accel2, plane.DirY);
      fjac[3, 4] = -1;
      fjac[3, 5] = sign2 * Vector.Dot(plane.DirX, c2.Tangent);
      fjac[4, 2] = Vector.Dot(accel3, plane.DirX);
      fjac[4, 3] = -1;
      fjac[4, 5] = -sign3 * Vector.Dot(plane.DirY, c3.Tangent);
      fjac[5, 2] = Vector.Dot(accel3, plane.DirY);
      fjac[5, 4] = -1;
      fjac[5, 5] = sign3 * Vector.Dot(plane.DirX, c3.Tangent);
    }
  }
}
