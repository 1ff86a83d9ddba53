/*
 * Wraps a group of trimmed curves lying on one underlying curve as a single composite curve.
 * Create finds that shared curve through GetCommonCurve, maps each input onto its parameters and
 * accepts the group only if their union has no gap, keeping each input's interval and direction
 * flag beside one trimmed curve spanning the union. Most curve queries are forwarded to that
 * trimmed curve or its untrimmed curve; ReconstructFromSegments later maps the stored intervals
 * onto a new group of segments.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
  /// <summary>
  /// Composite Curve
  /// </summary>
  public class OverlappingCompositeCurve : ICompositeCurve, ITryGetExtremePointCurve, ICloneable
  {
    /// <summary>
    /// Parallel arrays: intervals and reversed hold one entry per input curve, in collection order,
    /// beside the shared curve trimmed to their union.
    /// </summary>
    readonly ITrimmedCurve commonCurve;
    readonly Interval[] intervals;
    readonly bool[] reversed;

    public Interval OverallInterval
    {
      get { return commonCurve.Interval; }
    }

    #region static creators
    /// <summary>
    /// Returns null when the curves don't share one form or their intervals leave a gap. Example:
    /// [0,1] and [2,3] pack to a span of 2 against an overall [0,3] of span 3, so no composite is
    /// made, while [0,2] and [1,3] pack to [0,3] and pass. An empty collection also gives null,
    /// since GetCommonCurve then finds no curve.
    /// </summary>
    public static OverlappingCompositeCurve Create(ICollection<ITrimmedCurve> curves)
    {
      while (true)
      {
        Interval[] intervals;
        bool[] reversed;
        ICurve commonCurve = GetCommonCurve(curves, out intervals, out reversed);
        if (commonCurve is null)
          return null;
        for (int i = 0; i < intervals.Length; i++)
          intervals[i] = Interval.ConditionInterval(intervals[i], commonCurve.Parameterization);

        IntervalSet packed = new IntervalSet(commonCurve.Parameterization, intervals[0]);
        for (int i = 1; i < intervals.Length; i++)
          packed |= new IntervalSet(commonCurve.Parameterization, intervals[i]);
        packed = packed.RemoveOverlaps();
        Interval overallInterval = packed.OverallInterval;
        if (!Accuracy.EqualDoubles(overallInterval.Span, packed.Span))
          return null;   // more than one interval for ranges - too complicated
        // Example: an overall interval [2,5] on a line gives a line starting at the point for
        // parameter 2, every stored interval shifted down by 2, and an overall interval [0,3].
        if (commonCurve is ILine line && !Accuracy.LengthIsZero(overallInterval.Start))
        {
          // Make sure the underlying curve begins at the composite curve's start or end.
          // This is to make robust delete operations that rely on the underlying "start" to start after
          // overlapping curves have been deleted WRT the whole group.
          commonCurve = new Line(line.Evaluate(overallInterval.Start).Point, line.Direction);
          for (int i = 0; i < intervals.Length; i++)
            intervals[i] = new Interval(intervals[i].Start - overallInterval.Start, intervals[i].End - overallInterval.Start);
          overallInterval = new Interval(0, overallInterval.Span);
        }
        return new OverlappingCompositeCurve(TrimmedCurve.Create(commonCurve, overallInterval), intervals, reversed);
      }
    }
    /// <summary>
    /// The first curve fixes the common curve: an arc widens to its full circle, a line segment to
    /// an unbounded line, anything else is cloned, and its interval is kept unreversed. Each later
    /// curve must be coincident in form; its interval is mapped into the common curve's parameters.
    /// One non-coincident curve makes the result null, with the out arrays only partly filled.
    /// </summary>
    static ICurve GetCommonCurve(ICollection<ITrimmedCurve> curves, out Interval[] intervals, out bool[] reversed)
    {
      while (true)
      {
        intervals = new Interval[curves.Count];
        reversed = new bool[curves.Count];
        ICurve commonCurve = null;
        int i = 0;
        foreach (ITrimmedCurve curve in curves)
        {
          if (commonCurve is null)
          {
            Arc arc = curve as Arc;
            LineSegment line = curve as LineSegment;
            if (arc != null)
              commonCurve = new Circle(arc.Origin, arc.DirX, arc.DirY, arc.Radius);
            else if (line != null)
              commonCurve = new Line(line.Origin, line.Direction);
            else
              commonCurve = curve.Curve.Clone();
            intervals[i] = curve.Interval;
            reversed[i] = false;
          }
          else if (GeometryComparisonHelper.CoincidentForms(commonCurve, curve))
          {
            intervals[i] = TrimHelper.MapInterval(curve.Curve, commonCurve, curve.Interval);
            // Reversal test: the common curve's point at parameter 0 is projected onto this curve
            // so both tangents are taken at one place; a negative dot product, within tolerance,
            // means opposite direction.
            ICurveEvaluation evaluation = commonCurve.Evaluate(0);
            reversed[i] = Accuracy.LengthIsNegative(Vector.Dot(evaluation.Tangent, curve.ProjectPointToCurve(evaluation.Point).Tangent));
          }
          else
          {
            commonCurve = null;
            break;
          }
          i++;
        }
        return commonCurve;
      }
    }
    #endregion
    public OverlappingCompositeCurve(ITrimmedCurve commonCurve, Interval[] intervals, bool[] reversed)
    {
      this.commonCurve = commonCurve;
      this.intervals = intervals;
      this.reversed = reversed;
    }
    #region ICurve Members

    ICurve ICurve.Clone()
    {
      return Clone();
    }

    /// <summary>
    /// Clones the untrimmed curve and trims the clone to the same interval; the arrays go through
    /// ArrayHelper.Copy before reaching the new instance.
    /// </summary>
    private OverlappingCompositeCurve Clone()
    {
      while (true)   // reduce stack space
      {
        Interval[] newIntervals = ArrayHelper.Copy<Interval>(this.intervals);
        bool[] newReversed = ArrayHelper.Copy<bool>(this.reversed);
        return new OverlappingCompositeCurve(TrimmedCurve.Create(commonCurve.Curve.Clone(), commonCurve.Interval), newIntervals, newReversed);
      }
    }

    /// <summary>
    /// Projects onto the trimmed curve, whereas ISpatial.ProjectPoint below projects onto the
    /// untrimmed one.
    /// </summary>
    public ICurveEvaluation ProjectPoint(Point3D point)
    {
      return commonCurve.ProjectPointToCurve(point);
    }

    
    /// <summary>
    /// Transform and scale pass the trimmed curve itself to TrimmedCurve.Create, while Clone and
    /// Mirror rebuild it from the untrimmed curve and its interval; all four keep the same interval
    /// and flag values.
    /// </summary>
    public ICurve CreateTransformedCopy(Matrix trans)
    {
      Interval[] newIntervals = ArrayHelper.Copy<Interval>(this.intervals);
      bool[] newReversed = ArrayHelper.Copy<bool>(this.reversed);
      return new OverlappingCompositeCurve(TrimmedCurve.Create(commonCurve, trans), newIntervals, newReversed);
    }


    public ICurve Mirror(IPlane plane)
    {
      while (true)   // reduce stack space
      {
        Interval[] newIntervals = ArrayHelper.Copy<Interval>(this.intervals);
        bool[] newReversed = ArrayHelper.Copy<bool>(this.reversed);
        return new OverlappingCompositeCurve(TrimmedCurve.Create(commonCurve.Curve.Mirror(plane), commonCurve.Interval), newIntervals, newReversed);
      }
    }


    public ICurve CreateScaledCopy(NonUniformScale scale)
    {
      Interval[] newIntervals = ArrayHelper.Copy<Interval>(this.intervals);
      bool[] newReversed = ArrayHelper.Copy<bool>(this.reversed);
      return new OverlappingCompositeCurve(TrimmedCurve.Create(commonCurve, scale), newIntervals, newReversed);
    }

    public ICurveEvaluation Evaluate(double t)
    {
      return commonCurve.Evaluate(t);
    }

    /// <summary>
    /// These queries use the untrimmed curve with the caller's interval, so they are not held to
    /// the overall interval.
    /// </summary>
    public double GetLength(Interval interval)
    {
      return commonCurve.Curve.GetLength(interval);
    }

    public bool TryGetLengthParam(double startParam, double length, out double endParam)
    {
      return commonCurve.Curve.TryGetLengthParam(startParam, length, out endParam);
    }

    public Box GetBoundingBox(Interval interval)
    {
      return commonCurve.Curve.GetBoundingBox(interval);
    }


    /// <see cref="ICurve.GetBoundingBox(Interval, Matrix)"/>
    public Box GetBoundingBox(Interval interval, Matrix transform)
    {
      return commonCurve.Curve.GetBoundingBox(interval, transform);
    }

    public Point3D[] GetPolyline(Interval interval, PolylineAccuracy accuracy)
    {
      return commonCurve.Curve.GetPolyline(interval, accuracy);
    }

    public IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy accuracy)
    {
      return commonCurve.Curve.WalkPolyline(interval, accuracy);
    }

    public IParameterization Parameterization
    {
      get { return commonCurve.Parameterization; }
    }

    /// <summary>
    /// Both overloads always report failure through TryGetHelper.Failed.
    /// </summary>
    public bool TryFindMaximumCurvature(out double param)
    {
      return TryGetHelper.Failed(out param);
    }

    /// <summary>
    /// Yields the reversed untrimmed curve, not a composite, so the stored intervals and flags are
    /// not carried over.
    /// </summary>
    public ICurve Reverse
    {
      get { return commonCurve.Curve.Reverse; }
    }
    public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
    {
      return commonCurve.Curve.TryIntersectLine(interval, line, hitDistance, out hitPoint);
    }

    public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
    {
      return commonCurve.Curve.TryProjectTrimmedCurve(interval, plane, out curve);
    }

    public bool TryFindMaximumCurvature(Interval interval, out double param)
    {
      return TryGetHelper.Failed(out param);
    }
    #endregion
    #region ISpatial Members

    Point3D ISpatial.ProjectPoint(Point3D point)
    {
      return commonCurve.Curve.ProjectPoint(point).Point;
    }

    public bool ContainsPoint(Point3D point)
    {
      return commonCurve.ContainsPoint(point);
    }

    #endregion

    #region ICloneable Members

    object ICloneable.Clone()
    {
      return this.Clone();
    }

    #endregion


    public GeometryComparison CompareTo(IGeometry otherGeom)
    {
      return commonCurve.Curve.CompareTo(otherGeom);
    }

    public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
    {
      // Null gives Undefined; otherwise the other object's curve is compared with the untrimmed
      // curve.
      if (otherGeom is null)
        return GeometryComparison.Undefined;
      return CompareTo(otherGeom.GetGeometry<ICurve>());
    }

    IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
    {
      return CreateTransformedCopy(trans);
    }

    IGeometry IGeometry.Mirror(IPlane plane)
    {
      return Mirror(plane);
    }

    IGeometry IGeometry.Clone()
    {
      return Clone();
    }

    public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
    {
      // Works only when the trimmed curve exposes ITryGetExtremePointCurve; otherwise both
      // overloads fail through TryGetHelper.
      ITryGetExtremePointCurve extremeCurve = commonCurve.GetGeometry<ITryGetExtremePointCurve>();
      if (extremeCurve is null)
        return TryGetHelper.Failed(out extremePoint);
      else
        return extremeCurve.TryGetExtremePoint(interval, dir1, dir2, dir3, out extremePoint);
    }
    public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
    {
      ITryGetExtremePointCurve extremeCurve = commonCurve.GetGeometry<ITryGetExtremePointCurve>();
      if (extremeCurve is null)
        return TryGetHelper.Failed(out extremePoint);
      else
        return extremeCurve.TryGetExtremePoint(interval, dir1, dir2, dir3, modelerBehavior, out extremePoint);
    }

    #region ICompositeCurve Members

    public IList<ITrimmedCurve> Segments
    {
      // One segment, the whole trimmed common curve; the input curves are not exposed here.
      get { return ListHelper.Create(commonCurve); }
    }

    public IList<ITrimmedCurve> GetTrimmedSegments(Interval interval)
    {
      return ListHelper.Create(TrimmedCurve.Create(commonCurve.Curve, interval));
    }

    /// <summary>
    /// Only index pair (0, 0) exists; any other returns null.
    /// </summary>
    public ITrimmedCurve GetTrimmedSegment(Interval interval, int untrimmedSegmentIndex, int fragmentIndex)
    {
      if (untrimmedSegmentIndex == 0 && fragmentIndex == 0)
        return TrimmedCurve.Create(commonCurve.Curve, interval);
      else
        return null;
    }

    /// <summary>
    /// Rebuilds this composite's pieces on a new group of segments. Segments with no common curve
    /// come back unchanged, and a different parameterization type gives an empty collection.
    /// Otherwise each stored interval is scaled from the old overall interval onto the new one and
    /// clipped to the new intervals, and each clipped piece becomes a trimmed curve, reversed where
    /// the original input was.
    /// </summary>
    public ICollection<ITrimmedCurve> ReconstructFromSegments(ICollection<ITrimmedCurve> segments)
    {
      while (true)
      {
        Interval[] intervals;
        bool[] reversed;
        // This local hides the field, which is reached through this.commonCurve below.
        ICurve commonCurve = GetCommonCurve(segments, out intervals, out reversed);
        if (commonCurve is null)
          return segments;
        IntervalSet intervalSet = new IntervalSet(commonCurve.Parameterization, intervals).RemoveOverlaps();
        if (commonCurve.Parameterization.Type != this.commonCurve.Parameterization.Type)
          return EmptyCollection<ITrimmedCurve>.Default;

        double start = intervalSet.OverallInterval.Start;
        double factor = intervalSet.OverallInterval.Span / this.commonCurve.Interval.Span;
        List<ITrimmedCurve> curvesToAdd = new List<ITrimmedCurve>();
        for (int i = 0; i < this.intervals.Length; i++)
        {
          Interval interval = this.intervals[i];
          // Example: old overall [0,10], stored [2,6] and new overall [0,5] give factor 0.5 and
          // [1,3]; a gap in the new set inside [1,3] splits it into several pieces.
          Interval scaleInterval = new Interval((interval.Start - this.commonCurve.Interval.Start) * factor + start, (interval.End - this.commonCurve.Interval.Start) * factor + start);
          IntervalSet packed = (intervalSet & new IntervalSet(commonCurve.Parameterization, scaleInterval)).RemoveOverlaps();
          foreach (Interval packedInterval in packed.Intervals)
          {
            ITrimmedCurve trimmedCurve = TrimmedCurve.Create(commonCurve, packedInterval);
            if (this.reversed[i])
              trimmedCurve = TrimmedCurve.ReverseTrimmedCurve(trimmedCurve);
            curvesToAdd.Add(trimmedCurve);
          }
        }

        return curvesToAdd;
      }
    }

    #endregion

    #region IHasCurve Members
    public ITrimmedCurve CommonCurve { get { return this.commonCurve; } }

    IGeometry IHasGeometry.Geometry
    {
      get { return this; }
    }

    /// <summary>
    /// Gives null, not an exception, when this class does not implement TGeometry.
    /// </summary>
    TGeometry IHasGeometry.GetGeometry<TGeometry>()
    {
      return this as TGeometry;
    }

    public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
    {
      return this is TGeometry;
    }

    ICurve IHasCurve.Curve
    {
      get { return this; }
    }

    TCurve IHasCurve.GetCurve<TCurve>()
    {
      return this as TCurve;
    }
    #endregion
  }
}
