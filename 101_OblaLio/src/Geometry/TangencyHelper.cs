/*
 * Finds curve parameters where a tangent condition holds: where a curve's tangent is parallel to a
 * fixed direction, where the line from a point touches a curve, where a point's perpendicular foot
 * lies, and where one line is tangent to two curves. Each nested helper supplies residuals and a
 * Jacobian for one condition, and the static methods seed Newton.Solve from a start parameter,
 * read back the solved parameters and sometimes retry from a mirrored start. TangentTicket carries
 * the curve, the start Param, the solved ResultParam and an optional side constraint, and it is
 * passed by ref so solvers write results into the caller's copy. Two circles in a common plane are
 * solved in closed form before any Newton run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;

namespace OblaLio.Geometry
{
	public partial class TangencyHelper
	{
		/// <summary>
		/// Value type: a ticket copied out of a variable does not see ResultParam written later to
		/// the original, which is why solvers take it by ref.
		/// </summary>
		public struct TangentTicket
		{
			public ITrimmedCurve curve;

			public double Param;

			public double ResultParam;

			/// <summary>
			/// Holds -1, 0 or 1 from GetTangentDirection; 0 means no side is enforced.
			/// </summary>
			private int tangentDir;

			/// <summary>
			/// Reference point for the side test; while it is null, CheckTangentDirection accepts
			/// any parameter.
			/// </summary>
			public Point3D? checkPoint;

			/// <summary>
			/// Re-evaluates the curve on every read, so it needs curve to be set; a
			/// default-constructed ticket has no curve.
			/// </summary>
			public Point3D ResultPoint => curve.Evaluate(ResultParam).Point;

			public int TangentDirection
			{
				get
				{
					return tangentDir;
				}
				set
				{
					tangentDir = value;
				}
			}

			/// <summary>
			/// Starts with no side constraint and ResultParam at zero; solvers overwrite
			/// ResultParam before it is meaningful.
			/// </summary>
			public TangentTicket(ITrimmedCurveEvaluation p)
			{
				tangentDir = 0;
				ResultParam = 0.0;
				checkPoint = null;
				curve = p.TrimmedCurveOwner;
				Param = p.Param;
			}

			public TangentTicket(ITrimmedCurveEvaluation p, Point3D point)
				: this(p)
			{
				SetTangentDirection(point);
			}

			/// <summary>
			/// Records the sign of the dot product between the tangent at Param and the unit vector
			/// from point to the curve position, which is whether that curve point lies ahead of or
			/// behind point along the tangent.
			/// </summary>
			public void SetTangentDirection(Point3D point)
			{
				checkPoint = point;
				tangentDir = TangencyHelper.GetTangentDirection(curve.Evaluate(Param), point);
			}

			/// <summary>
			/// With a recorded side, newParam passes only if its sign matches exactly, so a sign
			/// that comes back as 0 at newParam fails.
			/// </summary>
			public bool CheckTangentDirection(double newParam)
			{
				if (tangentDir == 0 || !checkPoint.HasValue)
				{
					return true;
				}
				return tangentDir == TangencyHelper.GetTangentDirection(curve.Evaluate(newParam), checkPoint.Value);
			}
		}

		/// <summary>
		/// Residual is |t × C'(x)|² scaled by 1e8, which is zero where the curve's derivative is
		/// parallel or antiparallel to the fixed tangent, or where the derivative vanishes.
		/// </summary>
		public class OneCurveHelper : DefaultNewtonHelper
		{
			private readonly Direction tangent;

			private readonly ITrimmedCurve curve;

			public OneCurveHelper(Direction tangent, ITrimmedCurve curve)
			{
				this.tangent = tangent;
				this.curve = curve;
			}

			public override void Calculate(double[] x, double[] fvec, double[,] fjac)
			{
				ICurveEvaluation curveEvaluation = curve.Evaluate(x[0]);
				Vector vector = Vector.Cross(tangent, curveEvaluation.Derivative);
				fvec[0] = vector.MagnitudeSquared * 100000000.0;
				// This is d/dx of |t × C'|², namely 2(t × C')·(t × C''); scaling residual and
				// Jacobian by the same factor leaves a one-variable Newton step f/f' unchanged.
				fjac[0, 0] = 2.0 * Vector.Dot(vector, Vector.Cross(tangent, curveEvaluation.Derivative2)) * 100000000.0;
			}

			/// <summary>
			/// Reports the trimmed interval and the point count of a coarse polyline over the
			/// trimmed curve.
			/// </summary>
			public override int GuessDomain(int variable, out double start, out double end)
			{
				start = curve.Interval.Start;
				end = curve.Interval.End;
				return curve.GetPolyline(new PolylineAccuracy(0)).Length;
			}
		}

		/// <summary>
		/// Residual (C(x) − P)·C'(x) is zero where the chord from the point meets the curve at a
		/// right angle, and its derivative is C'·C' + (C − P)·C''. Evaluation uses the untrimmed
		/// curve, so iterates may leave the interval, which only bounds GuessDomain.
		/// </summary>
		public class PointAndCurvePerpendicularHelper : DefaultNewtonHelper
		{
			private readonly Point3D point;

			private readonly ICurve curve;

			private Interval interval;

			private double speed;

			public PointAndCurvePerpendicularHelper(Point3D point, ITrimmedCurve curve)
			{
				this.point = point;
				this.curve = curve.Curve;
				interval = curve.Interval;
			}

			public override void Calculate(double[] x, double[] fvec, double[,] fjac)
			{
				ICurveEvaluation curveEvaluation = curve.Evaluate(x[0]);
				speed = curveEvaluation.Derivative.Magnitude;
				Vector vector = curveEvaluation.Point - point;
				fvec[0] = Vector.Dot(vector, curveEvaluation.Derivative);
				fjac[0, 0] = Vector.Dot(curveEvaluation.Derivative, curveEvaluation.Derivative) + Vector.Dot(vector, curveEvaluation.Derivative2);
			}

			public override int GuessDomain(int variable, out double start, out double end)
			{
				start = interval.Start;
				end = interval.End;
				return curve.GetPolyline(interval, new PolylineAccuracy(0)).Length;
			}
		}

		public partial class PointAndCurveTangentHelper : DefaultNewtonHelper
		{
			private readonly Point3D point;

			private readonly ICurve curve;

			private Interval interval;

			private double scale;

			private bool foundScale;

			public PointAndCurveTangentHelper(Point3D point, ITrimmedCurve curve)
			{
				this.point = point;
				this.curve = curve.Curve;
				interval = curve.Interval;
				scale = 1.0;
			}

			public override void Calculate(double[] x, double[] fvec, double[,] fjac)
			{
				ICurveEvaluation curveEvaluation = curve.Evaluate(x[0]);
				Vector offset = curveEvaluation.Point - point;
				Vector cross = Vector.Cross(offset, curveEvaluation.Derivative);
				fvec[0] = cross.MagnitudeSquared * scale;
				// Runs only on the first evaluation: scale drops by factors of ten until the
				// residual is at most 1000, for example 250000 needs scale 0.001 to reach 250. The
				// scale then stays fixed for every later call on this instance, including a retry
				// solve that reuses it.
				if (!foundScale)
				{
					foundScale = true;
					while (fvec[0] > 1000.0)
					{
						scale /= 10.0;
						fvec[0] = cross.MagnitudeSquared * scale;
					}
				}
				// Jacobian is 2(offset × C')·(offset × C''), which is the derivative of the scaled
				// residual.
				fjac[0, 0] = 2.0 * Vector.Dot(cross, Vector.Cross(offset, curveEvaluation.Derivative2)) * scale;
			}

			public override int GuessDomain(int variable, out double start, out double end)
			{
				start = interval.Start;
				end = interval.End;
				return curve.GetPolyline(interval, new PolylineAccuracy(0)).Length;
			}
		}

		/// <summary>
		/// Two unknowns, one parameter on each curve: fvec[0] = |C1' × C2'|² vanishes when the
		/// tangents are parallel, and fvec[1] = |(C1 − C2) × C1'|² vanishes when the chord between
		/// the points lies along curve1's tangent, which together give one common tangent line.
		/// Both residuals are scaled by 1e10.
		/// </summary>
		public class TwoCurveHelper : DefaultNewtonHelper
		{
			private readonly ITrimmedCurve curve1;

			private readonly ITrimmedCurve curve2;

			public TwoCurveHelper(ITrimmedCurve curve1, ITrimmedCurve curve2)
			{
				this.curve1 = curve1;
				this.curve2 = curve2;
			}

			/// <summary>
			/// Re-evaluates at x with scratch arrays and the looser angle limit; the returned
			/// status comes from this own check, not from Newton.
			/// </summary>
			public NewtonResult ConveredAcceptably(double[] x)
			{
				double[] vec = new double[2];
				double[,] jac = new double[2, 2];
				return Calculate(x, vec, jac, tight: false);
			}

			public override void Calculate(double[] x, double[] fvec, double[,] fjac)
			{
				Calculate(x, fvec, fjac, tight: true);
			}

			/// <summary>
			/// The status is divergence whenever either derivative or the chord has no positive
			/// length. Otherwise deviation = fvec[0] / (speed1 · speed2) is compared with
			/// Accuracy.AngleAccuracy, a tenth of it when tight; for example speeds 2 and 3 with
			/// fvec[0] = 6e-4 give deviation 1e-4. Only the parallel residual enters this check.
			/// </summary>
			private NewtonResult Calculate(double[] x, double[] fvec, double[,] fjac, bool tight)
			{
				ICurveEvaluation evaluation1 = this.curve1.Evaluate(x[0]);
				ICurveEvaluation evaluation2 = this.curve2.Evaluate(x[1]);
				double speed1 = evaluation1.Derivative.Magnitude;
				double speed2 = evaluation2.Derivative.Magnitude;
				Vector derivativeCross = Vector.Cross(evaluation1.Derivative, evaluation2.Derivative);
				fvec[0] = derivativeCross.MagnitudeSquared * 10000000000.0;
				fjac[0, 0] = 2.0 * Vector.Dot(derivativeCross, Vector.Cross(evaluation1.Derivative2, evaluation2.Derivative)) * 10000000000.0;
				fjac[0, 1] = 2.0 * Vector.Dot(derivativeCross, Vector.Cross(evaluation1.Derivative, evaluation2.Derivative2)) * 10000000000.0;
				Vector chord = evaluation1.Point - evaluation2.Point;
				Vector chordCross = Vector.Cross(chord, evaluation1.Derivative);
				fvec[1] = chordCross.MagnitudeSquared * 10000000000.0;
				fjac[1, 0] = 2.0 * Vector.Dot(chordCross, Vector.Cross(chord, evaluation1.Derivative2)) * 10000000000.0;
				fjac[1, 1] = 0.0;
				if (Accuracy.LengthIsPositive(speed1) && Accuracy.LengthIsPositive(speed2) && Accuracy.LengthIsPositive(chord.Magnitude))
				{
					double limit = Accuracy.AngleAccuracy;
					if (tight)
					{
						limit /= 10.0;
					}
					double deviation = Math.Abs(fvec[0] / speed1) / speed2;
					if (deviation > limit)
					{
						return NewtonResult.NewtonDiverged;
					}
					return NewtonResult.NewtonConverged;
				}
				return NewtonResult.NewtonDiverged;
			}

			public override int GuessDomain(int variable, out double start, out double end)
			{
				// Variable 0 maps to curve1; any other index maps to curve2.
				if (variable == 0)
				{
					start = curve1.Interval.Start;
					end = curve1.Interval.End;
					return curve1.GetPolyline(new PolylineAccuracy(0)).Length;
				}
				start = curve2.Interval.Start;
				end = curve2.Interval.End;
				return curve2.GetPolyline(new PolylineAccuracy(0)).Length;
			}
		}

		/// <summary>
		/// For a closed curve the new start is reevaluation.Param, moved by π when the side of
		/// otherOld at old and the side of other at reevaluation have opposite signs. If the new
		/// side is 0 and the curve has a frame, the sign of the triple product of tangent,
		/// direction to other and DirZ picks a quarter turn; for example an old side of 1 and a
		/// triple sign of -1 give reevaluation.Param − π/2. Without a frame, the start stays at
		/// reevaluation.Param. Open curves reuse old's parameter through Clone only when
		/// old.IsValidFor(newCurve); otherwise the method fails.
		/// </summary>
		public static bool TryGetNewInitialParam(ITrimmedCurveEvaluation old, ITrimmedCurve newCurve, ICurveEvaluation reevaluation, Point3D otherOld, Point3D other, out double param)
		{
			if (newCurve.Parameterization.Type == ParamType.Closed)
			{
				IHasFrame geometry = newCurve.GetGeometry<IHasFrameGeometry>();
				int tangentDirection = TangencyHelper.GetTangentDirection(old, otherOld);
				// With no old side to preserve, the reevaluated parameter is taken as is.
				if (tangentDirection == 0)
				{
					param = AngleHelper.ClampMin(reevaluation.Param, 0.0);
					return true;
				}
				int newDirection = TangencyHelper.GetTangentDirection(reevaluation, other);
				if (tangentDirection * newDirection < 0)
				{
					param = AngleHelper.ClampMin(reevaluation.Param + Math.PI, 0.0);
				}
				else if (newDirection == 0 && geometry != null)
				{
					newDirection = Accuracy.CompareDoubles(Vector.Tripple(reevaluation.Tangent, (other - reevaluation.Point).Direction, geometry.DirZ), 0.0);
					param = AngleHelper.ClampMin(reevaluation.Param + tangentDirection * newDirection * Math.PI / 2.0, 0.0);
				}
				else
				{
					param = AngleHelper.ClampMin(reevaluation.Param, 0.0);
				}
				return true;
			}
			if (old.IsValidFor(newCurve))
			{
				param = AngleHelper.ClampMin(old.Clone(newCurve).Param, 0.0);
				return true;
			}
			return TryGetHelper.Failed(out param);
		}

		/// <summary>
		/// Coincident points give 0. Otherwise the sign of the dot product between the unit vector
		/// from otherEnd to the curve point and the tangent is taken through
		/// Accuracy.CompareDoubles, so a dot product it treats as zero also gives 0.
		/// </summary>
		public static int GetTangentDirection(ICurveEvaluation eval, Point3D otherEnd)
		{
			if (eval.Point == otherEnd)
			{
				return 0;
			}
			return Accuracy.CompareDoubles(Vector.Dot((eval.Point - otherEnd).Direction, eval.Tangent), 0.0);
		}

		/// <summary>
		/// A single Newton run from paramPoint.Param, with no side check and no retry; any nonzero
		/// solver result fails.
		/// </summary>
		public static bool GetTangentPosition(Direction tangent, ParamPoint paramPoint, out double resultParam)
		{
			double[] parameters = new double[1] { paramPoint.Param };
			if (Newton.Solve(new OneCurveHelper(tangent, paramPoint.TrimmedCurveOwner), parameters) != 0)
			{
				return TryGetHelper.Failed(out resultParam);
			}
			resultParam = parameters[0];
			return true;
		}

		public static bool GetTangentPosition(Point3D point, ref TangentTicket ticket)
		{
			// ResultParam is reset to Param first, so a total failure leaves the ticket's result
			// at its start. Only checkPoint is set here, so the side test applies only if
			// tangentDir was already recorded.
			double[] parameters = new double[1];
			parameters[0] = (ticket.ResultParam = ticket.Param);
			ticket.checkPoint = point;
			NewtonResult retryResult = NewtonResult.NewtonDiverged;
			PointAndCurveTangentHelper tangentHelper = new PointAndCurveTangentHelper(point, ticket.curve);
			NewtonResult newtonResult = Newton.Solve(tangentHelper, parameters);
			if (newtonResult == NewtonResult.NewtonConverged)
			{
				ticket.ResultParam = parameters[0];
			}
			if (newtonResult != 0 || !ticket.CheckTangentDirection(parameters[0]))
			{
				// Retry starts from the current parameter mirrored about the point's projection
				// parameter, p' = 2·proj − p; for example proj 1.0 and a first result of 0.4
				// restart at 1.6. The retry result is not side-checked.
				parameters[0] = 2.0 * ((IHasCurve)ticket.curve).ProjectPoint(point).Param - parameters[0];
				retryResult = Newton.Solve(tangentHelper, parameters);
			}
			if (retryResult == NewtonResult.NewtonConverged)
			{
				ticket.ResultParam = parameters[0];
				return true;
			}
			// Reached when the retry did not converge; the first result is still accepted even if
			// it failed the side test.
			if (newtonResult == NewtonResult.NewtonConverged)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A line is handled by direct projection and succeeds only if the foot lies on the trimmed
		/// segment. Other curves use Newton from curveEval.Param and evaluate the untrimmed curve,
		/// and no ContainsPoint test is applied on that branch.
		/// </summary>
		public static bool GetPerpendicularPosition(Point3D point, ParamPoint curveEval, out ICurveEvaluation perpendicularPoint)
		{
			if (curveEval.Curve is ILine)
			{
				perpendicularPoint = curveEval.Curve.ProjectPoint(point);
				return curveEval.TrimmedCurveOwner.ContainsPoint(perpendicularPoint.Point);
			}
			double[] parameters = new double[1] { curveEval.Param };
			if (Newton.Solve(new PointAndCurvePerpendicularHelper(point, curveEval.TrimmedCurveOwner), parameters) == NewtonResult.NewtonConverged)
			{
				perpendicularPoint = curveEval.Curve.Evaluate(parameters[0]);
				return true;
			}
			return TryGetHelper.Failed(out perpendicularPoint);
		}

		/// <summary>
		/// Scores a candidate pair by the summed distance of each angle from its start value after
		/// AngleHelper.ClampAround brings it near that start. Ascending order puts the pair nearest
		/// the tickets' starts first, and Accuracy.CompareAngle decides near-equal scores.
		/// </summary>
		private static Comparison<Pair<double, double>> GetComparison(double initial1, double initial2)
		{
			return delegate(Pair<double, double> a, Pair<double, double> b)
			{
				double scoreA = Math.Abs(initial1 - AngleHelper.ClampAround(a.First, initial1)) + Math.Abs(initial2 - AngleHelper.ClampAround(a.Second, initial2));
				double scoreB = Math.Abs(initial1 - AngleHelper.ClampAround(b.First, initial1)) + Math.Abs(initial2 - AngleHelper.ClampAround(b.Second, initial2));
				return Accuracy.CompareAngle(scoreA, scoreB);
			};
		}

		/// <summary>
		/// Null means the curves are not both circles, so the caller falls back to Newton. False
		/// covers concentric circles, one circle within or touching the other (d ≤ |r1 − r2|),
		/// non-parallel planes and planes offset along the normal.
		/// </summary>
		private static bool? GetTangentPositionCircles(ref TangentTicket ticket1, ref TangentTicket ticket2)
		{
			ICircle circle = ticket1.curve.GetCurve<ICircle>();
			ICircle circle2 = ticket2.curve.GetCurve<ICircle>();
			if (circle == null || circle2 == null)
			{
				return null;
			}
			if (circle.Origin == circle2.Origin)
			{
				return false;
			}
			double centerDistance = (circle.Origin - circle2.Origin).Magnitude;
			if (!Accuracy.LengthIsPositive(centerDistance - Math.Abs(circle.Radius - circle2.Radius)))
			{
				return false;
			}
			double normalsDot = Vector.Dot(circle.DirZ, circle2.DirZ);
			if (!Accuracy.EqualLengths(Math.Abs(normalsDot), 1.0))
			{
				return false;
			}
			if (!Accuracy.LengthIsZero(Vector.Dot(circle.Origin - circle2.Origin, circle.DirZ)))
			{
				return false;
			}
			// When the normals are opposite, sign is -1 and flips the sense of the second circle's
			// parameter, so each candidate keeps the same tangent line on both circles.
			int sign = Math.Sign(normalsDot);
			List<Pair<double, double>> candidates = new List<Pair<double, double>>(4);
			// Outer tangent points sit at acos((r1 − r2)/d) from the direction toward the other
			// centre. For example r1 = r2 = 1 and d = 4 give π/2, so the points lie square to the
			// centre line.
			double outerAngle1 = AngleHelper.Acos((circle.Radius - circle2.Radius) / centerDistance);
			double outerAngle2 = AngleHelper.Acos((circle2.Radius - circle.Radius) / centerDistance);
			double towardSecond = circle.ProjectPoint(circle2.Origin).Param;
			double towardFirst = circle2.ProjectPoint(circle.Origin).Param;
			// Each candidate is kept only when neither ticket's recorded side rules out its sign
			// of offset; a ticket with side 0 admits all four.
			if (ticket1.TangentDirection != -1 && ticket2.TangentDirection != sign)
			{
				candidates.Add(new Pair<double, double>(towardSecond + outerAngle1, towardFirst - sign * outerAngle2));
			}
			if (ticket1.TangentDirection != 1 && ticket2.TangentDirection != -sign)
			{
				candidates.Add(new Pair<double, double>(towardSecond - outerAngle1, towardFirst + sign * outerAngle2));
			}
			// Inner tangents exist only when the circles are separated, d > r1 + r2; with r = 1, 1
			// and d = 4 the inner angle is acos(0.5) = π/3.
			if (Accuracy.LengthIsPositive(centerDistance - (circle.Radius + circle2.Radius)))
			{
				double innerAngle = AngleHelper.Acos((circle.Radius + circle2.Radius) / centerDistance);
				if (ticket1.TangentDirection != -1 && ticket2.TangentDirection != -sign)
				{
					candidates.Add(new Pair<double, double>(towardSecond + innerAngle, towardFirst + sign * innerAngle));
				}
				if (ticket1.TangentDirection != 1 && ticket2.TangentDirection != sign)
				{
					candidates.Add(new Pair<double, double>(towardSecond - innerAngle, towardFirst - sign * innerAngle));
				}
			}
			if (candidates.Count == 0)
			{
				return false;
			}
			double initial1 = ticket1.Param;
			double initial2 = ticket2.Param;
			candidates.Sort(GetComparison(initial1, initial2));
			ticket1.ResultParam = AngleHelper.ClampMin(candidates[0].First, 0.0);
			ticket2.ResultParam = AngleHelper.ClampMin(candidates[0].Second, 0.0);
			return true;
		}

		/// <summary>
		/// Circles go through the closed form first. Other curves get a two-variable Newton run
		/// from the tickets' Params, and a failed run is still accepted if ConveredAcceptably
		/// passes at the looser limit.
		/// </summary>
		public static bool GetTangentPosition(ref TangentTicket ticket1, ref TangentTicket ticket2)
		{
			bool? tangentPositionCircles = GetTangentPositionCircles(ref ticket1, ref ticket2);
			if (tangentPositionCircles.HasValue)
			{
				return tangentPositionCircles.Value;
			}
			double[] parameters = new double[2]
			{
				ticket1.ResultParam = ticket1.Param,
				ticket2.ResultParam = ticket2.Param
			};
			TwoCurveHelper twoCurveHelper = new TwoCurveHelper(ticket1.curve, ticket2.curve);
			NewtonResult newtonResult = Newton.Solve(twoCurveHelper, parameters);
			if (newtonResult != 0 && twoCurveHelper.ConveredAcceptably(parameters) == 0)
			{
				newtonResult = NewtonResult.NewtonConverged;
			}
			if (newtonResult == NewtonResult.NewtonConverged)
			{
				ticket1.ResultParam = parameters[0];
				ticket2.ResultParam = parameters[1];
			}
			// These points are taken from the first-pass parameters before any mirroring, so each
			// mirror is about the projection of the other curve's first-pass point.
			Point3D secondPoint = ticket2.curve.Evaluate(parameters[1]).Point;
			Point3D firstPoint = ticket1.curve.Evaluate(parameters[0]).Point;
			NewtonResult retryResult = NewtonResult.NewtonDiverged;
			// Only a parameter that fails its own side test is mirrored; after a plain solver
			// failure with both sides valid, the retry restarts from the unchanged parameters.
			if (newtonResult != 0 || !ticket1.CheckTangentDirection(parameters[0]) || !ticket2.CheckTangentDirection(parameters[1]))
			{
				if (!ticket1.CheckTangentDirection(parameters[0]))
				{
					parameters[0] = 2.0 * ticket1.curve.ProjectPointToCurve(secondPoint).Param - parameters[0];
				}
				if (!ticket2.CheckTangentDirection(parameters[1]))
				{
					parameters[1] = 2.0 * ticket2.curve.ProjectPointToCurve(firstPoint).Param - parameters[1];
				}
				retryResult = Newton.Solve(twoCurveHelper, parameters);
				if (retryResult != 0 && twoCurveHelper.ConveredAcceptably(parameters) == 0)
				{
					retryResult = NewtonResult.NewtonConverged;
				}
			}
			if (retryResult == NewtonResult.NewtonConverged)
			{
				ticket1.ResultParam = parameters[0];
				ticket2.ResultParam = parameters[1];
				return true;
			}
			// The retry did not converge, so a converged first pass is accepted even if it broke a
			// side constraint.
			if (newtonResult == NewtonResult.NewtonConverged)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only the X and Y of the offset to the centre enter the calculation, and each candidate
		/// takes the point's Z. A negative discriminant d² − r² means the point is inside the
		/// circle, which gives an empty list.
		/// </summary>
		public static IList<Point3D> GetCircleTangentPoints(ICircle circle, Point3D point)
		{
			IList<Point3D> tangentPoints = new List<Point3D>();
			double radius = circle.Radius;
			Vector toCenter = circle.Origin - point;
			double discriminant = toCenter.X * toCenter.X + toCenter.Y * toCenter.Y - radius * radius;
			if (discriminant < 0.0)
			{
				return tangentPoints;
			}
			double root = toCenter.Y * Math.Sqrt(discriminant);
			double distanceSquared = toCenter.X * toCenter.X + toCenter.Y * toCenter.Y;
			// Cosines of the tangent-point angles about the centre: (−r·dx ± dy·√(d² − r²))/d².
			// For example a unit circle at the origin and point (−2, 0) give −0.5, so the
			// candidates are (−0.5, ±0.866).
			double cos1 = ((0.0 - radius) * toCenter.X + root) / distanceSquared;
			double cos2 = ((0.0 - radius) * toCenter.X - root) / distanceSquared;
			double angle1 = AngleHelper.Acos(cos1);
			double angle2 = AngleHelper.Acos(cos2);
			double negatedAngle1 = 0.0 - angle1;
			double negatedAngle2 = 0.0 - angle2;
			// Acos cannot tell ±θ apart, so all four sign choices are tried and the parallel test
			// keeps only points whose circle tangent lies along the chord from the point; a
			// candidate coinciding with the point is skipped by the IsZero check.
			foreach (double angle in Walk.Over(angle1, angle2, negatedAngle1, negatedAngle2))
			{
				double x = toCenter.X + radius * Math.Cos(angle) + point.X;
				double y = toCenter.Y + radius * Math.Sin(angle) + point.Y;
				Point3D candidate = new Point3D(x, y, point.Z);
				Direction circleTangent = circle.ProjectPoint(candidate).Tangent;
				Direction chordDirection = (candidate - point).Direction;
				if (!chordDirection.IsZero && circleTangent.IsParallelTo(chordDirection))
				{
					tangentPoints.Add(candidate);
				}
			}
			return tangentPoints;
		}
	}
}
