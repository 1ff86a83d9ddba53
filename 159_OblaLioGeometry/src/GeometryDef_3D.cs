/*
 * Supports trimmed-curve geometry in several ways. PITrimmedCurve keeps an arc or line segment as
 * a type tag, a converted curve and two endpoints, and can rebuild it. Two XML converters write
 * textured points and density points as flat lists of doubles. PointGeometryCurve is a zero-length
 * curve at a single origin that answers every curve query from that origin. Cardinal, end and
 * midpoint evaluations each pair with a small data struct that recreates the evaluation on a given
 * curve, and with a private factory that lists or locates such points. PointHelper adds point-type
 * lookup, an XY point-in-polygon test and a point-to-line hit test.
 */
using System;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
#pragma warning disable 659
	/// <summary>
	/// Holds a tag, the curve built by PICurve.CreatePICurve from the source's curve, and both
	/// endpoints; ToTrimmedCurve uses the tag to pick which rebuild method to call.
	/// </summary>
	public struct PITrimmedCurve
	{
		PITrimmedCurveType Type;
		PICurve Curve;
		Point3D  StartPoint;
		Point3D  EndPoint;
		public PITrimmedCurve(Arc arc)
		{
			Type = PITrimmedCurveType.Arc;
			Curve = PICurve.CreatePICurve(arc.Curve);
			StartPoint = arc.StartPoint;
			EndPoint = arc.EndPoint;
		}
		public PITrimmedCurve(LineSegment segment)
			{
			Type = PITrimmedCurveType.LineSegment;
			Curve = PICurve.CreatePICurve(segment.Curve);
			StartPoint = segment.StartPoint;
			EndPoint = segment.EndPoint;
		}
		/// <summary>
		/// Builds the arc from the curve's origin, the stored endpoints and the curve's DirZ
		/// converted to a Direction; only meaningful when the tag is Arc.
		/// </summary>
		public Arc ToArc()
		{
			return new Arc(Curve.Origin, StartPoint, EndPoint, Curve.DirZ.ToDirection());
		}
		/// <summary>
		/// Only the two stored endpoints are used; the stored curve plays no part in a rebuilt
		/// segment.
		/// </summary>
		public LineSegment ToLineSegment()
		{
			return new LineSegment(StartPoint, EndPoint);
		}
		public ITrimmedCurve ToTrimmedCurve()
		{
			// Stays null for any tag other than Arc or LineSegment, so callers can receive null.
			ITrimmedCurve curve = null;
			switch(Type){
				case PITrimmedCurveType.Arc:
					curve = this.ToArc();
					break;
				case PITrimmedCurveType.LineSegment:
					curve = this.ToLineSegment();
					break;
			}
			return curve;
		}
	}

	/// <summary>
	/// Writes a textured point as X, Y, Z, U, V in that order, and reads values back in the same
	/// order.
	/// </summary>
	internal class Point3DTexturedConverter : XmlDoubleValuesConverter<Point3DTextured>
	{
		public override System.Collections.Generic.IEnumerable<double> ConvertToDoubles(Point3DTextured value)
		{
			return Walk.Over(value.X, value.Y, value.Z, value.U, value.V);
		}
		public override bool TryConvertFromDoubles(double[] values, out Point3DTextured result)
		{
			// Any count other than five falls through to the base converter, which then decides
			// the result.
			if (values.Length == 5)
			{
				result = new Point3DTextured(values[0], values[1], values[2], values[3], values[4]);
				return true;
			}
			return base.TryConvertFromDoubles(values, out result);
		}
	}

	[Serializable]
	public class PointGeometryCurve : IPointCurve
    {
		/// <summary>
		/// Shared by every instance: a periodic, circular parameterization whose bounds are both
		/// zero.
		/// </summary>
		private static readonly Parameterization pointGeometryParameterization = new Parameterization(ParamForm.Periodic, ParamType.Circular, new Bounds<double?>(0, 0));
		/// <summary>
		/// The only state; every query and copy reads or transforms this point.
		/// </summary>
		private Point3D origin;

		public PointGeometryCurve(Point3D origin)
		{
			this.origin = origin;
		}
		
		public PointGeometryCurve(PointGeometryCurve other) : this(other.Origin)
		{
		}

		/// <summary>
		/// Leaves origin at its default value.
		/// </summary>
		protected PointGeometryCurve()
		{
		}

		public IPointCurve Clone()
		{
			return new PointGeometryCurve(origin);
		}
		
		/// <summary>
		/// Each copy operation returns a new instance built from the transformed origin; this
		/// instance is not changed.
		/// </summary>
		public IPointCurve CreateTransformedCopy(Matrix trans)
		{
			return new PointGeometryCurve(trans * origin);
		}

		public IPointCurve Mirror(IPlane plane)
		{
			return new PointGeometryCurve(origin.Mirror(plane));
		}
		
		public IPointCurve CreateScaledCopy(NonUniformScale scale)
		{
			return new PointGeometryCurve(scale * origin);
		}

		public Point3D Origin => origin;

		/// <summary>
		/// The parameter is ignored: any t gives param 0, the origin and zero first and second
		/// derivatives.
		/// </summary>
		public ICurveEvaluation Evaluate(double t)
		{
			return new CurveEvaluation(0, Origin, Vector.Zero, Vector.Zero);
		}

		/// <summary>
		/// Length is zero for any interval.
		/// </summary>
		public double GetLength(Interval interval)
		{
			return 0;
		}

		/// <summary>
		/// No parameter can be reached by walking a length along a point, so this always reports
		/// failure through TryGetHelper.Failed.
		/// </summary>
		public bool TryGetLengthParam(double startParam, double length, out double endParam)
		{
			return TryGetHelper.Failed(out endParam);
		}

		public Box GetBoundingBox(Interval interval)
		{
			return new Box(Origin);
		}

		public Box GetBoundingBox(Interval interval, Matrix transform)
		{
			return new Box(transform * Origin);
		}

		/// <summary>
		/// Returns the origin twice, forming one zero-length segment; WalkPolyline yields the same
		/// pair, and both ignore the interval and accuracy.
		/// </summary>
		public Point3D[] GetPolyline(Interval interval, PolylineAccuracy quality)
		{
			return new[] { Origin, Origin };
		}

		public System.Collections.Generic.IEnumerable<Point3D> WalkPolyline(Interval interval, PolylineAccuracy quality)
		{
			yield return Origin;
            yield return Origin;
		}
		
		/// <summary>
		/// Any point projects onto the origin, reported as the evaluation at parameter 0.
		/// </summary>
		public ICurveEvaluation ProjectPoint(Point3D point)
		{
			return Evaluate(0);
		}

		public IParameterization Parameterization => pointGeometryParameterization;

		public bool TryFindMaximumCurvature(out double param)
		{
			return TryGetHelper.Failed(out param);
		}

		/// <summary>
		/// A point has no direction, so the reverse is a new curve at the same origin.
		/// </summary>
		public ICurve Reverse => new PointGeometryCurve(this);

		/// <summary>
		/// The explicit interface members forward to the public methods, which already return
		/// IPointCurve.
		/// </summary>
		ICurve ICurve.Clone()
		{
			return Clone();
		}
		
		ICurve ICurve.CreateTransformedCopy(Matrix trans)
		{
			return CreateTransformedCopy(trans);
		}
		
		ICurve ICurve.Mirror(IPlane plane)
		{
			return Mirror(plane);
		}
		
		ICurve ICurve.CreateScaledCopy(NonUniformScale scale)
		{
			return CreateScaledCopy(scale);
		}
		
		/// <summary>
		/// Validates the line and a positive hit distance, then hit-tests the two-point polyline;
		/// the accuracy value does not matter because WalkPolyline ignores it.
		/// </summary>
		public bool TryIntersectLine(Interval interval, ILine line, double hitDistance, out Point3D hitPoint)
		{
			Argument.IsNotNull("line", line);
			LengthArgument.IsPositive("hitDistance", hitDistance);
			return CurveHelper.SelectPolyline(WalkPolyline(interval, new PolylineAccuracy(0)), line, hitDistance, out hitPoint);
		}

		public bool TryProjectTrimmedCurve(Interval interval, IPlane plane, out ITrimmedCurve curve)
		{
			// Projects the origin onto the plane and wraps a new point curve in a trimmed curve;
			// the interval is ignored and the call always succeeds.
			curve = TrimmedCurve.Create(new PointGeometryCurve(plane.ProjectPoint(Origin).Point));
			return true;
		}
		
		public bool TryFindMaximumCurvature(Interval interval, out double param)
		{
			return TryGetHelper.Failed(out param);
		}
		
		IGeometry IGeometry.Clone()
		{
			return Clone();
		}
		
		IGeometry IGeometry.CreateTransformedCopy(Matrix trans)
		{
			return CreateTransformedCopy(trans);
		}
		
		IGeometry IGeometry.Mirror(IPlane plane)
		{
			return Mirror(plane);
		}

		/// <summary>
		/// Null, including any non-point geometry after the cast in the overload below, gives
		/// DifferentType; the same instance or an equal origin gives Equal; any other origin gives
		/// DifferentForm.
		/// </summary>
		public GeometryComparison CompareTo(IPointCurve other)
		{
			if (other == null)
				return GeometryComparison.DifferentType;
			if (ReferenceEquals(this, other))
				return GeometryComparison.Equal;
			if (Origin == other.Origin)
				return GeometryComparison.Equal;
			return GeometryComparison.DifferentForm;
		}
		
		/// <summary>
		/// The as-cast turns any geometry that is not an IPointCurve into null, which the other
		/// overload reports as DifferentType.
		/// </summary>
		public GeometryComparison CompareTo(IGeometry otherGeom)
		{
			return CompareTo(otherGeom as IPointCurve);
		}
		
		public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
		{
			if (otherGeom == null)
				return GeometryComparison.DifferentType;
			// Pulls the point curve out of the holder and compares it in the same way as a direct
			// comparison.
			return CompareTo(otherGeom.GetGeometry<IPointCurve>());
		}
		
		public bool ContainsPoint(Point3D point)
		{
			return Origin == point;
		}
		
		object ICloneable.Clone()
		{
			return Clone();
		}

		/// <summary>
		/// The origin is the extreme point for any set of directions, so every TryGetExtremePoint
		/// overload succeeds with it.
		/// </summary>
		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			extremePoint = origin;
			return true;
		}

		public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			extremePoint = origin;
			return true;
		}

		/// <summary>
		/// The box is the single transformed origin.
		/// </summary>
		public Box GetBoundingBox(Matrix trans)
		{
			return new Box(trans * origin);
		}

		/// <summary>
		/// Unlike the public ProjectPoint, which returns an evaluation, this explicit ISpatial
		/// version returns only the point.
		/// </summary>
		Point3D ISpatial.ProjectPoint(Point3D point)
		{
			return Origin;
		}

		public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3
			, ModelerBehavior modelerBehavior, out Point3D extremePoint)
		{
			extremePoint = Origin;
			return true;
		}

		public bool TryGetExtremePoint(Interval interval, Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
		{
			extremePoint = Origin;
			return true;
		}

		IGeometry IHasGeometry.Geometry => this;

		/// <summary>
		/// Yields null when this class does not implement TGeometry.
		/// </summary>
		TGeometry IHasGeometry.GetGeometry<TGeometry>()
		{
			return this as TGeometry;
		}

		public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry => this is TGeometry;

		ICurve IHasCurve.Curve => this;

		TCurve IHasCurve.GetCurve<TCurve>()
		{
			return this as TCurve;
		}
	}
	
	/// <summary>
	/// Keeps only the cardinal direction; GetEvaluation rebuilds a CardinalPoint on whatever curve
	/// it is given, and the data counts as valid only for ellipse geometry.
	/// </summary>
	[Serializable]
	struct CardinalPointData : ITrimmedCurveEvaluationData
	{
		private readonly CardinalDirection cardinalDir;

		public CardinalPointData(CardinalDirection cardinalDir)
		{
			this.cardinalDir = cardinalDir;
		}

		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return new CardinalPoint(curve, cardinalDir);
		}

		public bool IsValidFor(ITrimmedCurve curve)
		{
			return ((IHasGeometry)curve).IsGeometry<IEllipse>();
		}
	}

	/// <summary>
	/// One of the 4 cardinal points on a curve
	/// </summary>
	public sealed class CardinalPoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{
		/// <summary>
		/// Shared factory through which generic code lists or locates cardinal points on a curve.
		/// </summary>
		internal static ITrimmedCurveEvaluationFactory Factory = new CardinalPointEvaluationFactory();

		private class CardinalPointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public System.Collections.Generic.IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				return GetCurvePoints(curve);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				return CardinalPoint.GetCurvePoint(curve, point);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				return CardinalPoint.GetCurvePoint(curve, param.Point);
			}

			/// <summary>
			/// Both arguments are cast to CardinalPoint, so any other evaluation type throws
			/// InvalidCastException; the order follows the CardinalDirection enum values.
			/// </summary>
			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				var ca = (CardinalPoint) a;
				var cb = (CardinalPoint) b;
				return ca.cardinalDir.CompareTo(cb.cardinalDir);
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is CardinalPoint;
			}
		}

		private readonly CardinalDirection cardinalDir;

		public CardinalPoint(ITrimmedCurve owner, CardinalDirection direction) : base(owner)
		{
			cardinalDir = direction;
		}

		private CardinalPoint(CardinalPoint other) : base(other.owner)
		{
			cardinalDir = other.cardinalDir;
		}

		public CardinalDirection CardinalDirection => cardinalDir;

		/// <summary>
		/// Casts the owner's curve to IHasPlane, which throws if the curve lacks it, and returns
		/// plus or minus DirX or DirY; an unknown value falls back to DirX.
		/// </summary>
		public Direction Direction
		{
			get
			{
				var circle = (IHasPlane)owner.Curve;
				switch (cardinalDir)
				{
					case CardinalDirection.MinusX:
						return -circle.DirX;
					case CardinalDirection.MinusY:
						return -circle.DirY;
					case CardinalDirection.PlusX:
						return circle.DirX;
					case CardinalDirection.PlusY:
						return circle.DirY;
					default:
						return circle.DirX;
				}
			}
		}

		/// <summary>
		/// Maps each direction to an angle and evaluates the owner there: PlusX 0, PlusY π/2,
		/// MinusX π, MinusY 3π/2 (about 4.712). Unknown values use 0.
		/// </summary>
		ICurveEvaluation Evaluation
		{
			get
			{
				switch (cardinalDir)
				{
					case CardinalDirection.PlusX:
						return owner.Evaluate(0);
					case CardinalDirection.PlusY:
						return owner.Evaluate(System.Math.PI / 2);
					case CardinalDirection.MinusX:
						return owner.Evaluate(System.Math.PI);
					case CardinalDirection.MinusY:
						return owner.Evaluate(System.Math.PI + System.Math.PI / 2);
					default:
						return owner.Evaluate(0);
				}
			}
		}

		/// <summary>
		/// Each of these properties evaluates the owner again; nothing is cached.
		/// </summary>
		public double Param => Evaluation.Param;

		public override Point3D Point => Evaluation.Point;

		public override Direction Tangent => Evaluation.Tangent;

		public Vector Derivative => Evaluation.Derivative;

		public Vector Derivative2 => Evaluation.Derivative2;

		public double Curvature => Evaluation.Curvature;

		public bool IsFixed => true;

		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			return new CardinalPointData(cardinalDir);
		}

		public ITrimmedCurveEvaluation Clone()
		{
			return new CardinalPoint(this);
		}

		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			return new CardinalPoint(newOwner, cardinalDir);
		}

		/// <summary>
		/// Ellipses yield four points in the order MinusX, PlusX, MinusY, PlusY; any other geometry
		/// yields nothing.
		/// </summary>
		public static System.Collections.Generic.IEnumerable<ITrimmedCurveEvaluation> GetCurvePoints(ITrimmedCurve curve)
		{
			if (((IHasGeometry)curve).IsGeometry<IEllipse>())
			{
				var ellipse = (IHasFrame)curve.Curve;
				yield return new CardinalPoint(curve, CardinalDirection.MinusX);
				yield return new CardinalPoint(curve, CardinalDirection.PlusX);
				yield return new CardinalPoint(curve, CardinalDirection.MinusY);
				yield return new CardinalPoint(curve, CardinalDirection.PlusY);
			}
		}

		/// <summary>
		/// Returns a cardinal point only for ellipse geometry, only when the input point lies
		/// exactly on the curve, and only when it lies along one of the frame's X or Y axes;
		/// otherwise null.
		/// </summary>
		public static CardinalPoint GetCurvePoint(ITrimmedCurve curve, Point3D point)
		{
			if (((IHasGeometry)curve).IsGeometry<IEllipse>())
			{
				var plane = (IHasFrame)curve.Curve;
				// If projecting the point onto the curve moves it, the point is not on the curve,
				// and the method gives up.
				var projectedPoint = curve.ProjectPointToCurve(point).Point;
				if (projectedPoint != point)
					return null;

				// The direction from the frame origin is compared with the axes. For example, a
				// point at origin plus 5 along DirY gives a direction equal to DirY and so PlusY;
				// a point at 45 degrees matches no axis and gives null.
				var dir = (projectedPoint - plane.Origin).Direction;

				if (dir == plane.DirX)
					return new CardinalPoint(curve, CardinalDirection.PlusX);
                if (dir == -plane.DirX)
                    return new CardinalPoint(curve, CardinalDirection.MinusX);
                if (dir == plane.DirY)
                    return new CardinalPoint(curve, CardinalDirection.PlusY);
                if (dir == -plane.DirY)
                    return new CardinalPoint(curve, CardinalDirection.MinusY);
			}

			return null;
		}

		public bool IsOnCurve => true;

		/// <summary>
		/// Reports Unknown; nothing here checks whether the cardinal angle falls inside the owner's
		/// trimmed interval.
		/// </summary>
		public PointOnTrimCurveState IsOnTrimCurve => PointOnTrimCurveState.Unknown;

		/// <summary>
		/// The X points map to themselves under reversal, while PlusY and MinusY swap.
		/// </summary>
		public ITrimmedCurveEvaluation Reverse
		{
			get
			{
				switch (cardinalDir)
				{
					case CardinalDirection.PlusX:
						return this;
					case CardinalDirection.PlusY:
						return new CardinalPoint(owner, CardinalDirection.MinusY);
					case CardinalDirection.MinusX:
						return this;
					case CardinalDirection.MinusY:
						return new CardinalPoint(owner, CardinalDirection.PlusY);
					default:
						return this;
				}
			}
		}
	}

	/// <summary>
	/// Writes a density point as X, Y, Z, DensityParam, and reads exactly four values back in that
	/// order; other counts go to the base converter.
	/// </summary>
	internal class DensityPointConverter : XmlDoubleValuesConverter<DensityPoint>
	{
		public override System.Collections.Generic.IEnumerable<double> ConvertToDoubles(DensityPoint value)
		{
			return Walk.Over(value.X, value.Y, value.Z, value.DensityParam);
		}

		public override bool TryConvertFromDoubles(double[] values, out DensityPoint result)
		{
			if (values.Length == 4)
			{
				result = new DensityPoint(values[0], values[1], values[2], values[3]);
				return true;
			}

			return base.TryConvertFromDoubles(values, out result);
		}
	}

	public static class PointHelper
	{
		
		/// <summary>
		/// Tests the concrete type in a fixed order and starts from EndPoint, so null and any
		/// unlisted evaluation type are also reported as EndPoint.
		/// </summary>
		public static PointType GetPointType(this ITrimmedCurveEvaluation curveEval)
		{
			var pointType = PointType.EndPoint;


			if (curveEval is CardinalPoint)
				pointType = PointType.CardinalPoint;
            else if (curveEval is EndPoint)
				pointType = PointType.EndPoint;
            else if (curveEval is MidPoint)
				pointType = PointType.MidPoint;
            else if (curveEval is OriginPoint)
				pointType = PointType.OriginPoint;
            else if (curveEval is ParamPoint)
				pointType = PointType.ParamPoint;
            else if (curveEval is PolygonPoint)
				pointType = PointType.PolygonPoint;
            else if (curveEval is SplinePoint)
                pointType = PointType.SplinePoint;

			return pointType;
		}
		
		/// <summary>
		/// Even-odd crossing test in the XY plane, with Z ignored, casting a ray from the point
		/// toward +X; an empty polygon gives false.
		/// </summary>
		public static bool PointInPoly2D(Point3D point, System.Collections.Generic.IList<Point3D> polygon)
		{
			var npolf = polygon.Count;
			var pt = point.X;
            var ps = point.Y;

            if (npolf == 0)
                return false;

			var oddNodes = false;
			// Starting with the last vertex as the previous one makes the first pass test the
			// closing edge from the last vertex back to the first.
			var p1 = polygon[npolf - 1];
			// An edge can cross the ray only when its endpoints lie on opposite sides of the
			// point's Y, counting a Y at or above the point as one side.
			var ys = p1.Y >= ps;
			foreach (var p2 in polygon)
			{
				var cys = p2.Y >= ps;
				if (ys != cys)
				{
					// When both endpoints lie on the same side in X, the edge crosses the ray only
					// if both are at or to the right of the point; otherwise the edge's X at the
					// point's Y is computed.
					var xs = p1.X >= pt;
					if (xs == (p2.X >= pt))
					{
						if (xs)
							oddNodes = !oddNodes;
					}
                    else if ( p2.X - (p2.Y - ps) * (p1.X - p2.X) / (p1.Y - p2.Y) >= pt )
						oddNodes = !oddNodes;
				}

				ys = cys;
				p1 = p2;
			}

			return oddNodes;
		}

		/// <summary>
		/// Removes the part of the offset that runs along the line and compares the squared
		/// perpendicular distance strictly against the squared threshold. For line origin (0,0,0)
		/// along X and point (3,4,0), v is (0,4,0) with squared length 16, so the point is hit only
		/// if the threshold is above 16.
		/// </summary>
		public static bool SelectPoint(Point3D point, ILine line, double hitDistanceSquared)
		{
			var a = point - line.Origin;
			var d = line.Direction;
			var p = Vector.Dot(a, d)*d;
			var v = a - p;

			return v.MagnitudeSquared < hitDistanceSquared;
		}
	}

	/// <summary>
	/// Keeps only the start or end flag; valid only for curves that TrimmedCurve.IsPeriodic reports
	/// as not periodic.
	/// </summary>
	[Serializable]
	struct EndPointData : ITrimmedCurveEvaluationData
	{
		private readonly bool isstart;

		public EndPointData(bool isstart)
		{
			this.isstart = isstart;
		}

		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return new EndPoint(curve, isstart);
		}

		public override string ToString()
		{
			// Appends the flag to the default struct text.
			return base.ToString() + ", isstart: " + isstart;
		}

		public bool Isstart => isstart;

		public bool IsValidFor(ITrimmedCurve curve)
		{
			return !TrimmedCurve.IsPeriodic(curve);
		}
	}

	/// <summary>
	/// Represents one of the two endpoints of a trimmed curve.
	/// </summary>
	public sealed class EndPoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{
		internal static ITrimmedCurveEvaluationFactory Factory = new EndPointEvaluationFactory();

		private class EndPointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public System.Collections.Generic.IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				return GetCurvePoints(curve);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				return EndPoint.GetCurvePoint(curve, point);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				return EndPoint.GetCurvePoint(curve, param.Point);
			}

			/// <summary>
			/// Casts both to EndPoint, so any other type throws; because false sorts before true,
			/// the end point orders before the start point.
			/// </summary>
			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				var ea = (EndPoint) a;
				var eb = (EndPoint) b;
				return ea.isstart.CompareTo(eb.isstart);
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is EndPoint;
			}
		}

		private readonly bool isstart;

		/// <summary>
		/// Determines whether a trimmed curve can have separate start and end points.
		/// </summary>
		/// <param name="owner"> The trimmed curve. </param>
		/// <returns> A <see langword="bool"/> value indicating whether the trimmed curve has separate start and end points.</returns>
		public static bool IsValidOwner(ITrimmedCurve owner)
		{
			return !TrimmedCurve.IsPeriodic(owner);
		}

		/// <summary>
		/// Creates an endpoint of a trimmed curve.
		/// </summary>
		/// <param name="owner"> The parent trimmed curve. </param>
		/// <param name="isstart"> A <see langword="bool"/> that determines if this new endpoint
		///     is the start or end of the trimmed curve. </param>
		public EndPoint(ITrimmedCurve owner, bool isstart) : base(owner)
		{
			this.isstart = isstart;
		}

		private EndPoint(EndPoint other) : base(other.owner)
		{
			isstart = other.isstart;
		}

		/// <summary>
		/// Gets the other endpoint of the owning curve.
		/// </summary>
		public EndPoint OtherEndPoint
		{
			// Returns the opposite endpoint on the same owner when IsValidFor accepts the owner,
			// otherwise null.
			get
			{
				if (IsValidFor(owner))
				{
					return new EndPoint(owner, !isstart);
				}

				return null;
			}
		}

		/// <summary>
		/// Gets whether this point is the start or end of the trimmed curve.
		/// </summary>
		public bool IsStart => isstart;

		/// <inheritdoc/>
		public double Param => isstart ? owner.Interval.Start : owner.Interval.End;

		/// <inheritdoc/>
		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			return new EndPointData(isstart);
		}

		/// <inheritdoc/>
		public ITrimmedCurveEvaluation Clone()
		{
			return new EndPoint(this);
		}

		/// <inheritdoc/>
		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			return new EndPoint(newOwner, isstart);
		}

		/// <inheritdoc/>
		public override Point3D Point => isstart ? owner.StartPoint : owner.EndPoint;

		/// <inheritdoc/>
		public override Direction Tangent => isstart ? owner.EvalProportion(0).Tangent : owner.EvalProportion(1).Tangent;

		/// <inheritdoc/>
		public Vector Derivative => isstart ? owner.EvalProportion(0).Derivative : owner.EvalProportion(1).Derivative;

		/// <inheritdoc/>
		public Vector Derivative2 => isstart ? owner.EvalProportion(0).Derivative2 : owner.EvalProportion(1).Derivative2;

		/// <inheritdoc/>
		public double Curvature => isstart ? owner.EvalProportion(0).Curvature : owner.EvalProportion(1).Curvature;

		/// <inheritdoc/>
		public bool IsFixed => true;

		/// <summary>
		/// Returns all of the end points defined on a trimmed curve.
		/// </summary>
		/// <param name="curve"> The trimmed curve. </param>
		/// <returns> An enumeration of <see cref="EndPoint"/>. </returns>
		public static System.Collections.Generic.IEnumerable<ITrimmedCurveEvaluation> GetCurvePoints(ITrimmedCurve curve)
		{
			// Periodic curves have no separate endpoints and yield nothing; otherwise the start
			// comes first, then the end.
			if (!TrimmedCurve.IsPeriodic(curve))
			{
				yield return new EndPoint(curve, true);
				yield return new EndPoint(curve, false);
			}
		}

		/// <summary>
		/// Returns a trimmed curve endpoint whose position matches the input point.
		/// </summary>
		/// <param name="curve"> The trimmed curve. </param>
		/// <param name="point"> The point to search for. </param>
		/// <returns> Returns <see langword="null"/> if no end point exists at the input position. </returns>
		public static EndPoint GetCurvePoint(ITrimmedCurve curve, Point3D point)
		{
			// Uses exact point equality and tests the start first, so when start and end coincide
			// the start point is returned.
			if (!TrimmedCurve.IsPeriodic(curve))
            {
                if (point == curve.StartPoint)
                    return new EndPoint(curve, true);

                if (point == curve.EndPoint)
                    return new EndPoint(curve, false);
            }

			return null;
		}

		/// <inheritdoc/>
		public bool IsOnCurve => true;

		/// <inheritdoc/>
		public PointOnTrimCurveState IsOnTrimCurve => PointOnTrimCurveState.OnObject;

		/// <inheritdoc/>
		public ITrimmedCurveEvaluation Reverse => new EndPoint(owner, !isstart);
	}

	/// <summary>
	/// Has no state; valid for any line, and for a circle only when it is not periodic.
	/// </summary>
	[Serializable]
	struct MidPointData : ITrimmedCurveEvaluationData
	{
		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve trimCurve)
		{
			return new MidPoint(trimCurve);
		}

		public static bool IsValidForTrimmedCurve(ITrimmedCurve trimCurve)
		{
			if (((IHasGeometry)trimCurve).IsGeometry<ILine>())
				return true;

            return ((IHasGeometry)trimCurve).IsGeometry<ICircle>() && (!TrimmedCurve.IsPeriodic(trimCurve));
		}

		public bool IsValidFor(ITrimmedCurve trimCurve)
		{
			return IsValidForTrimmedCurve(trimCurve);
		}
	}

	/// <summary>
	/// Represents the midpoint of a valid trimmed curve
	/// </summary>
	public sealed class MidPoint : TrimmedCurveEvaluationBase, ITrimmedCurveEvaluation, ICurveEvaluation
	{

		internal static ITrimmedCurveEvaluationFactory Factory = new MidPointEvaluationFactory();

		private class MidPointEvaluationFactory : ITrimmedCurveEvaluationFactory
		{
			public System.Collections.Generic.IEnumerable<ITrimmedCurveEvaluation> GetFixedPoints(ITrimmedCurve curve)
			{
				return GetCurvePoints(curve);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, Point3D point)
			{
				return MidPoint.GetCurvePoint(curve, point);
			}

			public ITrimmedCurveEvaluation GetCurvePoint(ITrimmedCurve curve, ICurveEvaluation param)
			{
				return MidPoint.GetCurvePoint(curve, param.Point);
			}

			/// <summary>
			/// Always 0, because a curve has at most one midpoint.
			/// </summary>
			public int Compare(ITrimmedCurveEvaluation a, ITrimmedCurveEvaluation b)
			{
				return 0;
			}

			public bool CheckType(ITrimmedCurveEvaluation evaluation)
			{
				return evaluation is MidPoint;
			}
		}

		/// <summary>
		/// Creates the midpoint of a trimmed curve.
		/// </summary>
		/// <param name="owner"> The parent trimmed curve of this midpoint. </param>
		public MidPoint(ITrimmedCurve owner) : base(owner)
		{
		}

		private MidPoint(MidPoint other) : base(other.owner)
		{
		}

		/// <inheritdoc/>
		public double Param => (owner.Interval.Start + owner.Interval.End) * 0.5;

		/// <inheritdoc/>
		public override Point3D Point => owner.MidPoint;

		/// <inheritdoc/>
		public override Direction Tangent => owner.EvalProportion(0.5).Tangent;

		/// <inheritdoc/>
		public Vector Derivative => owner.EvalProportion(0.5).Derivative;

		/// <inheritdoc/>
		public Vector Derivative2 => owner.EvalProportion(0.5).Derivative2;

		/// <inheritdoc/>
		public double Curvature => owner.EvalProportion(0.5).Curvature;

		/// <inheritdoc/>
		public bool IsFixed => true;

		/// <inheritdoc/>
		public override ITrimmedCurveEvaluationData GetEvaluationData()
		{
			return new MidPointData();
		}

		/// <inheritdoc/>
		public ITrimmedCurveEvaluation Clone()
		{
			return new MidPoint(this);
		}

		/// <inheritdoc/>
		public ITrimmedCurveEvaluation Clone(ITrimmedCurve newOwner)
		{
			return new MidPoint(newOwner);
		}


		/// <summary>
		/// Returns the midpoints of a valid trimmed curve.
		/// </summary>
		/// <param name="curve"> The parent of the midpoints. </param>
		/// <returns> An enumeration of <see cref="MidPoint"/>. </returns>
		public static System.Collections.Generic.IEnumerable<ITrimmedCurveEvaluation> GetCurvePoints(ITrimmedCurve curve)
		{
			// Yields at most one midpoint, and none for curves that fail the line or
			// non-periodic-circle check.
			if (MidPointData.IsValidForTrimmedCurve(curve))
				yield return new MidPoint(curve);
		}

		/// <summary>
		/// Returns the trimmed curve midpoint whose position matches the input point.
		/// </summary>
		/// <param name="curve"> The valid trimmed curve. </param>
		/// <param name="point"> The position of the midpoint to find. </param>
		/// <returns> Returns <see langword="null"/> if no midpoint exists at the input position. </returns>
		public static MidPoint GetCurvePoint(ITrimmedCurve curve, Point3D point)
		{
			// Matches only when the point exactly equals the owner's MidPoint.
			if (MidPointData.IsValidForTrimmedCurve(curve) && curve.MidPoint == point)
				return new MidPoint(curve);

			return null;
		}

		/// <inheritdoc/>
		public bool IsOnCurve => true;

		/// <inheritdoc/>
		public PointOnTrimCurveState IsOnTrimCurve => PointOnTrimCurveState.OnObject;

		/// <inheritdoc/>
		public ITrimmedCurveEvaluation Reverse => this;
	}

	/// <summary>
	/// Has no state; valid for point curves, or for geometry that has both a frame and an axis.
	/// </summary>
	[Serializable]
	struct OriginPointData : ITrimmedCurveEvaluationData
	{
		public ITrimmedCurveEvaluation GetEvaluation(ITrimmedCurve curve)
		{
			return new OriginPoint(curve);
		}

		public static bool IsValidForOriginPointData(ITrimmedCurve trimCurve)
		{
			if (((IHasGeometry)trimCurve).IsGeometry<IPointCurve>())
				return true;

            return ((IHasGeometry)trimCurve).IsGeometry<IHasFrameGeometry>() &&
                   ((IHasGeometry)trimCurve).IsGeometry<IHasAxisGeometry>();
		}

		public bool IsValidFor(ITrimmedCurve trimCurve)
		{
			return IsValidForOriginPointData(trimCurve);
		}
	}
}
