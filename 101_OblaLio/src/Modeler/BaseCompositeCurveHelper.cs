using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler {

	/// <summary>
	/// Helper functions for CompositeCurve construction from Edges or Trimmed Curves.
	/// </summary>
	public class BaseCompositeCurveHelper<T> where T : CompositeCurve {
		#region CreateSingleTrimmedCurve

		/// <summary>
		/// Create a single trimmed curve from a collection of trimmed curves.  If more than
		/// one resulting curve is required, null is returned.  The isReversed bool
		/// returns true if the resulting trimmed curve is reversed compared to the
		/// initial collection.
		/// </summary>
		public static ITrimmedCurve CreateSingleTrimmedCurve(ICollection<ITrimmedCurve> trimmedCurves, bool requireSingle, out bool? isReversed) {
			while (true) {
				// Joins the pieces at length accuracy with no explicit tangent tolerance, so a
				// smooth composite type falls back to the UI angular threshold inside Create.
				ICollection<T> curves = Create(trimmedCurves, Accuracy.LengthAccuracySquared, null, out isReversed);
				// An empty input yields no composite, so null is returned instead of reading a
				// first member.
				if (curves.Count < 1) {
					return null;
				}
				// When requireSingle is false and the pieces form several chains, only the first
				// chain is returned and the rest are dropped.
				if (!(curves.Count == 1) && requireSingle) {
					return null;
				}
				T comp = CollectionHelper.GetFirstMember<T>(curves);
				// A chain of one piece is returned as that piece itself rather than wrapped,
				// keeping its own curve and interval.
				if (comp.TrimmedCurves.Count == 1) {
					return CollectionHelper.GetFirstMember<ITrimmedCurve>(comp.TrimmedCurves);
				}
				// A multi-piece chain is trimmed over its whole length, from 0 to Length().
				return new TrimmedCurve(comp, new Interval(0.0, comp.Length()));
			}
		}

		/// <summary>
		/// Create a single trimmed curve from a collection of trimmed curves.  If more than
		/// one resulting curve is required, null is returned.
		/// </summary>
		public static ITrimmedCurve CreateSingleTrimmedCurve(ICollection<ITrimmedCurve> trimmedCurves, bool requireSingle) {
			bool? isReversed;
			return CreateSingleTrimmedCurve(trimmedCurves, requireSingle, out isReversed);
		}

		/// <summary>
		/// Create a trimmed curve with the resulting size not limited by the input trimmed curve.  Used for
		/// extensions, section and other tooling that requires an infinite object.  The trimmed curve is
		/// extended with straight lines continuing the tangent of the input curve at the start and end of the
		/// curve.
		/// </summary>
		public static ITrimmedCurve CreateExtendedTrimmedCurve(ITrimmedCurve result, bool requireSingle) {
			while (true) {
				T comp = result.Curve as T;
				if (comp == null) {
					ISpline line3 = result.GetGeometry<ISpline>();
					// Periodic splines and non-spline curves are returned untrimmed over their
					// whole curve instead of being extended with lines.
					if (line3 == null || line3.Parameterization.IsPeriodic) {
						return TrimmedCurve.Create(result.Curve);
					}
					List<ITrimmedCurve> curves2 = new List<ITrimmedCurve>();
					Interval interval = line3.GetInterval();
					ICurveEvaluation cv = line3.Evaluate(interval.Start);
					ICurveEvaluation cv2 = line3.Evaluate(interval.End);
					// Each tangent line runs 1000 units beyond the curve, ending at parameter 0 at
					// the start point and starting at 0 at the end point, so the pieces meet where
					// the spline ends.
					curves2.Add(TrimmedCurve.Create(new Line(cv.Point, cv.Tangent), new Interval(-1000.0, 0.0)));
					curves2.Add(TrimmedCurve.Create(line3));
					curves2.Add(TrimmedCurve.Create(new Line(cv2.Point, cv2.Tangent), new Interval(0.0, 1000.0)));
					return CreateSingleTrimmedCurve(curves2, requireSingle);
				}
				return CreateExtendedTrimmedCurve(comp, requireSingle);
			}
		}

		/// <summary>
		/// Create a trimmed curve from a composite curve  with the resulting size not limited by the input trimmed curve.
		///  Used for extensions, section and other tooling that requires an infinite object.  The trimmed curve is
		/// extended with straight lines continuing the tangent of the input curve at the start and end of the
		/// curve.
		/// </summary>
		public static ITrimmedCurve CreateExtendedTrimmedCurve(T compositeCurve, bool requireSingle) {
 			while (true) {
				List<ITrimmedCurve> curves2 = new List<ITrimmedCurve>(compositeCurve.TrimmedCurves);
				ITrimmedCurve curve = curves2[0];
				ITrimmedCurve curve2 = curves2[curves2.Count - 1];
				ILine line3 = curve.GetCurve<ILine>();
				if (line3 != null) {
					// A line at the start is replaced by a longer one ending where the piece
					// ended, for example interval [2, 5] becomes [-995, 5], so no extra joint is
					// added.
					curves2[0] = TrimmedCurve.Create(new Line(line3.Origin, line3.Direction), new Interval(curve.Interval.End - 1000.0, curve.Interval.End));
				} else {
					ICurveEvaluation startEval = curve.EvalProportion(0.0);
					curves2.Insert(0, TrimmedCurve.Create(new Line(startEval.Point, startEval.Tangent), new Interval(-1000.0, 0.0)));
				}
				ILine curveLine = curve2.GetCurve<ILine>();
				if (curveLine != null) {
					// A line at the end is likewise stretched forward from its start, for example
					// [2, 5] becomes [2, 1002].
					curves2[curves2.Count - 1] = TrimmedCurve.Create(new Line(curveLine.Origin, curveLine.Direction), new Interval(curve2.Interval.Start, curve2.Interval.Start + 1000.0));
				} else {
					ICurveEvaluation endEval = curve2.EvalProportion(1.0);
					curves2.Add(TrimmedCurve.Create(new Line(endEval.Point, endEval.Tangent), new Interval(0.0, 1000.0)));
				}
				return CreateSingleTrimmedCurve(curves2, requireSingle);
			}
		}
		#endregion CreateSingleTrimmedCurve

		/// <summary>
		/// Create an ordered ICollection of Composite Curves from a collection of trimmed curves.
		/// </summary>
		protected static ICollection<T> Create(ICollection<ITrimmedCurve> trCurves, double vertexTolSquared, double? tangentTol, out bool? isReversed) {
			isReversed = null;
			List<T> curves = new List<T>();
			List<ITrimmedCurve> members = new List<ITrimmedCurve>(trCurves);
			if (members.Count == 0) {
				return curves;
			}
			while (members.Count > 0) {
				// Each pass tries to attach every remaining piece to the chains built so far and
				// starts a new chain only from a piece that attaches nowhere.
				while (true) {
					foreach (T comp in curves) {
						int count = members.Count;
						for (int i = 0; i < count; i++) {
							bool anyAdded = false;
							for (int j = 0; j < members.Count; j++) {
								bool? isReversedTemp;
								if (comp.Add(members[j], out isReversedTemp)) {
									// isReversed is set to true once any attached piece comes out
									// reversed and then stays true.
									if (isReversedTemp.HasValue && isReversedTemp.Value && (!isReversed.HasValue || !isReversed.Value)) {
										isReversed = true;
									}
									members.RemoveAt(j);
									anyAdded = true;
									break;
								}
							}
							if (!anyAdded) {
								break;
							}
						}
					}
					if (members.Count <= 0) {
						break;
					}
					// Tolerances are clamped so they never fall below modeler accuracy.
					if (vertexTolSquared < Accuracy.LengthAccuracySquared) {
						vertexTolSquared = Accuracy.LengthAccuracySquared;
					}
					// If T is not plain CompositeCurve, the cast gives null and a smooth composite
					// with a tangent tolerance is built instead.
					T curve = new CompositeCurve(vertexTolSquared) as T;
					if (curve == null) {
						if (tangentTol.HasValue) {
							if (tangentTol.Value < Accuracy.AngleAccuracy) {
								tangentTol = Accuracy.AngleAccuracy;
							}
						} else {
							tangentTol = UIAccuracy.AngularThreshold;
						}
						curve = new SmoothCompositeCurve(vertexTolSquared, tangentTol.Value) as T;
					}
					bool? isFirstReversed;
					curve.Add(members[0], out isFirstReversed);
					// A first piece that reports any direction marks the result as not reversed,
					// unless an attach has set or later sets it to true.
					if (isFirstReversed.HasValue && isReversed != true) {
						isReversed = false;
					}
					curves.Add(curve);
					members.Remove(members[0]);
				}
			}
			return curves;
		}

		#region Helpers

		/// <summary>
		/// Create an ordered ICollection of CompositeCurves from a collection of edges.
		/// </summary>
		public static ICollection<T> Create(ICollection<IEdge> edges) {
			CollectionConverter<IEdge, ITrimmedCurve> selTrimmedCurves = new CollectionConverter<IEdge, ITrimmedCurve>(edges);
			bool? b;
			return Create(selTrimmedCurves, Accuracy.LengthAccuracySquared, UIAccuracy.AngularThreshold, out b);
		}
		#endregion
	}
}
