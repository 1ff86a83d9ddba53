using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
	/// <summary>
	/// The part of a curve over a parameter interval.
	/// </summary>
	[Serializable]
	public sealed class TrimmedCurve : ITrimmedCurve
	{
		private readonly ICurve curve;
		private readonly Interval interval;

		public TrimmedCurve(ICurve curve, Interval interval)
		{
			if (curve == null)
				throw new ArgumentNullException("curve");
			this.curve = curve;
			this.interval = interval;
		}

		/// <summary>
		/// The curve over its whole parameter range.
		/// </summary>
		public static ITrimmedCurve Create(ICurve curve)
		{
			return new TrimmedCurve(curve, curve.Parameterization.Range);
		}

		public static ITrimmedCurve Create(ICurve curve, Interval interval)
		{
			return new TrimmedCurve(curve, interval);
		}

		/// <summary>
		/// A new trimmed curve over the same curve and interval (an edge's curve, apart from the edge).
		/// </summary>
		public static ITrimmedCurve Create(ITrimmedCurve trimmedCurve)
		{
			return Copy(trimmedCurve);
		}

		/// <summary>
		/// A copy of the trimmed curve moved by the transform; the interval is kept.
		/// </summary>
		public static ITrimmedCurve Create(ITrimmedCurve trimmedCurve, Matrix trans)
		{
			return new TrimmedCurve(trimmedCurve.CurveCreateTransformedCopy(trans), trimmedCurve.Interval);
		}

		/// <summary>
		/// A copy of the curve moved by the transform, over the interval of a trimmed curve, else over the whole curve.
		/// </summary>
		public static TrimmedCurve Create(IHasCurve hasCurve, Matrix trans)
		{
			ITrimmedCurve trimmedCurve = hasCurve as ITrimmedCurve;
			return new TrimmedCurve(hasCurve.Curve.CreateTransformedCopy(trans), trimmedCurve != null ? trimmedCurve.Interval : hasCurve.Parameterization.Range);
		}

		/// <summary>
		/// The curves in groups joined end to end: a curve joins a group when one of its ends is an end of a curve in it.
		/// </summary>
		public static ICollection<Set<ITrimmedCurve>> GetConnectedGroups(ICollection<ITrimmedCurve> trimmedCurves)
		{
			ICollection<Set<ITrimmedCurve>> groups = new List<Set<ITrimmedCurve>>();
			List<ITrimmedCurve> curvesLeft = new List<ITrimmedCurve>(trimmedCurves);
			while (curvesLeft.Count > 0)
			{
				Set<ITrimmedCurve> group = new Set<ITrimmedCurve>();
				group.Add(curvesLeft[0]);
				curvesLeft.RemoveAt(0);
				for (bool grown = true; grown; )
				{
					grown = false;
					for (int i = curvesLeft.Count - 1; i >= 0; i--)
					{
						ITrimmedCurve curve = curvesLeft[i];
						foreach (ITrimmedCurve member in group)
						{
							if (member.StartPoint == curve.StartPoint || member.StartPoint == curve.EndPoint || member.EndPoint == curve.StartPoint || member.EndPoint == curve.EndPoint)
							{
								group.Add(curve);
								curvesLeft.RemoveAt(i);
								grown = true;
								break;
							}
						}
					}
				}
				groups.Add(group);
			}
			return groups;
		}

		/// <summary>
		/// A copy of the trimmed curve under the scale. The scaled curve may be parameterized
		/// afresh, so its interval runs between the parameters of the scaled end points.
		/// </summary>
		public static ITrimmedCurve Create(ITrimmedCurve trimmedCurve, NonUniformScale scale)
		{
			ICurve curve = trimmedCurve.Curve.CreateScaledCopy(scale);
			double start = curve.ProjectPoint(scale * trimmedCurve.StartPoint).Param;
			double end = curve.ProjectPoint(scale * trimmedCurve.EndPoint).Param;
			return new TrimmedCurve(curve, curve.Parameterization.CreateInterval(start, end));
		}

		/// <summary>
		/// True when the curve is periodic and the interval covers a whole period, so that the
		/// trimmed curve has no ends (a full circle).
		/// </summary>
		public static bool IsPeriodic(ITrimmedCurve trimmedCurve)
		{
			IParameterization parameterization = trimmedCurve.Parameterization;
			return parameterization.IsPeriodic && parameterization.IsFullPeriod(trimmedCurve.Interval);
		}

		/// <summary>
		/// The kind of the underlying curve.
		/// </summary>
		public static CurveType GetCurveType(ITrimmedCurve trimmedCurve)
		{
			return GetCurveType(trimmedCurve.Curve);
		}

		/// <summary>
		/// The kind of the curve.
		/// </summary>
		public static CurveType GetCurveType(ICurve underlying)
		{
			if (underlying is ILine)
				return CurveType.Line;
			if (underlying is ICircle)
				return CurveType.Circle;
			if (underlying is IEllipse)
				return CurveType.Ellipse;
			if (underlying is ISpline)
				return CurveType.Spline;
			if (underlying is IHelix)
				return CurveType.Helix;
			return CurveType.Other;
		}

		/// <summary>
		/// The same points run the other way: on the reversed curve the parameter t becomes -t.
		/// </summary>
		public static ITrimmedCurve ReverseTrimmedCurve(ITrimmedCurve trimmedCurve)
		{
			return Create(trimmedCurve.Curve.Reverse, new Interval(-trimmedCurve.Interval.End, -trimmedCurve.Interval.Start));
		}

		/// <summary>
		/// True when the curve ends where it starts.
		/// </summary>
		public static bool IsClosed(ITrimmedCurve trimmedCurve)
		{
			return trimmedCurve.StartPoint == trimmedCurve.EndPoint;
		}

		public static bool IsClosed(ITrimmedCurve trimmedCurve, double tolerance)
		{
			return trimmedCurve.StartPoint.IsInVicinity(trimmedCurve.EndPoint, tolerance);
		}

		/// <summary>
		/// One piece of the curve over all the intervals: from the lowest parameter to the highest.
		/// </summary>
		public static ITrimmedCurve MergeCurves(ICurve curve, IEnumerable<Interval> intervals)
		{
			Interval merged = Interval.Empty;
			foreach (Interval interval in intervals)
			{
				merged = Interval.Include(merged, interval.Low);
				merged = Interval.Include(merged, interval.High);
			}
			return Create(curve, merged);
		}

		/// <summary>
		/// The centre of mass of the curve as a wire of even density: the length-weighted mean of
		/// its fine polyline's segment midpoints. A curve of no length gives its start point.
		/// </summary>
		public static Point3D CenterOfMass(ITrimmedCurve trimmedCurve)
		{
			Point3D[] points = trimmedCurve.GetPolyline(new PolylineAccuracy(10));
			Vector sum = Vector.Zero;
			double length = 0;
			for (int i = 1; i < points.Length; i++)
			{
				double segment = (points[i] - points[i - 1]).Magnitude;
				sum = sum + segment * (new Vector(Point3D.Origin, points[i - 1]) + new Vector(Point3D.Origin, points[i])) / 2;
				length += segment;
			}
			if (length == 0)
				return trimmedCurve.StartPoint;
			return Point3D.Origin + sum / length;
		}

		/// <summary>
		/// The interval of curve that the trimmed curve lies along: its start, middle and end
		/// points projected onto curve, low to high. On a periodic curve the middle point picks
		/// which way round from start to end.
		/// </summary>
		public static Interval RemapInterval(ITrimmedCurve trimmedCurve, ICurve curve)
		{
			double start = ((IHasCurve)curve).ProjectPoint(trimmedCurve.StartPoint).Param;
			double end = ((IHasCurve)curve).ProjectPoint(trimmedCurve.EndPoint).Param;
			IParameterization parameterization = ((IHasCurve)curve).Parameterization;
			if (parameterization.IsPeriodic)
			{
				double period = parameterization.Period;
				double mid = ((IHasCurve)curve).ProjectPoint(trimmedCurve.MidPoint).Param;
				mid = AngleHelper.ClampAround(mid, start, period, Accuracy.DoubleAccuracy);
				end = AngleHelper.ClampAround(end, mid, period, Accuracy.DoubleAccuracy);
			}
			return new Interval(Math.Min(start, end), Math.Max(start, end));
		}

		/// <summary>
		/// The box of the curve's polyline over the interval, for curves with no exact box of
		/// their own.
		/// </summary>
		public static Box DefaultCurveGetBoundingBox(ICurve curve, Interval interval)
		{
			return new Box(curve.WalkPolyline(interval, new PolylineAccuracy(0)));
		}

		public static Box DefaultCurveGetBoundingBox(ICurve curve, Interval interval, Matrix transform)
		{
			List<Point3D> points = new List<Point3D>();
			foreach (Point3D point in curve.WalkPolyline(interval, new PolylineAccuracy(0)))
				points.Add(transform * point);
			return new Box(points);
		}

		/// <summary>
		/// The direction leaving the curve at its start: against the curve's tangent there.
		/// </summary>
		public static Direction StartTangentOut(ITrimmedCurve trimmedCurve)
		{
			return -trimmedCurve.EvalProportion(0).Tangent;
		}

		/// <summary>
		/// The direction leaving the curve at its end: along the curve's tangent there.
		/// </summary>
		public static Direction EndTangentOut(ITrimmedCurve trimmedCurve)
		{
			return trimmedCurve.EvalProportion(1).Tangent;
		}

		/// <summary>
		/// True when both lie on one form and cover the same stretch of it, run either way.
		/// </summary>
		public static bool AreCoincident(ITrimmedCurve first, ITrimmedCurve second)
		{
			if (first == null || second == null)
				return false;
			if (!first.CompareGeometry(second).CoincidentForms() || first.MidPoint != second.MidPoint)
				return false;
			return (first.StartPoint == second.StartPoint && first.EndPoint == second.EndPoint)
				|| (first.StartPoint == second.EndPoint && first.EndPoint == second.StartPoint);
		}

		/// <summary>
		/// True when both lie on one form and cover the same stretch of it in the same sense.
		/// </summary>
		public static bool AreEqual(ITrimmedCurve first, ITrimmedCurve second)
		{
			if (first == null || second == null)
				return false;
			return first.CompareGeometry(second).CoincidentForms()
				&& first.StartPoint == second.StartPoint && first.EndPoint == second.EndPoint
				&& first.MidPoint == second.MidPoint;
		}

		public static bool IsTiny(ITrimmedCurve trimmedCurve)
		{
			return IsTiny(trimmedCurve, Accuracy.LengthAccuracy);
		}

		/// <summary>
		/// True when the curve is no longer than the tolerance.
		/// </summary>
		public static bool IsTiny(ITrimmedCurve trimmedCurve, double tolerance)
		{
			return trimmedCurve.Length <= tolerance;
		}

		/// <summary>
		/// True when the curve is too short to show or pick: its ends lie within the UI fuse
		/// tolerance (<see cref="UIAccuracy.SketchTolerance"/>) of each other along the curve.
		/// </summary>
		public static bool IsBelowMinimumUISize(ITrimmedCurve trimmedCurve)
		{
			return IsTiny(trimmedCurve, UIAccuracy.SketchTolerance);
		}

		/// <summary>
		/// The parameter moved onto the curve's interval (by whole periods first when periodic).
		/// </summary>
		public static double Clamp(ITrimmedCurve trimmedCurve, double param)
		{
			return trimmedCurve.Interval.Project(param, trimmedCurve.Parameterization);
		}

		/// <summary>
		/// The curve with one end moved to the parameter: the start when atStart, else the end.
		/// </summary>
		public static ITrimmedCurve Retrim(ITrimmedCurve trimmedCurve, double param, bool atStart)
		{
			Interval interval = trimmedCurve.Interval;
			IParameterization parameterization = trimmedCurve.Parameterization;
			return Create(trimmedCurve.Curve, atStart
				? parameterization.CreateInterval(param, interval.End)
				: parameterization.CreateInterval(interval.Start, param));
		}

		/// <summary>
		/// The curve with the end nearer the parameter moved to it.
		/// </summary>
		public static ITrimmedCurve Retrim(ITrimmedCurve trimmedCurve, double param)
		{
			Interval interval = trimmedCurve.Interval;
			return Retrim(trimmedCurve, param, Math.Abs(param - interval.Start) < Math.Abs(interval.End - param));
		}

		/// <summary>
		/// The curve with one end moved to where the point projects onto the curve.
		/// </summary>
		public static ITrimmedCurve Retrim(ITrimmedCurve trimmedCurve, Point3D point, bool atStart)
		{
			return Retrim(trimmedCurve, trimmedCurve.ProjectPointToCurve(point).Param, atStart);
		}

		/// <summary>
		/// A new trimmed curve over the same curve and interval.
		/// </summary>
		public static ITrimmedCurve Copy(ITrimmedCurve trimmedCurve)
		{
			return Create(trimmedCurve.Curve, trimmedCurve.Interval);
		}

		/// <summary>
		/// Splits the curve where it crosses itself. Each loop (from a crossing back to the same point)
		/// goes to intersections; the pieces between the loops, in order, go to segments. A curve that does
		/// not cross itself gives no intersections and itself as the one segment. False when no segment is left.
		/// </summary>
		public static bool SplitSelfIntersections(ITrimmedCurve trimmedCurve, out ICollection<ITrimmedCurve> segments, out ICollection<ITrimmedCurve> intersections)
		{
			segments = new List<ITrimmedCurve>();
			intersections = new List<ITrimmedCurve>();
			Interval interval = trimmedCurve.Interval;
			ICollection<double> found = null;
			ISpline spline = trimmedCurve.GetCurve<ISpline>();
			if (spline != null)
				found = spline.FindSelfIntersections(interval);
			else
			{
				IModelerCurve modelerCurve = trimmedCurve.GetCurve<IModelerCurve>();
				if (modelerCurve != null)
					found = modelerCurve.FindSelfIntersections(interval);
			}

			List<double> parameters = new List<double>(found ?? new double[0]);
			parameters.Sort();
			double cursor = interval.Start;
			for (int i = 0; i < parameters.Count; i++)
			{
				double first = parameters[i];
				if (first <= cursor)
					continue;
				Point3D point = trimmedCurve.Evaluate(first).Point;
				// The crossing's other parameter is the last one at the same point.
				for (int j = parameters.Count - 1; j > i; j--)
				{
					double second = parameters[j];
					if ((trimmedCurve.Evaluate(second).Point - point).Magnitude > Accuracy.LengthAccuracy)
						continue;
					segments.Add(Create(trimmedCurve.Curve, new Interval(cursor, first)));
					intersections.Add(Create(trimmedCurve.Curve, new Interval(first, second)));
					cursor = second;
					break;
				}
			}
			if (intersections.Count == 0)
			{
				segments.Add(trimmedCurve);
				return true;
			}
			if (cursor < interval.End)
				segments.Add(Create(trimmedCurve.Curve, new Interval(cursor, interval.End)));
			return segments.Count > 0;
		}

		/// <summary>
		/// True when tool, moved rigidly by toolToTarget, lies on target with its ends on target's
		/// ends. The move takes tool's start point and start tangent onto target's; a given plane
		/// fixes the turn about that tangent by its normal, else the chord to the mid point does.
		/// </summary>
		public static bool GeometryEquals(ITrimmedCurve target, IPlane targetPlane, ITrimmedCurve tool, IPlane toolPlane, out Matrix toolToTarget)
		{
			toolToTarget = Matrix.Identity;
			if (target == null || tool == null)
			{
				return false;
			}
			if (!Accuracy.LengthIsZero(target.Length - tool.Length))
			{
				return false;
			}
			Matrix targetFrame = StartFrame(target, targetPlane != null && toolPlane != null ? targetPlane : null);
			Matrix toolFrame = StartFrame(tool, targetPlane != null && toolPlane != null ? toolPlane : null);
			toolToTarget = targetFrame * toolFrame.Inverse;
			if (toolToTarget * tool.EndPoint != target.EndPoint)
			{
				return false;
			}
			double[] proportions = new double[] { 0.097, 0.212, 0.333, 0.402, 0.5514, 0.6321, 0.7896, 0.8956 };
			foreach (double proportion in proportions)
			{
				Point3D point = toolToTarget * tool.EvalProportion(proportion).Point;
				if (target.ProjectPointToCurve(point).Point != point)
				{
					return false;
				}
			}
			return true;
		}

		static Matrix StartFrame(ITrimmedCurve trimmedCurve, IPlane plane)
		{
			Point3D start = trimmedCurve.StartPoint;
			Direction dirX = trimmedCurve.EvalProportion(0).Tangent;
			Vector normal = plane != null
				? plane.Direction.UnitVector
				: Vector.Cross(dirX, trimmedCurve.MidPoint - start);
			Direction dirZ = Accuracy.LengthIsZero(normal.Magnitude) ? dirX.ArbitraryPerpendicular : normal.Direction;
			return Matrix.CreateTransformToFrame(start, dirX, Direction.Cross(dirZ, dirX));
		}

		public static bool IsPlanarTrimmedCurve(ITrimmedCurve trimmedCurve, out IPlane plane)
		{
			return IsPlanarSet(new[] { trimmedCurve }, out plane);
		}

		/// <summary>
		/// True when the curves lie in one plane, given in plane. Curves that all lie on one
		/// straight line span no single plane, and give false.
		/// </summary>
		public static bool IsPlanarSet(IEnumerable<ITrimmedCurve> curves, out IPlane plane)
		{
			return IsPlanarSet(curves, Accuracy.LengthAccuracy, out plane);
		}

		/// <summary>True when the curves lie in one plane.</summary>
		public static bool IsPlanarSet(IEnumerable<ITrimmedCurve> curves)
		{
			IPlane plane;
			return IsPlanarSet(curves, out plane);
		}

		/// <summary>
		/// True when the curves lie in one plane within the tolerance, given in plane.
		/// </summary>
		public static bool IsPlanarSet(IEnumerable<ITrimmedCurve> curves, double tolerance, out IPlane plane)
		{
			plane = null;
			List<Point3D> points = new List<Point3D>();
			foreach (ITrimmedCurve trimmedCurve in curves)
			{
				points.AddRange(trimmedCurve.GetPolyline(new PolylineAccuracy(0)));
				points.Add(trimmedCurve.MidPoint);
			}
			if (points.Count < 3)
				return false;

			Point3D first = points[0];
			Point3D far = first;
			foreach (Point3D point in points)
			{
				if (Point3D.GetDistanceSquaredOfTwoPoints(first, point) > Point3D.GetDistanceSquaredOfTwoPoints(first, far))
					far = point;
			}
			Direction along = (far - first).Direction;
			if (along.IsZero)
				return false;
			Vector widest = Vector.Zero;
			foreach (Point3D point in points)
			{
				Vector across = (point - first).RemoveComponent(along);
				if (across.MagnitudeSquared > widest.MagnitudeSquared)
					widest = across;
			}
			if (widest.IsZero)
				return false;

			Direction normal = Vector.Cross(along, widest).Direction;
			foreach (Point3D point in points)
			{
				if (Math.Abs(Vector.Dot(point - first, normal)) > tolerance)
					return false;
			}
			plane = new Plane(first, along, widest.Direction);
			return true;
		}

		public ICurve Curve => curve;

		public Interval Interval => interval;

		public IParameterization Parameterization => curve.Parameterization;

		public double Length => curve.GetLength(interval);

		public Point3D StartPoint => curve.Evaluate(interval.Start).Point;

		public Point3D EndPoint => curve.Evaluate(interval.End).Point;

		public Point3D MidPoint => EvalProportion(0.5).Point;

		/// <summary>
		/// A simple trimmed curve is not made of pieces, so it has no sub-curves.
		/// </summary>
		public IList<ITrimmedCurve> SubCurves => new ITrimmedCurve[0];

		public TCurve GetCurve<TCurve>() where TCurve : class, ICurve
		{
			return curve as TCurve;
		}

		public ICurveEvaluation Evaluate(double t)
		{
			return curve.Evaluate(t);
		}

		public ICurveEvaluation EvalProportion(double proportion)
		{
			return curve.Evaluate(interval[proportion]);
		}

		/// <summary>
		/// The nearest point of the whole curve, which may lie outside the interval.
		/// </summary>
		public ICurveEvaluation ProjectPointToCurve(Point3D point)
		{
			return curve.ProjectPoint(point);
		}

		/// <summary>
		/// The nearest point of the curve, moved onto the interval.
		/// </summary>
		public ICurveEvaluation ProjectPoint(Point3D point)
		{
			return curve.Evaluate(interval.Project(curve.ProjectPoint(point).Param, curve.Parameterization));
		}

		Point3D ISpatial.ProjectPoint(Point3D point)
		{
			return ProjectPoint(point).Point;
		}

		public bool ContainsPoint(Point3D point)
		{
			return ProjectPoint(point).Point == point;
		}

		public Point3D[] GetPolyline(PolylineAccuracy accuracy)
		{
			return curve.GetPolyline(interval, accuracy);
		}

		public ICurve CurveCreateTransformedCopy(Matrix trans)
		{
			return curve.CreateTransformedCopy(trans);
		}

		public bool TryFindMaximumCurvature(out double param)
		{
			return curve.TryFindMaximumCurvature(interval, out param);
		}

		public Box GetBoundingBox(Matrix trans)
		{
			return curve.GetBoundingBox(interval, trans);
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			return TryGetExtremePoint(dir1, dir2, dir3, ModelerBehavior.Current, out extremePoint);
		}

		/// <summary>
		/// The point furthest along dir1, ties broken along dir2 and then dir3. A curve that finds
		/// its own extreme points is asked; otherwise the polyline's vertices are searched.
		/// </summary>
		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			ITryGetExtremePointCurve extremeCurve = curve as ITryGetExtremePointCurve;
			if (extremeCurve != null)
				return extremeCurve.TryGetExtremePoint(interval, dir1, dir2, dir3, modelerBehavior, out extremePoint);

			bool found = false;
			extremePoint = Point3D.Origin;
			foreach (Point3D point in curve.WalkPolyline(interval, new PolylineAccuracy(0)))
			{
				if (!found || CompareAlong(point, extremePoint, dir1, dir2, dir3) > 0)
				{
					extremePoint = point;
					found = true;
				}
			}
			return found;
		}

		private static int CompareAlong(Point3D point, Point3D other, Direction dir1, Direction dir2, Direction dir3)
		{
			foreach (Direction dir in new[] { dir1, dir2, dir3 })
			{
				int result = Accuracy.CompareLength(Vector.Dot(point - other, dir), 0);
				if (result != 0)
					return result;
			}
			return 0;
		}

		IGeometry IHasGeometry.Geometry => curve;

		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return curve as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
		{
			return curve is TGeometry;
		}

		/// <summary>
		/// Compares the underlying curves only, so two pieces of one curve compare as the same
		/// geometry.
		/// </summary>
		public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (otherGeom == null)
				return GeometryComparison.DifferentType;
			return curve.CompareGeometry(otherGeom);
		}

		public override string ToString()
		{
			return string.Format("{0} {1}", curve, interval);
		}
	}
}
