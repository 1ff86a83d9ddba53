/*
 * Re-solves a planar chain of line and circle pieces after some of its control points move, and
 * returns the updated trimmed curves. TryCreate maps each piece into the profile plane's UV space
 * and links neighbouring pieces through shared end-point objects, which are either fixed points or
 * curve–curve intersections. It then builds primary constraints and rank-sorted optional
 * constraints into one ConstraintSet. Solve pushes the new point positions into the updatable
 * constraints and runs the set. It then recomputes every end point from the solved curves and
 * rebuilds each piece, choosing the arc side that matches the original directions. The instance
 * keeps the curve links and the constraint set between Solve calls, so each call works on the
 * state the previous call left.
 */
using OblaLio.Geometry;
using OblaLio.ConstraintSolver;
using OblaLio.Collections;
using System.Collections.Generic;
using System;


namespace OblaLio
{
	/// <summary>
	/// Holds the linked curve records and the constraint set built by TryCreate; the constructor is
	/// private, so instances come only from TryCreate.
	/// </summary>
	public class TrimmedCurveConstraintSolver
	{
		/// <summary>
		/// Primary and optional constraints over the UV parameters of every curve, end point and
		/// control point; Solve runs it in place.
		/// </summary>
		private ConstraintSet constraintSets;
		private IList<CurveInfo> curveInfos;
		private IPlane profilePlane;
		/// <summary>
		/// UV projections of the control points, kept index-aligned with the 3D list with nulls
		/// included, so constraint point indices stay valid.
		/// </summary>
		private IList<ParamUV?> points;
		private double scale;
		private bool periodic;

		// returns null when there is stuff unable to handle (anything other than lines and circles)
		public static TrimmedCurveConstraintSolver TryCreate(IPlane profilePlane, IList<ITrimmedCurve> chain, IList<Point3D?> points, double scale)
		{
			var curveInfos = new List<CurveInfo>();
			// Every piece must convert to a solver line or circle; a single unsupported piece
			// makes the whole chain unusable.
			for (int i = 0; i < chain.Count; i++)
			{
				var curveWithInterval = CurveWithInterval.TryCreate(chain[i], profilePlane);
				if (curveWithInterval == null)
					return null;
				curveInfos.Add(new CurveInfo(curveWithInterval, chain[i]));
			}

			// The chain is closed when the first start equals the last end; chain[0] is read here,
			// so the chain needs at least one curve.
			var periodic = chain[0].StartPoint == chain[chain.Count - 1].EndPoint; // periodic

			// Links the end points so that neighbouring curves share one EndPoint object at each
			// junction, and a single solved position then serves both curves.
			for (int i = 0; i < curveInfos.Count; i++)
			{
				// nextIndex holds the last curve's index.
				var nextIndex = curveInfos.Count - 1;
				if (i == 0)
				{
					// For a closed chain, the first start is the junction with the last curve. It
					// stays fixed when the two pieces have coincident forms, because coincident
					// curves have no isolated intersection; otherwise it becomes their
					// intersection.
					if (!periodic || GeometryComparisonHelper.CoincidentForms(chain[nextIndex], chain[i]))
						curveInfos[i].prevEndPoint = new FixedEndPoint(curveInfos[i].curveWithInterval.startParam);
					else
						curveInfos[i].prevEndPoint = new IntersectionPoint(curveInfos[nextIndex].curveWithInterval.curve, curveInfos[i].curveWithInterval.curve, curveInfos[i].curveWithInterval.startParam);
				}
				else
					curveInfos[i].prevEndPoint = curveInfos[i - 1].nextEndPoint;

				// In a closed chain the last curve's end reuses the first curve's start object, so
				// the closing junction exists only once.
				if (i == nextIndex)
				{
					if (periodic)
						curveInfos[i].nextEndPoint = curveInfos[0].prevEndPoint;
					else
						curveInfos[i].nextEndPoint = new FixedEndPoint(curveInfos[i].curveWithInterval.endParam);
				}
				else
				{
					// Inner junctions follow the same rule: fixed for coincident neighbours, an
					// intersection otherwise.
					if (GeometryComparisonHelper.CoincidentForms(chain[i], chain[i + 1]))
						curveInfos[i].nextEndPoint = new FixedEndPoint(curveInfos[i].curveWithInterval.endParam);
					else
						curveInfos[i].nextEndPoint = new IntersectionPoint(curveInfos[i].curveWithInterval.curve, curveInfos[i + 1].curveWithInterval.curve, curveInfos[i].curveWithInterval.endParam);
				}
			}

			// Null when no control point lies on any piece or on a circle centre.
			var constraints = CreateConstraints(curveInfos, points, profilePlane,
				out IList<Constraint> secondaryConstraints);

			if (constraints == null)
				return null;
			var constraintSets = CreateConstraintSets(constraints, secondaryConstraints);
			if (constraintSets == null)
				return null;

			return new TrimmedCurveConstraintSolver(curveInfos, profilePlane, constraintSets, points, scale, periodic);
		}

		/// <summary>
		/// Wraps the primary constraints in a set and appends the optional ones in the given order,
		/// which CreateConstraints has already sorted by rank.
		/// </summary>
		public static ConstraintSet CreateConstraintSets(ICollection<Constraint> constraints, IList<Constraint> secondaryConstraints)
		{
			var resultConstraintSet = new ConstraintSet(constraints);
			if (resultConstraintSet == null)
				return null;
			return resultConstraintSet.AddOptionalConstraints(secondaryConstraints);
		}

		/// <summary>
		/// Per-piece record: the solver curve, the original trimmed piece used to test control
		/// points, and the two end points shared with the neighbours.
		/// </summary>
		private class CurveInfo
		{
			public CurveWithInterval curveWithInterval;
			public ITrimmedCurve trimmedCurve;
			public EndPoint prevEndPoint;
			public EndPoint nextEndPoint;
			public CurveInfo(CurveWithInterval curveWithInterval, ITrimmedCurve trimmedCurve)
			{
				this.curveWithInterval = curveWithInterval;
				this.trimmedCurve = trimmedCurve;
				prevEndPoint = null;
				nextEndPoint = null;
			}
		}

		/// <summary>
		/// A constant constraint on one coordinate of a control point whose target value is
		/// replaced before each solve; paramIndex 0 selects U and 1 selects V, matching how
		/// CreateConstraints builds them.
		/// </summary>
		private class UpdateablePointConstraint : ConstantConstraint
		{
			public int pointIndex;
			public int paramIndex;
			public UpdateablePointConstraint(int pointIndex, int paramIndex, Parameter uvParam) : base(uvParam)
			{
				this.pointIndex = pointIndex;
				this.paramIndex = paramIndex;
			}

			public void Update(IList<ParamUV?> newPoints)
			{
				// Reading Value throws for a null point, so Solve checks for null before calling
				// this.
				value = newPoints[pointIndex].Value[paramIndex];
			}
		}

		/// <summary>
		/// A solver curve in UV coordinates with its current start and end parameters, and
		/// orientation signs that record which way the piece runs at each end.
		/// </summary>
		private class CurveWithInterval
		{
			public CurveConstraintSolver.Curve curve;
			public ParamUV startParam;
			public ParamUV endParam;
			public int startDirection; // indicates the direction of the (curve) on the start (point)
			public int endDirection; // indicates the direction of the (curve) on the end (point)

			public static CurveWithInterval TryCreate(ITrimmedCurve trimmedCurve, IPlane plane)
			{
				var curve = ConvertToCurve(trimmedCurve, plane);
				if (curve == null)
					return null;
				var startTrimmedCurvePoint = trimmedCurve.EvalProportion(0);
				var endTrimmedCurvePoint = trimmedCurve.EvalProportion(1);
				var startTanget = startTrimmedCurvePoint.Tangent;
				var endTangent = endTrimmedCurvePoint.Tangent;
				var startParam = plane.ProjectPoint(startTrimmedCurvePoint.Point).Param;
				var endParam = plane.ProjectPoint(endTrimmedCurvePoint.Point).Param;
				// Steps one unit along the tangent beyond the start and one unit back from the
				// end, projected into UV; Orientation turns each step into a side sign.
				var startPointAfter = plane.ProjectPoint(startTrimmedCurvePoint.Point + 1 * startTanget).Param;
				var endPointBefore = plane.ProjectPoint(endTrimmedCurvePoint.Point - 1 * endTangent).Param;
				var startDirection = CurveWithInterval.Orientation(curve, startParam, startPointAfter);
				var endDirection = CurveWithInterval.Orientation(curve, endParam, endPointBefore);
				return new CurveWithInterval(curve, startParam, endParam, startDirection, endDirection);
			}

			public CurveWithInterval(CurveConstraintSolver.Curve curve, ParamUV startParam, ParamUV endParam, int startDirection, int endDirection)
			{
				this.curve = curve;
				this.startParam = startParam;
				this.endParam = endParam;
				this.startDirection = startDirection;
				this.endDirection = endDirection;
			}

			/// <summary>
			/// Rebuilds a full 3D curve from a solver curve: a whole circle, or a long line through
			/// the foot of the perpendicular dropped from the plane origin's UV point.
			/// </summary>
			public static ITrimmedCurve ConvertToTrimmedCurve(CurveConstraintSolver.Curve curve, IPlane plane)
			{
				var circle = curve as CurveConstraintSolver.Circle;
				if (circle != null)
					return new TrimmedCurve(new Circle(plane.Evaluate(new ParamUV(circle.center.u.Value, circle.center.v.Value)).Point, plane.Direction, Math.Abs(circle.radius.d.Value)), new Interval(0, 2 * Math.PI));
				var line = curve as CurveConstraintSolver.Line;
				if (line != null)
				{
					var originParam = plane.ProjectPoint(plane.Origin).Param;
					// The line satisfies A*u + B*v + C = 0, so stepping t along the normal (A, B)
					// from the origin point reaches it. Example: A=0, B=1, C=-2 with origin (0,0)
					// gives t=2 and a foot point at (0,2).
					var t = (-originParam.U * line.A - originParam.V * line.B - line.C) / (line.A * line.A + line.B * line.B);
					var point = plane.Evaluate(new ParamUV(originParam.U + t * line.A, originParam.V + t * line.B)).Point;
					var deltaX = 1.0;
					var deltaY = 1.0;
					// The step (-B/A, 1) or (1, -A/B) is perpendicular to (A, B), and dividing by
					// the larger-magnitude coefficient avoids a near-zero divisor. For the line
					// above, deltaX stays 1 and deltaY becomes 0, so the direction runs along U.
					if (Math.Abs(line.A) > Math.Abs(line.B) + OblaLio.Geometry.Accuracy.DoubleAccuracy)
						deltaX = -line.B / line.A;
					else
						deltaY = -line.A / line.B;
					var pointNext = plane.Evaluate(new ParamUV(originParam.U + t * line.A + deltaX, originParam.V + t * line.B + deltaY)).Point;
					return new TrimmedCurve(new Line(point, (pointNext - point).Direction), new Interval(-1 / OblaLio.Geometry.Accuracy.LengthAccuracy, 1 / OblaLio.Geometry.Accuracy.LengthAccuracy)); // interval is arbitrary
				}

				return null;
			}

			/// <summary>
			/// Turns the solved curve and its end parameters into the final piece: a segment for a
			/// line, or for a circle the arc whose end orientation signs match those recorded at
			/// creation.
			/// </summary>
			public ITrimmedCurve ConvertToTrimmedCurve(IPlane plane)
			{
				var trimmedCurve = CurveWithInterval.ConvertToTrimmedCurve(curve, plane);
				var startPoint = plane.Evaluate(startParam).Point;
				var endPoint = plane.Evaluate(endParam).Point;
				if (curve is CurveConstraintSolver.Line)
					return new LineSegment(startPoint, endPoint);
				else if (curve is CurveConstraintSolver.Circle)
				{
					var startOnCurve = trimmedCurve.ProjectPointToCurve(startPoint).Param;
					var endOnCurve = trimmedCurve.ProjectPointToCurve(endPoint).Param;
					endOnCurve = AngleHelper.ClampMin(endOnCurve, startOnCurve, 2 * Math.PI, OblaLio.Geometry.Accuracy.DoubleAccuracy);
					// Equal start and end angles are taken as a closed loop, so a full turn is
					// added.
					if (OblaLio.Geometry.Accuracy.EqualDoubles(startOnCurve, endOnCurve))
						endOnCurve += 2 * Math.PI;
					// The arc is also built on the reversed circle, because the same two end
					// points bound two complementary arcs.
					var trimmedCurve1Rev = TrimmedCurve.ReverseTrimmedCurve(trimmedCurve);
					var startParam1Rev = trimmedCurve1Rev.ProjectPointToCurve(startPoint).Param;
					var endParam1Rev = trimmedCurve1Rev.ProjectPointToCurve(endPoint).Param;
					endParam1Rev = AngleHelper.ClampMin(endParam1Rev, startParam1Rev, 2 * Math.PI, OblaLio.Geometry.Accuracy.DoubleAccuracy);
					if (OblaLio.Geometry.Accuracy.EqualDoubles(startParam1Rev, endParam1Rev))
						endParam1Rev += 2 * Math.PI;
					var newTrimmedCurve = TrimmedCurve.Create(trimmedCurve.Curve, new Interval(startOnCurve, endOnCurve));
					var newTrimmedCurveRev = TrimmedCurve.Create(trimmedCurve1Rev.Curve, new Interval(startParam1Rev, endParam1Rev));
					var newCurveWithInt = CurveWithInterval.TryCreate(newTrimmedCurve, plane);
					var newCurveWithIntRev = CurveWithInterval.TryCreate(newTrimmedCurveRev, plane);
					// Each candidate is re-evaluated and accepted only if both of its orientation
					// signs equal the stored ones; null is returned if neither matches.
					if (newCurveWithInt != null && newCurveWithInt.startDirection == this.startDirection && newCurveWithInt.endDirection == this.endDirection)
						return newTrimmedCurve;
					if (newCurveWithIntRev != null && newCurveWithIntRev.startDirection == this.startDirection && newCurveWithIntRev.endDirection == this.endDirection)
						return newTrimmedCurveRev;
				}
				return null;
			}

			/// <summary>
			/// A null argument keeps the current parameter.
			/// </summary>
			public void UpdateEndParams(ParamUV? startParam, ParamUV? endParam)
			{
				if (startParam.HasValue)
					this.startParam = startParam.Value;
				if (endParam.HasValue)
					this.endParam = endParam.Value;
			}

			/// <summary>
			/// Del gives the curve's gradient at the point, and the sign of its 2D cross product
			/// with the step gives the side. Example: gradient (0,1) and step (1,0) give 0*0 - 1*1
			/// = -1.
			/// </summary>
			private static int Orientation(CurveConstraintSolver.Curve curve, ParamUV intersectionPoint, ParamUV tangentPoint)
			{
				double Ain, Bin;
				curve.Del(intersectionPoint.U, intersectionPoint.V, out Ain, out Bin);
				var normalVectorAfter = (tangentPoint.U - intersectionPoint.U, tangentPoint.V - intersectionPoint.V);
				return Math.Sign(Ain * normalVectorAfter.Item2 - Bin * normalVectorAfter.Item1);
			}
		}

		private TrimmedCurveConstraintSolver(IList<CurveInfo> curveInfos, IPlane profilePlane, ConstraintSet constraintSets, IList<Point3D?> points, double scale, bool periodic)
		{
			this.profilePlane = profilePlane;
			this.curveInfos = curveInfos;
			this.constraintSets = constraintSets;
			this.points = GetParamUVs(points, profilePlane);
			this.scale = scale;
			this.periodic = periodic;
		}

		/// <summary>
		/// The location of a junction, read from the solved parameters; null when it cannot be
		/// determined.
		/// </summary>
		private abstract class EndPoint
		{
			public abstract ParamUV? GetEndPoint(IPlane plane);
		}

		private class FixedEndPoint : EndPoint
		{
			/// <summary>
			/// Its u and v are solver parameters, so constraints can move this point, and ParamUV
			/// reads back the solved values.
			/// </summary>
			public CurveConstraintSolver.UVPoint uvPoint;
			public FixedEndPoint(ParamUV paramUV)
			{
				uvPoint = new CurveConstraintSolver.UVPoint(paramUV.U, paramUV.V);
			}

			public ParamUV ParamUV => new ParamUV(uvPoint.u.Value, uvPoint.v.Value);
			public override ParamUV? GetEndPoint(IPlane plane) => ParamUV;
		}

		/// <summary>
		/// A junction defined as the intersection of two curves; the sign stored at creation picks
		/// which intersection to use after solving.
		/// </summary>
		private class IntersectionPoint : EndPoint
		{
			public CurveConstraintSolver.Curve curve1;
			public CurveConstraintSolver.Curve curve2;
			public int intersectionSign;
			public IntersectionPoint(CurveConstraintSolver.Curve curve1, CurveConstraintSolver.Curve curve2, ParamUV intersectionPoint)
			{
				this.curve1 = curve1;
				this.curve2 = curve2;
				intersectionSign = Sign(curve1, curve2, intersectionPoint);
			}

			private static int Sign(CurveConstraintSolver.Curve curve1, CurveConstraintSolver.Curve curve2, ParamUV intersectionPoint)
			{
				double Ain, Bin;
				curve1.Del(intersectionPoint.U, intersectionPoint.V, out Ain, out Bin);
				double Aout, Bout;
				curve2.Del(intersectionPoint.U, intersectionPoint.V, out Aout, out Bout);
				// This is the cross product of the two normalized gradients, the sine of the angle
				// between them. Magnitudes below 0.17 count as tangent and give 0, which makes
				// CreateConstraints add a tangent constraint.
				var sign = (Ain * Bout - Bin * Aout) / Math.Sqrt(Ain * Ain + Bin * Bin) / Math.Sqrt(Aout * Aout + Bout * Bout);
				if (Math.Abs(sign) < 0.17)
					return 0;
				else
					return Math.Sign(sign);
			}

			public override ParamUV? GetEndPoint(IPlane plane)
			{
				return this.GetIntersectionPoint(plane);
			}

			public ParamUV? GetIntersectionPoint(IPlane plane)
			{
				// Both curves are rebuilt as full curves, so intersections outside the original
				// pieces also count.
				var trimmedCurve1 = CurveWithInterval.ConvertToTrimmedCurve(curve1, plane);
				var trimmedCurve2 = CurveWithInterval.ConvertToTrimmedCurve(curve2, plane);
				var intersectionPoints = TrimHelper.IntersectCurves(trimmedCurve1, trimmedCurve2);
				// A single intersection is taken without checking its sign; with none, the loop
				// finds nothing and null is returned.
				if (intersectionPoints.Count == 1)
				{
					var paramUV = plane.ProjectPoint(CollectionHelper.GetFirstMember(intersectionPoints).First.Point).Param;
					return paramUV;
				}
				// if there are more than one intersection point, find one with the same sign as during creation
				foreach (var intersectionPoint in intersectionPoints)
				{
					var paramUV = plane.ProjectPoint(intersectionPoint.Point).Param;
					if (Sign(curve1, curve2, paramUV) == intersectionSign)
						return paramUV;
				}
				return null;
			}
		}

		/// <summary>
		/// Returns null when a needed control point is missing, the solve fails or any piece cannot
		/// be rebuilt, and points and scale then keep their old values. End parameters of pieces
		/// already processed stay updated in place.
		/// </summary>
		public IList<ITrimmedCurve> Solve(IList<Point3D?> newPoints3D, double newScale)
		{
			var newPoints = GetParamUVs(newPoints3D, profilePlane);
			var constraintParameters = new Set<Parameter>(constraintSets.Parameters);
			foreach (var constraint in constraintSets.Constraints)
			{
				// Only point-driven constraints take new values; fixed end points keep their
				// constants.
				if (constraint is UpdateablePointConstraint updateablePointConstraint)
				{
					var newPoint = newPoints[updateablePointConstraint.pointIndex];
					if (newPoint == null)
						return null;
					updateablePointConstraint.Update(newPoints);
				}
			}
			if (!constraintSets.SolveAndSetParameterValues())
				return null;
			var trimmedCurve = new List<ITrimmedCurve>();
			// End points are read after solving, so intersections come from the solved curves; a
			// shared end point is evaluated once for each curve that uses it.
			foreach (var curveInfo in curveInfos)
			{
				ParamUV? prevEndPoint = null;
				ParamUV? nextEndPoint = null;
				if (curveInfo.prevEndPoint != null)
					prevEndPoint = curveInfo.prevEndPoint.GetEndPoint(profilePlane);
				if (curveInfo.nextEndPoint != null)
					nextEndPoint = curveInfo.nextEndPoint.GetEndPoint(profilePlane);
				curveInfo.curveWithInterval.UpdateEndParams(prevEndPoint, nextEndPoint);
				var trimmed = curveInfo.curveWithInterval.ConvertToTrimmedCurve(profilePlane);
				if (trimmed == null)
					return null;
				trimmedCurve.Add(trimmed);
			}
			this.points = newPoints;
			this.scale = newScale;
			return trimmedCurve;
		}

		private static CurveConstraintSolver.UVPoint GetUVPoint(Point3D point3D, IPlane plane)
		{
			var paramUV = GetParamUV(point3D, plane);
			return new CurveConstraintSolver.UVPoint(paramUV.U, paramUV.V);
		}

		private static ParamUV GetParamUV(Point3D point3D, IPlane plane)
		{
			var paramUV = plane.ProjectPoint(point3D).Param;
			return paramUV;
		}

		/// <summary>
		/// Nulls are kept so that each index still matches the pointIndex of the constraints.
		/// </summary>
		private static IList<ParamUV?> GetParamUVs(IList<Point3D?> points, IPlane plane)
		{
			var paramUVs = new List<ParamUV?> { };
			foreach (var point in points)
			{
				if (point.HasValue)
					paramUVs.Add(GetParamUV(point.Value, plane));
				else
					paramUVs.Add(null);
			}
			return paramUVs;
		}

		/// <summary>
		/// Pairs each constraint with its rank; lower ranks come first after SortConstraints.
		/// </summary>
		public static void AddSecondaryConstraint(List<Pair<int, Constraint>> secondaryConstraints, int rank, params Constraint[] constraints)
		{
			foreach (var constraint in constraints)
				secondaryConstraints.Add(new Pair<int, Constraint>(rank, constraint));
		}

		private static bool IsPointControlled(ParamUV paramUV, IPlane profilePlane, IList<Point3D?> controlPoints)
		{
			var locationOfParam = profilePlane.Evaluate(paramUV).Point;

			foreach (var item in controlPoints)
			{
				var controlPoint = item.Value;
				if (locationOfParam == controlPoint)
					return true;
			}

			return false;
		}

		/// <summary>
		/// Builds the primary constraints and, through the out list, the rank-sorted optional ones;
		/// returns null if no control point attaches to any piece or circle centre.
		/// </summary>
		private static ICollection<Constraint> CreateConstraints(IList<CurveInfo> curveInfos, IList<Point3D?> points, IPlane profilePlane, out IList<Constraint> secondaryConstraints)
		{
			var secondaryConstraintsRank = new List<Pair<int, Constraint>>();
			var constraints = new List<Constraint>();

			// fixing the ends of the curve
			var fixedEndPoints = new Set<FixedEndPoint>();
			// Shared end objects are reached from both neighbouring curves.
			for (int i = 0; i < curveInfos.Count; i++)
			{
				var curveInfo = curveInfos[i];
				var prevFixedEndPoint = curveInfo.prevEndPoint as FixedEndPoint;
				var nextFixedEndPoint = curveInfo.nextEndPoint as FixedEndPoint;
				if (prevFixedEndPoint != null)
					fixedEndPoints.Add(prevFixedEndPoint);
				if (nextFixedEndPoint != null)
					fixedEndPoints.Add(nextFixedEndPoint);
			}

			// fixing the specific points that user moves (only used for optimization after the next step)
			var pointsU = new List<CurveConstraintSolver.UVPoint>();
			var pointEndPoints = new Set<FixedEndPoint>();
			// A control point on a fixed end point reuses that end's UV parameters, so moving the
			// point moves the junction; only the first match counts. Other points get new
			// parameters at their projection, so pointsU stays index-aligned with points.
			for (int i = 0; i < points.Count; i++)
			{
				var cn = false;
				foreach (var p in fixedEndPoints)
				{
					if (profilePlane.Evaluate(p.ParamUV).Point == points[i] && !cn)
					{
						cn = true;
						pointsU.Add(p.uvPoint);
						pointEndPoints.Add(p);
					}
				}
				if (!cn)
				{
					var paramUV = GetParamUV(points[i].Value, profilePlane);
					pointsU.Add(new CurveConstraintSolver.UVPoint(paramUV.U, paramUV.V));
				}
			}

			var optimizablePointsIndices = new Set<int>();
			var updatableFixedEndsPoints = new Set<FixedEndPoint>();

			var ifXY = false;

			// creating constraints
			for (int i = 0; i < curveInfos.Count; i++)
			{
				var curveInfo = curveInfos[i];
				var prevCurveInfo = curveInfos[i == 0 ? curveInfos.Count - 1 : i - 1];
				var nextCurveInfo = curveInfos[i == curveInfos.Count - 1 ? 0 : i + 1];

				var curveWithInterval = curveInfo.curveWithInterval;
				var curve = curveWithInterval.curve;
				var circle = curve as CurveConstraintSolver.Circle;
				var line = curve as CurveConstraintSolver.Line;

				var prevFixedEndPoint = curveInfo.prevEndPoint as FixedEndPoint;
				var nextFixedEndPoint = curveInfo.nextEndPoint as FixedEndPoint;
				var prevIntersectionPoint = curveInfo.prevEndPoint as IntersectionPoint;

				// Fixed ends not driven by a control point must stay on the curve. A sign-0
				// intersection adds a tangent constraint with the previous curve; checking only
				// the prev side suffices because each intersection junction is some curve's prev
				// end point.
				if (prevFixedEndPoint != null && !pointEndPoints.Contains(prevFixedEndPoint))
					constraints.Add(CurveConstraintSolver.TryCreatePointOnCurveConstraint(curve, prevFixedEndPoint.uvPoint));
				else if (prevIntersectionPoint != null && prevIntersectionPoint.intersectionSign == 0)
				{
					var tangentConstraint = CurveConstraintSolver.TryCreateTangentConstraint(prevCurveInfo.curveWithInterval.curve, curve);
					if (tangentConstraint != null)
						constraints.Add(tangentConstraint);
				}
				if (nextFixedEndPoint != null && !pointEndPoints.Contains(nextFixedEndPoint))
					constraints.Add(CurveConstraintSolver.TryCreatePointOnCurveConstraint(curve, nextFixedEndPoint.uvPoint));

				// Limits centre ties to one control point per circle.
				var isCenterIncl = false;
				for (int j = 0; j < points.Count; j++)
				{
					var onPoint = false;
					if (points[j].HasValue)
					{
						// A point counts as lying on the piece when projecting it onto the
						// original piece returns it unchanged.
						if (curveInfo.trimmedCurve.ProjectPoint(points[j].Value).Point == points[j])
						{
							constraints.Add(CurveConstraintSolver.TryCreatePointOnCurveConstraint(curveWithInterval.curve, pointsU[j]));
							ifXY = true;
							onPoint = true;
						}
						if (circle != null && !isCenterIncl)
						{
							var circle1 = curveInfo.trimmedCurve.GetCurve<ICircle>();
							if (circle1 != null)
							{
								if (circle1.Origin == points[j])
								{
									constraints.Add(new EqualParametersConstraint(pointsU[j].u, circle.center.u));
									constraints.Add(new EqualParametersConstraint(pointsU[j].v, circle.center.v));
									isCenterIncl = true;
									ifXY = true;
									onPoint = true;
								}
							}
						}
						if (onPoint && !optimizablePointsIndices.Contains(j))
							optimizablePointsIndices.Add(j);
					}
				}

				// Lines get a primary normalization constraint, plus optional constraints to keep
				// passing through the original midpoint (rank 7) and to keep their slope (rank 3).
				if (line != null)
				{
					constraints.Add(new CurveConstraintSolver.LineNormalizationConstraint(line));


					AddSecondaryConstraint(secondaryConstraintsRank, 7,
							CurveConstraintSolver.TryCreatePointOnCurveConstraint(line, GetUVPoint(curveInfo.trimmedCurve.MidPoint, profilePlane)));

					AddSecondaryConstraint(secondaryConstraintsRank, 3,
						new CurveConstraintSolver.LineSlopeConstraint(line));
				}
				else if (circle != null)
				{
					var radiusConstraint = new CurveConstraintSolver.LengthConstraint(circle.radius.d);

					double xDif = curveWithInterval.startParam.U - curveWithInterval.endParam.U;
					double yDif = curveWithInterval.startParam.V - curveWithInterval.endParam.V;
					// Only an open arc gets the centre-line constraints; a closed circle gets just
					// the radius constraint at rank 4.
					if (!Accuracy.EqualDoubles(xDif, 0) || !Accuracy.EqualDoubles(yDif, 0))
					{
						var P0 = circle.X0;
						var Q0 = circle.Y0;
						// line1 runs from (P0, Q0) along the chord direction (xDif, yDif), and
						// line2 along its perpendicular (-yDif, xDif). Example: start (1,0) and
						// end (0,1) give xDif=1, yDif=-1, so line2 steps by (1,1).
						var line1 = new CurveConstraintSolver.Line(P0, Q0, P0 + xDif, Q0 + yDif);
						var line2 = new CurveConstraintSolver.Line(P0, Q0, P0 - yDif, Q0 + xDif);

						Constraint circleCenterToLine1Constraint = new CurveConstraintSolver.PointOnConstantLineConstraint(line1, circle.center);
						Constraint circleCenterToLine2Constraint = new CurveConstraintSolver.PointOnConstantLineConstraint(line2, circle.center);

						// Ranks depend on how the arc length compares with circle.R times π, and
						// lower ranks come earlier. Equal: line1, line2, radius; shorter: radius,
						// line2, line1; longer: line2, line1, radius.
						if (Accuracy.EqualLengths(curveInfo.trimmedCurve.Length, (circle.R * Math.PI)))
						{
							AddSecondaryConstraint(secondaryConstraintsRank, 4,
								circleCenterToLine1Constraint);
							AddSecondaryConstraint(secondaryConstraintsRank, 5,
								circleCenterToLine2Constraint);
							AddSecondaryConstraint(secondaryConstraintsRank, 6,
								radiusConstraint);
						}
						else if (curveInfo.trimmedCurve.Length < (circle.R * Math.PI))
						{
							AddSecondaryConstraint(secondaryConstraintsRank, 6,
								circleCenterToLine1Constraint);
							AddSecondaryConstraint(secondaryConstraintsRank, 5,
								circleCenterToLine2Constraint);
							AddSecondaryConstraint(secondaryConstraintsRank, 4,
								radiusConstraint);
						}
						else
						{
							AddSecondaryConstraint(secondaryConstraintsRank, 5,
							circleCenterToLine1Constraint);
							AddSecondaryConstraint(secondaryConstraintsRank, 4,
								circleCenterToLine2Constraint);
							AddSecondaryConstraint(secondaryConstraintsRank, 6,
								radiusConstraint);
						}
					}
					else
					{
						AddSecondaryConstraint(secondaryConstraintsRank, 4, radiusConstraint);
					}
				}
			}
			// Each control point attached to a piece or circle centre gets updatable constraints
			// on U and V, which Solve refreshes.
			foreach (var i in optimizablePointsIndices)
			{
				constraints.Add(new UpdateablePointConstraint(i, 0, pointsU[i].u));
				constraints.Add(new UpdateablePointConstraint(i, 1, pointsU[i].v));
			}

			// Pins both coordinates of every fixed end point not taken over by a control point.
			foreach (var fixedEndPoint in fixedEndPoints)
			{
				if (!pointEndPoints.Contains(fixedEndPoint))
				{
					constraints.Add(new ConstantConstraint(fixedEndPoint.uvPoint.u));
					constraints.Add(new ConstantConstraint(fixedEndPoint.uvPoint.v));
				}
			}

			// The out list is assigned before the null return, as C# requires on every path.
			secondaryConstraints = SortConstraints(secondaryConstraintsRank);

			if (!ifXY)
				return null;
			return constraints;
		}

		public static IList<Constraint> SortConstraints(List<Pair<int, Constraint>> secondaryConstraintsRank)
		{
			var resultSecondaryConstraints = new List<Constraint> { };
			// List.Sort is not stable, so constraints with equal ranks can come out in any order.
			secondaryConstraintsRank.Sort((a, b) => Comparer<int>.Default.Compare(a.First, b.First));
			foreach (var member in secondaryConstraintsRank)
				resultSecondaryConstraints.Add(member.Second);
			return resultSecondaryConstraints;
		}

		/// <summary>
		/// Circles are tried before lines; anything else yields null, which makes TryCreate fail. A
		/// line is passed as two UV points: its origin and one unit along its direction.
		/// </summary>
		private static CurveConstraintSolver.Curve ConvertToCurve(ITrimmedCurve trimmedCurve, IPlane plane)
		{
			var circle = trimmedCurve.GetCurve<ICircle>();
			if (circle != null)
			{
				var param = plane.ProjectPoint(circle.Origin).Param;
				return new CurveConstraintSolver.Circle(param.U, param.V, circle.Radius);
			}
			var line = trimmedCurve.GetCurve<ILine>();
			if (line != null)
			{
				var param = plane.ProjectPoint(line.Origin).Param;
				var directionParam = plane.ProjectPoint(line.Origin + 1 * line.Direction).Param;
				return new CurveConstraintSolver.Line(param.U, param.V, directionParam.U, directionParam.V);
			}
			return null;
		}
	}
}
