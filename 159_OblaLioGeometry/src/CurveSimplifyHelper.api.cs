/*
 * Turns trimmed curves, curves and splines into simpler analytic geometry: line segments, infinite
 * lines, circular arcs and full circles. The curve is sampled at a fixed set of parameters that
 * are nearly evenly spaced. Line and arc candidates are then fitted through these points. Every
 * sampled point must lie near the candidate, or it is rejected and callers get null or false.
 * SplitAndSimplifySplineToAnalyticCurves builds on TrySimplifyGeometry. It splits a spline into
 * Bezier pieces, merges neighbouring pieces of the same simplified type by knot range, and then
 * simplifies each merged range.
 */
using OblaLio.Collections;
using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
  public static class CurveSimplifyHelper 
  {
    public static bool RepairSpline(ITrimmedCurve trCurve, out ITrimmedCurve outputCurve)
    {
      // The end points are read from the trimmed curve before repair, because they are later
      // projected onto the repaired spline to rebuild the trim.
      Point3D startPoint = trCurve.StartPoint;
      Point3D endPoint = trCurve.EndPoint;
      ISpline originalSpline = trCurve.GetGeometry<ISpline>();
      if (originalSpline == null)
      {
        return TryGetHelper.Failed<ITrimmedCurve>(out outputCurve);
      }
      ISpline spline;
      double tolerance = Accuracy.LengthAccuracy;
      // Each pass retries the original spline with ten times the tolerance, up to the UI linear
      // threshold. A partial or full repair stops the loop. The spline from
      // the last Repair call is the one used.
      do
      {
        GeometryRepairStatus status = originalSpline.Repair(tolerance, out spline);
        tolerance *= 10;
        if (status == GeometryRepairStatus.PartiallyRepaired || status == GeometryRepairStatus.FullyRepaired)
        {
          break;
        }
      }
      while (tolerance < UIAccuracy.LinearThreshold);
      if (spline == null)
      {
        return TryGetHelper.Failed<ITrimmedCurve>(out outputCurve);
      }
      // If the comparison does not return -1, the trim spans no less than the whole spline, so the
      // repaired spline is used untrimmed. Otherwise the old end points are projected to find the
      // new trim.
      if (Accuracy.CompareDoubles(trCurve.Interval.Span, originalSpline.GetInterval().Span) != -1)
      {
        outputCurve = TrimmedCurve.Create(spline);
      }
      else
      {
        double startParam = spline.ProjectPoint(startPoint).Param;
        double endParam = spline.ProjectPoint(endPoint).Param;
        // If both end points project to the same parameter, no usable interval exists, so the
        // whole repaired spline is used.
        if (Accuracy.EqualDoubles(startParam, endParam))
        {
          outputCurve = TrimmedCurve.Create(spline);
        }
        else
        {
          if (endParam < startParam)
          {
            // On a periodic spline, ClampMin adjusts the end parameter against the start rather
            // than swapping them. Swapping would select the complementary part of the loop. A
            // non-periodic spline simply gets its parameters swapped to form an increasing
            // interval.
            if (spline.Parameterization.IsPeriodic)
            {
              endParam = spline.Parameterization.ClampMin(endParam, startParam);
            }
            else
            {
              Variables.Swap<double>(ref startParam, ref endParam);
            }
          }
          outputCurve = TrimmedCurve.Create(spline, new Interval(startParam, endParam));
        }
      }
      return true;
    }
    public static bool ArePointsMakeArcOrCircle(IList<Point3D> points, bool isPeriodic, out Arc arc, out ICircle circle)
    {
      return CurveSimplifyHelper.ArePointsMakeArcOrCircle(points, isPeriodic, Accuracy.LengthAccuracy, out arc, out circle);
    }
    /// <summary>
    /// Fits a circle through three sample points and rejects the fit if any other point is farther
    /// than 300·prec from it, because 90000·prec² is compared with squared distances. Needs at
    /// least three points. In the periodic case the circle is returned and the arc stays null.
    /// Otherwise the circle is cleared and an arc through start, mid and end is returned.
    /// </summary>
    public static bool ArePointsMakeArcOrCircle(IList<Point3D> points, bool isPeriodic, double prec, out Arc arc, out ICircle circle)
    {
      arc = null;
      circle = null;
      if (points == null || points.Count < 3)
      {
        return false;
      }
      double toleranceFactor = 90000;
      int startIndex = 0;
      int endIndex;
      if (!isPeriodic)
      {
        endIndex = points.Count - 1;
      }
      else
      {
        // Periodic samples have no closing end point, so the third point is taken about two thirds
        // along instead of at the last index. For example, 11 points give endIndex (10·2)/3 = 6
        // and midIndex 3. A non-periodic list of 12 points gives endIndex 11 and midIndex 5.
        endIndex = (points.Count - 1) * 2 / 3;
      }
      int midIndex = (startIndex + endIndex) / 2;
      Point3D startPoint = points[startIndex];
      Point3D midPoint = points[midIndex];
      Point3D endPoint = points[endIndex];
      bool deviates = false;
      circle = CircleFactory.CreateCircle(startPoint, midPoint, endPoint);
      if (circle == null)
      {
        return false;
      }
      for (int i = 0; i < points.Count; i++)
      {
        if (i != startIndex && i != midIndex && i != endIndex)
        {
          Point3D testPoint = points[i];
          Point3D projected = circle.ProjectPoint(testPoint).Point;
          if ((testPoint - projected).MagnitudeSquared > toleranceFactor * prec * prec)
          {
            deviates = true;
            break;
          }
        }
      }
      if (deviates)
      {
        return false;
      }
      if (isPeriodic)
      {
        return true;
      }
      circle = null;
      // The factory takes the end points first and the midpoint last, unlike the circle factory
      // above.
      arc = (ArcFactory.CreateThreePointArc(startPoint, endPoint, midPoint) as Arc);
      return arc != null;
    }
    public static LineSegment SimplifyCurveToLineSegment(ITrimmedCurve original)
    {
      if (original == null)
      {
        return null;
      }
      if (original.IsGeometry<ILine>())
      {
        return (original as LineSegment) ?? LineSegment.Create(original.StartPoint, original.EndPoint);
      }
      Point3D startPoint = original.StartPoint;
      Vector chord = original.EndPoint - startPoint;
      Vector midChord = original.MidPoint - startPoint;
      // The product of the lengths equals the dot product only when the chord and the
      // start-to-midpoint vector point the same way. A curve whose midpoint lies off the chord's
      // direction is rejected before any fitting.
      if (!Accuracy.EqualDoubles(chord.Magnitude * midChord.Magnitude, Vector.Dot(chord, midChord)))
      {
        return null;
      }
      // The sampled points, not just the end points, go to LineSegment.Create, so the whole curve
      // takes part in deciding whether it is straight.
      IList<Point3D> points = ListHelper.ConvertAll<ICurveEvaluation, Point3D>(CurveSimplifyHelper.GetTestPointsForSimplification(original), (ICurveEvaluation e) => e.Point);
      if (points.Count == 0)
      {
        return null;
      }
      return LineSegment.Create(points);
    }
    public static ILine SimplifyCurveToLine(IHasCurve original)
    {
      if (original == null)
      {
        return null;
      }
      ILine line = original.GetGeometry<ILine>();
      if (line != null)
      {
        return new Line(line);
      }
      // The chord test needs start, end and mid points, so it runs only for trimmed curves. Other
      // curves go straight to sampling.
      ITrimmedCurve trimmedCurve = original as ITrimmedCurve;
      if (trimmedCurve != null)
      {
        Point3D startPoint = trimmedCurve.StartPoint;
        Vector chord = trimmedCurve.EndPoint - startPoint;
        Vector midChord = trimmedCurve.MidPoint - startPoint;
        if (!Accuracy.EqualDoubles(chord.Magnitude * midChord.Magnitude, Vector.Dot(chord, midChord)))
        {
          return null;
        }
      }
      IList<Point3D> points = ListHelper.ConvertAll<ICurveEvaluation, Point3D>(CurveSimplifyHelper.GetTestPointsForSimplification(original), (ICurveEvaluation e) => e.Point);
      if (points.Count == 0)
      {
        return null;
      }
      LineSegment lineSegment = LineSegment.Create(points);
      if (lineSegment != null)
      {
        return new Line(lineSegment.Origin, lineSegment.Direction);
      }
      return null;
    }
    /// <summary>
    /// Tries a line segment first, then returns circles and ellipses unchanged, then tries a full
    /// circle or an arc. Null means no simpler form was found, and a curve that already is a line
    /// also yields null.
    /// </summary>
    public static ITrimmedCurve SimplifyCurve(IHasCurve original)
    {
      if (original == null)
      {
        return null;
      }
      if (original.IsGeometry<ILine>())
      {
        return null;
      }
      IList<Point3D> points = ListHelper.ConvertAll<ICurveEvaluation, Point3D>(CurveSimplifyHelper.GetTestPointsForSimplification(original), (ICurveEvaluation e) => e.Point);
      if (points.Count == 0)
      {
        return null;
      }
      LineSegment lineSegment = LineSegment.Create(points);
      if (lineSegment != null)
      {
        return lineSegment;
      }
      ITrimmedCurve trimmedCurve = original as ITrimmedCurve;
      if (trimmedCurve != null && trimmedCurve.GetGeometry<ICircle>() != null)
      {
        return trimmedCurve;
      }
      if (trimmedCurve != null && trimmedCurve.GetGeometry<IEllipse>() != null)
      {
        return trimmedCurve;
      }
      bool isPeriodic = (trimmedCurve == null) ? original.Parameterization.IsPeriodic : TrimmedCurve.IsPeriodic(trimmedCurve);
      Arc arc;
      ICircle circle;
      if (CurveSimplifyHelper.ArePointsMakeArcOrCircle(points, isPeriodic, out arc, out circle))
      {
        if (isPeriodic)
        {
          // A periodic curve that passes the circle test becomes a full turn of the circle, from 0
          // to 2π.
          return TrimmedCurve.Create(circle, new Interval(0, Math.PI * 2));
        }
        if (arc != null)
        {
          double length = (trimmedCurve == null) ? original.Curve.GetLength(original.Parameterization.Range) : trimmedCurve.Length;
          double minLength = Math.Min(arc.Length, length);
          // The fitted arc is rejected if its length differs from the curve's by more than 5%. For
          // example, lengths 10 and 10.6 give a ratio of 1.06, so the arc is rejected.
          if (Math.Max(arc.Length, length) / minLength > 1.05)
          {
            return null;
          }
          return arc;
        }
      }
      return null;
    }
    /// <summary>
    /// On failure, simplified is set to the original and curveType reports the original's type, so
    /// both outputs are always usable.
    /// </summary>
    public static bool TrySimplifyGeometry(ITrimmedCurve original, out ITrimmedCurve simplified, out CurveType curveType)
    {
      simplified = CurveSimplifyHelper.SimplifyCurve(original);
      if (simplified == null)
      {
        simplified = original;
        curveType = TrimmedCurve.GetCurveType(original);
        return false;
      }
      curveType = TrimmedCurve.GetCurveType(simplified);
      return true;
    }
    /// <summary>
    /// Point curves and untrimmed curves with an infinite parameterization yield an empty list,
    /// which makes every simplifier above return null.
    /// </summary>
    public static IList<ICurveEvaluation> GetTestPointsForSimplification(IHasCurve original)
    {
      if (original.IsGeometry<IPointCurve>())
      {
        return EmptyList<ICurveEvaluation>.Default;
      }
      Interval interval;
      bool periodic;
      ITrimmedCurve trimmedCurve = original as ITrimmedCurve;
      if (trimmedCurve != null)
      {
        interval = trimmedCurve.Interval;
        periodic = TrimmedCurve.IsPeriodic(trimmedCurve);
      }
      else
      {
        IParameterization parameterization = original.Parameterization;
        if (parameterization.IsInfinite)
        {
          return EmptyList<ICurveEvaluation>.Default;
        }
        interval = parameterization.Range;
        periodic = parameterization.IsPeriodic;
      }
      return ListHelper.ConvertAll<double, ICurveEvaluation>(CurveSimplifyHelper.GetTestParametersForSimplification(interval, periodic), new Converter<double, ICurveEvaluation>(original.Evaluate));
    }
    /// <summary>
    /// Returns the interval start, ten interior parameters and, for non-periodic curves only, the
    /// interval end: 12 or 11 values. Each interior fraction is i/11 nudged by
    /// ±1/(11·max(1,|5−i|))/11, with odd i moved down and even i moved up. For example, i=1 gives
    /// (1 − 1/44)/11 ≈ 0.0888, i=5 gives (5 − 1/11)/11 ≈ 0.4463, and i=10 gives (10 + 1/55)/11 ≈
    /// 0.9107.
    /// </summary>
    public static IList<double> GetTestParametersForSimplification(Interval originalInterval, bool isPeriodic)
    {
      List<double> parameters = new List<double>
      {
        originalInterval.Start
      };
      for (int i = 1; i <= 10; i++)
      {
        int sign = (i % 2 == 0) ? 1 : -1;
        double fraction = ((double)i + (double)sign / 11 / (double)Math.Max(1, Math.Abs(5 - i))) / 11;
        parameters.Add(originalInterval.Start + fraction * originalInterval.Span);
      }
      if (!isPeriodic)
      {
        parameters.Add(originalInterval.End);
      }
      return parameters;
    }
    /// <summary>
    /// outCurves is always a new list. It can already hold some segments when the method returns
    /// false during the last loop.
    /// </summary>
    public static bool SplitAndSimplifySplineToAnalyticCurves(ISpline splineCurve, out ICollection<ITrimmedCurve> outCurves)
    {
      outCurves = new List<ITrimmedCurve>();
      ICollection<ISpline> bezierCurves = splineCurve.SplitToBezierCurves();
      if (bezierCurves == null || bezierCurves.Count == 0)
      {
        return false;
      }
      IList<CurveType> curveTypes = new List<CurveType>();
      bool allSimplified = true;
      // Every Bezier piece must simplify; the first failure ends the method. The collected types
      // are indexed in step with the pieces.
      foreach (ISpline curve in bezierCurves)
      {
        ITrimmedCurve simplified;
        CurveType curveType;
        if (CurveSimplifyHelper.TrySimplifyGeometry(TrimmedCurve.Create(curve), out simplified, out curveType))
        {
          curveTypes.Add(curveType);
        }
        else
        {
          allSimplified = false;
          break;
        }
      }
      if (!allSimplified)
      {
        return false;
      }
      BSplineData bSplineData = splineCurve.GetBSplineData();
      IList<ITrimmedCurve> segments = new List<ITrimmedCurve>();
      double startKnot = bSplineData.KnotsArray[0];
      double endKnot = bSplineData.KnotsArray[1];
      CurveType currentType = curveTypes[0];
      Interval interval = Interval.Empty;
      ITrimmedCurve segmentCurve = null;
      // Neighbouring pieces of the same type extend the current knot range. A change of type
      // closes the range when it spans more than DoubleAccuracy and starts a new one. For example,
      // the types Line, Line, Arc over knots k0..k3 give the ranges [k0,k2] and [k2,k3].
      for (int i = 0; i < curveTypes.Count; i++)
      {
        if (currentType == curveTypes[i])
        {
          endKnot = bSplineData.KnotsArray[i + 1];
        }
        else if (endKnot - startKnot > Accuracy.DoubleAccuracy)
        {
          interval = new Interval(startKnot, endKnot);
          segmentCurve = TrimmedCurve.Create(splineCurve, interval);
          segments.Add(segmentCurve);
          currentType = curveTypes[i];
          startKnot = bSplineData.KnotsArray[i];
          endKnot = bSplineData.KnotsArray[i + 1];
        }
      }
      // The range still open after the loop is always added as the last segment.
      interval = new Interval(startKnot, endKnot);
      segmentCurve = TrimmedCurve.Create(splineCurve, interval);
      segments.Add(segmentCurve);
      foreach (ITrimmedCurve segment in segments)
      {
        ITrimmedCurve simplifiedSegment;
        CurveType curveType;
        // Each merged segment is simplified again as a whole. Pieces that simplified separately
        // can still fail together, and then false is returned.
        if (!CurveSimplifyHelper.TrySimplifyGeometry(segment, out simplifiedSegment, out curveType))
        {
          return false;
        }
        outCurves.Add(simplifiedSegment);
      }
      return true;
    }
  }
}
