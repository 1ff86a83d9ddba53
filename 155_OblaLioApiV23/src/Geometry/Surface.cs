using System;
using System.Collections.Generic;
using System.Linq;
using ScriptFoundation.Source;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Api.V23.Geometry
{
  [ScriptIntellisenseUsage(UsageFilter.Script)]
  public class Surface : Geometry
  {
    internal Surface(ISurface subject)
      : base(subject)
    {
    }

    ISurface Subject
    {
      get { return Unwrap("this", this); }
    }

    internal static new Surface Wrap(ISurface subject)
    {
      return (Surface)Wrap((IGeometry)subject);
    }

    internal static new ICollection<Surface> Wrap(ICollection<ISurface> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    internal static new IList<Surface> Wrap(IList<ISurface> subjects)
    {
      return subjects.ToArray(Wrap);
    }

    [Extension(typeof(ISurface))]
    internal class Creator : WrapperCreator<object, Base>
    {
      public override Base CreateWrapper(object subject)
      {
        return new Surface((ISurface)subject);
      }
    }

    internal static new ISurface Unwrap(string argName, Surface wrapper)
    {
      return (ISurface)Geometry.Unwrap(argName, wrapper);
    }

    internal static new ICollection<ISurface> Unwrap(string argName, ICollection<Surface> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    internal static new IList<ISurface> Unwrap(string argName, IList<Surface> wrappers)
    {
      return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
    }

    /// <summary>
    /// Whether the surface is ruled in the U and/or V direction.
    /// </summary>
    public UV<bool> IsRuled
    {
      get
      {
        OblaLio.Geometry.UV<bool> isRuled = Subject.IsRuled;
        return new UV<bool>(isRuled.U, isRuled.V);
      }
    }

    /// <summary>
    /// Specifies areas of parameter space where this surface degenerates to a point or curve.
    /// </summary>
    public UV<Bounds<bool>> IsSingular
    {
      get
      {
        OblaLio.Geometry.UV<OblaLio.Bounds<bool>> singular = Subject.IsSingular;
        return new UV<Bounds<bool>>(
          new Bounds<bool>(singular.U.Start, singular.U.End),
          new Bounds<bool>(singular.V.Start, singular.V.End));
      }
    }

    /// <summary>
    /// Calculates positional and derivative information at the specified parameter.
    /// </summary>
    /// <param name="param">The parameter u-v value.</param>
    /// <returns>Differential geometry in a SurfaceEvaluation.</returns>
    public SurfaceEvaluation Evaluate(PointUV param)
    {
      return new SurfaceEvaluation(this, Subject.Evaluate(PointUV.Unwrap("param", param)));
    }

    /// <summary>
    /// Calculates positional and derivative information for the closest point
    /// in parameter space on this surface to the given point.
    /// </summary>
    /// <param name="point">The global point to project.</param>
    /// <returns>Differential geometry in a SurfaceEvaluation.</returns>
    public SurfaceEvaluation ProjectPoint(Point point)
    {
      return new SurfaceEvaluation(this, Subject.ProjectPoint(Point.Unwrap("point", point)));
    }

    /// <summary>
    /// Creates a new Surface identical to this one with the specified transformation applied.
    /// </summary>
    public static Surface operator *(Matrix trans, Surface surface)
    {
      return surface != null ? surface.CreateTransformedCopy(trans) : null;
    }

    /// <inheritdoc cref="operator*(Matrix, Surface)" />
    public Surface CreateTransformedCopy(Matrix trans)
    {
      return Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
    }

    /// <summary>
    /// Measures the surface distance along the straight line between two parameters, not the
    /// shortest path on the surface. Overrides may answer exactly for special cases.
    /// </summary>
    public virtual double GetLength(PointUV paramA, PointUV paramB)
    {
      var paramOffset = paramB - paramA;

      // A zero-length span in parameter space returns 0 without evaluating the surface, so equal
      // parameters never cost eleven evaluations.
      if (paramOffset.Magnitude < OblaLio.Geometry.Accuracy.DoubleAccuracy)
        return 0;

      // Approximation of the curve segment lengths
      const int count = 10;
      var pointA = Evaluate(paramA).Point;
      var length = 0.0;
      for (var i = 1; i <= count; i++)
      {
        var param = paramA + (double)i / (double)count * paramOffset;
        var pointB = Evaluate(param).Point;
        length += (pointB - pointA).Magnitude;
        pointA = pointB;
      }
      return length;
    }

    /// <summary>
    /// Finds the parameter reached by moving a given surface distance from start along dir. A
    /// negative distance moves backwards, because TryGetLength reports a negative length for
    /// negative multipliers.
    /// </summary>
    public virtual bool TryOffsetParam(PointUV start, DirectionUV dir, double distance, out PointUV result)
    {
      // A zero distance returns start unchanged and never calls the solver.
      if (Accuracy.LengthIsZero(distance))
      {
        result = start;
        return true;
      }

      // The initial guess comes from a linear estimate, and the solver accuracy is a tenth of that
      // guess.
      var step = GetApproxOffsetMagnitude(start, dir, distance);
      double accuracy = System.Math.Abs(step / 10);
      double magnitude;
      if (Solver.FindSolution(step, accuracy, distance, Accuracy.CompareLengths, TryGetLength, out magnitude))
      {
        result = start + dir * magnitude;
        return true;
      }

      return TryGetHelper.Failed(out result);

      // Fails for any trial multiplier that leaves the parameterization, so the solver cannot
      // search past the surface bounds.
      bool TryGetLength(double m, out double length)
      {
        var param = start + dir * m;
        if (ContainsParam(param))
        {
          length = GetLength(start, param);
          if (m < 0)
            length = -length;
          return true;
        }

        return TryGetHelper.Failed(out length);
      }
    }

    /// <summary>
    /// Scales a probe taken 0.01 along dir in parameter space. Example: if that probe spans 0.05 in
    /// space, a distance of 2 gives 0.01 * 2 / 0.05 = 0.4. A zero probe length, such as at a
    /// singular point, divides by zero.
    /// </summary>
    double GetApproxOffsetMagnitude(PointUV start, DirectionUV dir, double distance)
    {
      var shortOffset = start + dir * 0.01;
      var shortLength = (Evaluate(shortOffset).Point - Evaluate(start).Point).Magnitude;
      return 0.01 * distance / shortLength;
    }

    public UV<Parameterization> Parameterization
    {
      get
      {
        OblaLio.Geometry.UV<OblaLio.Geometry.IParameterization> parameterization = Subject.Parameterization;
        return new UV<Parameterization>(new Parameterization(parameterization.U), new Parameterization(parameterization.V));
      }
    }

    /// <summary>
    /// Checks whether the given uv-value is within this surface's parameterization.
    /// </summary>
    public bool ContainsParam(PointUV param)
    {
      // Both U and V must lie inside their parameterization for the parameter to count as
      // contained.
      return this.Parameterization.U.ContainsParameter(param.U) && this.Parameterization.V.ContainsParameter(param.V);
    }

    /// <summary>
    /// Calculate intersections with the provided curve. Limited to analytical intersections at the current time.
    /// </summary>
    /// <param name="curve">The curve to intersect with.</param>
    public virtual ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(Curve curve)
    {
      Argument.ObjectIsNotNull("curve", curve);
      // The intersection runs inside a read access on any thread. The curve is checked for null
      // first, so the failure is reported against the argument name.
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
      {
        return SurfaceHelper.IntersectCurve(Subject, Curve.Unwrap("curve", curve));
      });
    }

    /// <summary>
    /// Calculate intersections with the provided surface. Limited to analytical intersections at the current time.
    /// </summary>
    /// <param name="other">The other surface to intersect with.</param>
    public SurfaceSurfaceIntersection IntersectSurface(Surface other)
    {
      Argument.ObjectIsNotNull("other", other);
      return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
      {
        return SurfaceHelper.IntersectSurface(Subject, Surface.Unwrap("other", other));
      });
    }
  }

  /// <summary>
  /// A pair of values held together.
  /// </summary>
  /// <typeparam name="T">The type of the values.</typeparam>
  [Serializable]
  public struct UV<T>
  {
    public UV(T u, T v) : this()
    {
      this.U = u;
      this.V = v;
    }

    public T U { get; set; }

    public T V { get; set; }
  }

  internal static class SurfaceHelper
  {
    public static SurfaceSurfaceIntersection IntersectSurface(ISurface surface, ISurface other)
    {
      ISurfaceSurfaceIntersection intersection = DefaultModeler.Modeler.Intersect(surface, other);
      return WrapIntersections(surface, other, intersection);
    }

    /// <summary>
    /// Each intersection point keeps evaluations on both surfaces, in the same order as the
    /// arguments.
    /// </summary>
    private static SurfaceSurfaceIntersection WrapIntersections(ISurface surfaceA, ISurface surfaceB, ISurfaceSurfaceIntersection intersection)
    {
      ITrimmedCurve[] curves = intersection.IntersectionCurves.Select((SurfaceIntersectionCurve intCurve) => TrimmedCurve.Wrap(intCurve.Curve)).ToArray();
      IntPoint<SurfaceEvaluation, SurfaceEvaluation>[] points = intersection.IntersectionPoints.Select(delegate (ISurfaceSurfaceIntPoint intPoint)
      {
        var evalA = new SurfaceEvaluation(Surface.Wrap(surfaceA), intPoint.First);
        var evalB = new SurfaceEvaluation(Surface.Wrap(surfaceB), intPoint.Second);
        var wrappedPoint = Point.Wrap(intPoint.Point);
        return new IntPoint<SurfaceEvaluation, SurfaceEvaluation>(evalA, evalB, wrappedPoint);
      }).ToArray();
      return new SurfaceSurfaceIntersection(curves, points);
    }

    public static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> IntersectCurve(ISurface surface, ICurve curve)
    {
      // The untrimmed curve is wrapped as a trimmed curve before being handed to the modeler.
      var intersectingCurves = OblaLio.Geometry.TrimmedCurve.Create(curve);
      ICollection<ISurfaceCurveIntPoint> intersections = DefaultModeler.Modeler.Intersect(surface, intersectingCurves);
      return WrapIntersections(surface, intersections);
    }

    /// <summary>
    /// Converts surface-curve intersection points to wrapped intersection points,
    /// providing a <see cref="CurveEvaluation" /> and a <see cref="SurfaceEvaluation" />
    /// on the wrapped surface.
    /// </summary>
    public static ICollection<IntPoint<SurfaceEvaluation, CurveEvaluation>> WrapIntersections(
        ISurface surface,
        ICollection<ISurfaceCurveIntPoint> intersections)
    {
      // An empty input returns the shared empty collection and skips wrapping the surface.
      if (intersections.Count == 0)
        return EmptyCollection<IntPoint<SurfaceEvaluation, CurveEvaluation>>.Default;

      // The surface is wrapped once and that wrapper is shared by every returned evaluation.
      Surface externalSurface = Surface.Wrap(surface);
      return intersections.ConvertAll(intersection =>
      {
        // The reported point is taken from the curve-side evaluation.
        var intPoint = intersection.Second.Point;
        return new IntPoint<SurfaceEvaluation, CurveEvaluation>(
          new SurfaceEvaluation(externalSurface, intersection.First),
          new CurveEvaluation(intersection.Second),
          Point.Wrap(intPoint));
      });
    }
  }

  /// <summary>
  /// The result from intersecting two surfaces.
  /// </summary>
  [Serializable]
  public struct SurfaceSurfaceIntersection
  {
    readonly ITrimmedCurve[] curves;
    readonly IntPoint<SurfaceEvaluation, SurfaceEvaluation>[] points;

    /// <summary>
    /// Creates a new, immutable <see cref = "SurfaceSurfaceIntersection" />
    /// </summary>
    /// <param name="curves">Intersection curves.</param>
    /// <param name="points">Intersection points.</param>
    public SurfaceSurfaceIntersection(ICollection<ITrimmedCurve> curves, ICollection<IntPoint<SurfaceEvaluation, SurfaceEvaluation>> points)
    {
      // Arrays are kept as they are without copying. Any other collection is copied into a new
      // array.
      this.curves = (curves as ITrimmedCurve[]) ?? curves.ToArray();
      this.points = (points as IntPoint<SurfaceEvaluation, SurfaceEvaluation>[]) ?? points.ToArray();
    }

    /// <summary>
    /// The intersection curves.
    /// </summary>
    public ICollection<ITrimmedCurve> Curves => curves;

    /// <summary>
    /// The intersection points.
    /// </summary>
    public ICollection<IntPoint<SurfaceEvaluation, SurfaceEvaluation>> Points => points;
  }

  /// <summary>
  /// The result of evaluating a surface at a point.
  /// </summary>
  [ScriptIntellisenseUsage(UsageFilter.Script)]
  public class SurfaceEvaluation : RemoteObject
  {
    readonly Surface surface;
    readonly ISurfaceEvaluation subject;
    /// <summary>
    /// Filled on first use of a derivative or curvature property, so plain point and normal access
    /// never triggers the math evaluation.
    /// </summary>
    ISurfaceMathEvaluation math;

    internal SurfaceEvaluation(Surface surface, ISurfaceEvaluation subject)
    {
      this.surface = surface;
      this.subject = subject;
    }

    /// <summary>
    /// The cached math evaluation is not copied, so the copy computes its own on first use.
    /// </summary>
    internal SurfaceEvaluation(SurfaceEvaluation other)
    {
      this.surface = other.surface;
      this.subject = other.subject;
    }

    ISurfaceMathEvaluation Math
    {
      get { return math ?? (math = Surface.Unwrap("surface", surface).EvaluateMath(subject.Param)); }
    }

    /// <summary>
    /// The parameter used to specify this point in the surface's parameterization.
    /// </summary>
    public PointUV Param
    {
      get { return PointUV.Wrap(subject.Param); }
    }

    /// <summary>
    /// Returns the position of the point on the surface at the specified parameter.
    /// </summary>
    public Point Point
    {
      get { return Point.Wrap(subject.Point); }
    }

    /// <summary>
    /// Returns the normal direction to the surface at the specified parameter.
    /// </summary>
    public Direction Normal
    {
      get { return Direction.Wrap(subject.Normal); }
    }

    /// <summary>
    /// Returns the first derivative in the u direction.
    /// </summary>
    public Vector DerivativeU
    {
      get { return Vector.Wrap(Math.UDerivative); }
    }

    /// <summary>
    /// Returns the first derivative in the v direction.
    /// </summary>
    public Vector DerivativeV
    {
      get { return Vector.Wrap(Math.VDerivative); }
    }

    /// <summary>
    /// Returns the second derivative in the u direction.
    /// </summary>
    public Vector DerivativeUU
    {
      get { return Vector.Wrap(Math.UUDerivative); }
    }

    /// <summary>
    /// Returns the cross derivative between u and v.
    /// </summary>
    public Vector DerivativeUV
    {
      get { return Vector.Wrap(Math.UVDerivative); }
    }

    /// <summary>
    /// Returns the second derivative in the v direction.
    /// </summary>
    public Vector DerivativeVV
    {
      get { return Vector.Wrap(Math.VVDerivative); }
    }

    /// <summary>
    /// Returns the maximum curvature of the surface at the specified parameter, in any direction.
    /// </summary>
    public double MaxCurvature
    {
      get { return Math.MaximumCurvature; }
    }

    /// <summary>
    /// Returns the minimum curvature of the surface at the specified parameter, in any direction.
    /// </summary>
    public double MinCurvature
    {
      get { return Math.MinimumCurvature; }
    }

    /// <summary>
    /// Returns the direction of maximum curvature of the surface at the specified parameter.
    /// </summary>
    public Direction MaxCurvatureDirection
    {
      get { return Direction.Wrap(Math.MaximumCurvatureDirection); }
    }

    /// <summary>
    /// Returns the direction of minimum curvature of the surface at the specified parameter.
    /// </summary>
    public Direction MinCurvatureDirection
    {
      get { return Direction.Wrap(Math.MinimumCurvatureDirection); }
    }

    /// <summary>
    /// Get Direction along the surface for the given parameter-space direction at this point.
    /// </summary>
    /// <param name="dir">The direction in parameter space</param>
    /// <returns>The direction in world space</returns>
    public Direction GetTangent(DirectionUV dir)
    {
      // A zero parameter direction yields a zero world direction rather than a probe.
      if (dir.IsZero)
        return Direction.Zero;

      // On a plane, the world direction follows directly from the frame axes.
      if (surface is Plane plane)
      {
        var frame = plane.Frame;
        var tangent = frame.DirX * dir.U + frame.DirY * dir.V;
        return tangent.Direction;
      }

      var param = Param;
      var point = Point;
      var normal = Normal;
      // Steps a little way along dir and keeps the tangential part of the chord. The step grows
      // fivefold until that part is non-zero. A zero direction is returned once a degenerate step
      // leaves the parameterization or the step cannot grow further.
      var gap = 100 * Accuracy.LinearResolution;
      while (true)
      {
        var eval = surface.Evaluate(param + gap * dir);
        var u = eval.Point - point;
        // Removing the normal component keeps the result in the tangent plane, even though the
        // probe point lies on the curved surface.
        u -= u.Project(normal);
        var tangent = u.Direction;
        if (!tangent.IsZero)
          return tangent;
        if (!surface.ContainsParam(param + gap * dir) || double.IsInfinity(gap * 5))
          return Direction.Zero;
        gap *= 5;
      }
    }

    /// <summary>
    /// Get Direction on the surface from projecting the given Direction to the point
    /// </summary>
    /// <param name="dir">The direction in world space</param>
    /// <returns>The direction in parameter space</returns>
    public DirectionUV ProjectDirection(Direction dir)
    {
      if (dir.IsZero)
        return DirectionUV.Zero;

      var toVector = dir.UnitVector;
      if (surface is Plane plane)
      {
        var frame = plane.Frame;
        return DirectionUV.Create(Vector.Dot(toVector, frame.DirX.UnitVector), Vector.Dot(toVector, frame.DirY.UnitVector));
      }

      // Removing the component along the normal leaves the tangent vector,
      // which lies in the tangent plane of the surface
      var tangentVector = toVector - toVector.Project(Normal);
      var tangent = tangentVector.Direction;
      // A direction along the normal has no tangential part and maps to zero.
      if (tangent.IsZero)
        return DirectionUV.Zero;

      var parameterizationU = surface.Parameterization.U;
      var parameterizationV = surface.Parameterization.V;
      var param = Param;
      var point = this.Point;
      // Moves off the surface along the world tangent, projects back, and measures the parameter
      // change. The gap grows fivefold until the change is non-zero.
      double gap = 100 * Accuracy.LinearResolution;
      while (true)
      {
        var tangentPoint = point + gap * tangent;
        var tangentParam = surface.ProjectPoint(tangentPoint).Param;
        // Periodic directions take the shortest route, so a probe that crosses the seam does not
        // point the long way round.
        VectorUV paramSpan = GetShortestRouteUV(parameterizationU, parameterizationV, param, tangentParam);
        var paramDirection = paramSpan.Direction;
        if (!paramDirection.IsZero)
          return paramDirection;
        gap *= 5;
      }
    }

    /// <summary>
    /// Returns UV vector between the given points, using Parameterization to wrap around periodicities
    /// </summary>
    static VectorUV GetShortestRouteUV(Parameterization parameterizationU, Parameterization parameterizationV, PointUV paramA, PointUV paramB)
    {
      return VectorUV.Create(GetShortestSpan(paramB.U - paramA.U, parameterizationU), GetShortestSpan(paramB.V - paramA.V, parameterizationV));
    }

    /// <summary>
    /// If the parameterization is periodic, returns the span measured around
    /// the shortest route. I.e. values greater than half the total span will
    /// return negative numbers.
    /// </summary>
    static double GetShortestSpan(double span, Parameterization parameterization)
    {
      if (parameterization.Form != ParamForm.Periodic)
        return span;
      var bounds = parameterization.Bounds;
      var totalSpan = bounds.End.Value - bounds.Start.Value;
      var tolerance = OblaLio.Geometry.Accuracy.DoubleAccuracy;
      // The span is first brought into the range [0, totalSpan]. Example: with a total span of 2π,
      // a span of 5 becomes 5 - 2π, about -1.28.
      span = OblaLio.Geometry.AngleHelper.ClampMin(span, 0, totalSpan, tolerance);
      if (span > totalSpan / 2)
        span -= totalSpan;
      return span;
    }
  }
}
