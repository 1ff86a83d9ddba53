/*
 * Measures a dimension along a trimmed curve, from a fixed base parameter to wherever a target
 * point projects onto the curve. Subclasses supply how a parameter span becomes a value and how a
 * value maps back to parameters. Evaluate keeps one Evaluation per target point. That Evaluation
 * computes the start and projected curve evaluations once and keeps the offset base curves it
 * builds. GetSolutionSet goes the other way: it turns a value into the two places, one on each
 * side of the base, where that value is met.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
	public abstract class AlongCurveGeometry : IUIDimensionGeometry
	{
		private readonly ITrimmedCurve curve;
		/// <summary>
		/// Parameter where the measurement starts; values, anchor lines and solution sets are all
		/// taken relative to it.
		/// </summary>
		private readonly double basePointParam;

		/// <summary>
		/// Paired with lastEvaluation as a one-entry cache, so repeated calls for the same target
		/// point reuse an Evaluation and its offset-curve cache.
		/// </summary>
		private Point3D lastPoint;
		private Evaluation lastEvaluation;

		protected AlongCurveGeometry(ITrimmedCurve curve, double basePointParam)
		{
			this.curve = curve;
			this.basePointParam = basePointParam;
		}

		protected ICurve Curve => curve.Curve;

		/// <summary>
		/// Subclasses turn the span between the two curve parameters into the displayed value, such
		/// as an arc length or a parameter difference.
		/// </summary>
		protected abstract double GetValue(double start, double end);

		#region Implementation of IUIDimensionGeometry

		public IUIDimensionGeometryEvaluation Evaluate(Point3D targetPoint)
		{
			// A new Evaluation is built on the first call or when the target point moves;
			// otherwise the previous one is returned.
			if (lastPoint != targetPoint || lastEvaluation == null)
			{
				lastPoint = targetPoint;
				lastEvaluation = new Evaluation(this, targetPoint);
			}

			return lastEvaluation;
		}

		public bool IsValidFor(Point3D targetPoint)
		{
			return true;
		}

		public bool CoincidentWith(IUIDimensionGeometry other)
		{
			var casted = other as AlongCurveGeometry;
			if (casted == null)
				return false;

			// Only another along-curve geometry can coincide, and only when the two trimmed curves
			// have coincident forms; base parameters are not compared.
			return GeometryComparisonHelper.CoincidentForms(curve, casted.curve);
		}

		public ICollection<IHasGeometry> GetSolutionSet(IPlane sketchPlane, double value)
		{
			// No target point is passed, so the subclass returns its two parameters without
			// reordering them by distance.
			var pair = GetParamForLength(curve, null, basePointParam, value);
			var eval0 = curve.Evaluate(pair.First);
			var eval1 = curve.Evaluate(pair.Second);

			// In a sketch, each solution is a line through the end point, perpendicular to the
			// tangent within the plane (tangent crossed with the plane normal); without a plane,
			// each is a plane normal to the tangent.
			if (sketchPlane != null)
			{
				var line0 = new Line(eval0.Point, Vector.Cross(eval0.Tangent, sketchPlane.DirZ).Direction);
				var line1 = new Line(eval1.Point, Vector.Cross(eval1.Tangent, sketchPlane.DirZ).Direction);
				return CollectionHelper.Create<IHasGeometry>(line0, line1);
			}

			var planar0 = new Plane(eval0.Point, eval0.Tangent);
			var planar1 = new Plane(eval1.Point, eval1.Tangent);
			return CollectionHelper.Create<IHasGeometry>(planar0, planar1);
		}

		public abstract Pair<double, double> GetParamForLength(
			ITrimmedCurve curve,
			Point3D? currentTargetPoint,
			double start,
			double value);

		public abstract bool EqualValues(double a, double b);

		public abstract ValueInfo ValueInfo { get; }

		#endregion

		/// <summary>
		/// Holds the state for one target point. The start and projection evaluations are fixed at
		/// construction, and offset base curves are cached per offset for as long as the plane and
		/// anchor lines stay the same.
		/// </summary>
		private class Evaluation : IUIDimensionGeometryEvaluation
		{
			private readonly AlongCurveGeometry geometry;
			private readonly Point3D targetPoint;

			private readonly ICurveEvaluation projection;
			private readonly ICurveEvaluation start;

			private readonly List<Pair<double, ITrimmedCurve>> lastOffset = new List<Pair<double, ITrimmedCurve>>();
			private IPlane lastPlane;

			private ILine lastStartAnchorLine;
			private ILine lastEndAnchorLine;

			public Evaluation(AlongCurveGeometry geometry, Point3D targetPoint)
			{
				this.geometry = geometry;
				this.targetPoint = targetPoint;
				start = geometry.curve.Evaluate(geometry.basePointParam);
				projection = geometry.curve.ProjectPoint(targetPoint);
			}

			#region Implementation of IUIDimensionGeometryEvaluation

			/// <summary>
			/// Spans from the base parameter to the parameter of the target point's projection onto
			/// the trimmed curve.
			/// </summary>
			public double Value => geometry.GetValue(geometry.basePointParam, projection.Param);

			public ILine GetEndAnchorLine(Direction dirZ)
			{
				return new Line(projection.Point, Vector.Cross(projection.Tangent, dirZ).Direction);
			}

			public ILine GetStartAnchorLine(Direction dirZ)
			{
				return new Line(start.Point, Vector.Cross(start.Tangent, dirZ).Direction);
			}

			public Point3D StartPoint => start.Point;

			public Point3D? BasePoint
			{
				get
				{
					// Curves that expose frame geometry report the frame origin as the base point;
					// all others report the start point.
					var frame = geometry.curve.GetGeometry<IHasFrameGeometry>();
					if (frame != null)
						return frame.Origin;
					return start.Point;
				}
			}

			public Point3D TargePoint => targetPoint;

			/// <returns>Returns NULL if there is no adequate plane to use</returns>
			public IPlane GetPlane(Direction preferredDirZ)
			{
				IPlane result;
				// Tried in order: the curve's own plane if planar, a plane through the target
				// containing the line direction, a plane at the point curve's origin, then a plane
				// through the curve's start and end points.
				if (TrimmedCurve.IsPlanarTrimmedCurve(geometry.curve, out result))
					return result;

				var line = CurveSimplifyHelper.SimplifyCurveToLine(geometry.curve);

				if (line != null)
					return UIDimensionHelper.GetPlaneFromPointDirAndDirZ(targetPoint, line.Direction, preferredDirZ);

				var point = geometry.curve.GetGeometry<IPointCurve>();
				if (point != null)
				{
					return new Plane(point.Origin, preferredDirZ);
				}

				return UIDimensionHelper.GetPlaneFromTwoPointsAndDirZ(geometry.curve.StartPoint, geometry.curve.EndPoint, preferredDirZ);
			}

			public ITrimmedCurve GetBaseCurve(
				double modelSpaceOffset,
				IPlane dimensionPlane,
				ILine startAnchorLine,
				ILine endAnchorLine)
			{
				// A change of plane or either anchor line invalidates every cached offset curve.
				if (!Plane.Coincident(dimensionPlane, lastPlane) || !Line.Coincident(startAnchorLine, lastStartAnchorLine, null) || !Line.Coincident(endAnchorLine, lastEndAnchorLine, null))
				{
					lastOffset.Clear();
					lastPlane = dimensionPlane;
					lastStartAnchorLine = startAnchorLine;
					lastEndAnchorLine = endAnchorLine;
				}

				// A cached curve is reused when its offset equals the requested one within length
				// tolerance.
				foreach (var p in lastOffset)
				{
					if (p.First.EqualLengths(modelSpaceOffset))
						return p.Second;
				}

				var innerParam0 = geometry.basePointParam;
				// This projects onto the untrimmed curve and clamps the parameter around the base
				// parameter; the swap then keeps the interval ascending for TrimmedCurve.Create.
				var innerParam1 = geometry.curve.Curve.ProjectPoint(targetPoint).Param;
				innerParam1 = geometry.curve.Parameterization.ClampAround(innerParam1, innerParam0);

				if (innerParam1 < innerParam0)
					Variables.Swap(ref innerParam0, ref innerParam1);

				var innerCurve0 = TrimmedCurve.Create(geometry.curve.Curve, new Interval(innerParam0, innerParam1));

				var resultCurve = UIDimensionHelper.GetOffsetCurveOther(
					innerCurve0,
					modelSpaceOffset,
					targetPoint,
					dimensionPlane,
					startAnchorLine,
					endAnchorLine);
				// The result is cached under this offset for later calls with the same plane and
				// anchor lines.
				lastOffset.Add(new Pair<double, ITrimmedCurve>(modelSpaceOffset, resultCurve));

				return resultCurve;
			}

			#endregion
		}
	}
}
