/*
 * Builds and joins composite curves from trimmed curves. The two Create overloads only forward:
 * the first discards the isReversed result, and both pass null as the third argument of the
 * four-argument Create. Merge grows groups greedily. Each accumulated composite curve absorbs any
 * remaining curves that its Add method accepts within the merge tolerance, and when none fits, the
 * first leftover curve seeds a new group. CombineIntoSingleCurve folds the members of one
 * composite curve, in order, into a single trimmed curve, and returns null when two splines cannot
 * be combined.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public class CompositeCurveHelper : BaseCompositeCurveHelper<CompositeCurve>
	{
		public static ICollection<CompositeCurve> Create(ICollection<ITrimmedCurve> trCurves, double vertexTolSquared)
		{
			bool? isReversed;
			return Create(trCurves, vertexTolSquared, out isReversed);
		}

		public static ICollection<CompositeCurve> Create(ICollection<ITrimmedCurve> trCurves, double vertexTolSquared, out bool? isReversed)
		{
			return Create(trCurves, vertexTolSquared, null, out isReversed);
		}

		/// <summary>
		/// The input collection is only read into a working list; an empty input gives an empty
		/// result list.
		/// </summary>
		public static ICollection<CompositeCurve> Merge(ICollection<CompositeCurve> compCurves, double mergeTol)
		{
			while (true)
			{
				List<CompositeCurve> compCurveList = new List<CompositeCurve>();
				List<CompositeCurve> compCurvesCopyList = new List<CompositeCurve>(compCurves);

				while (compCurvesCopyList.Count > 0)
				{
					// Iterating compCurveList here is allowed because new groups are appended only
					// after this loop finishes.
					foreach (CompositeCurve curve in compCurveList)
					{
						int totalCurvesInList = compCurvesCopyList.Count;
						// A group absorbs at most as many curves as there were leftovers at the
						// start of this round. Each pass rescans from index 0 because a curve
						// rejected earlier may fit once the group has grown. For example, with
						// leftovers B and C, where only B touches the group and C touches B, the
						// first pass takes B and the second takes C.
						for (int j = 0; j < totalCurvesInList; j++)
						{
							bool removed = false;
							for (int i = 0; i < compCurvesCopyList.Count; i++)
							{
								if (curve.Add(compCurvesCopyList[i], mergeTol))
								{
									compCurvesCopyList.RemoveAt(i);
									removed = true;
									break;
								}
							}
							if (!removed)
							{
								// we can't add any more curves to this curve, move on to the next composite curve
								break;
							}
						}
					}
					// Each round either shrinks the leftovers through Add or moves one here as a
					// new group, so the outer loop always ends; on the first round the group list
					// is empty, so this seeds it.
					if (compCurvesCopyList.Count > 0)
					{
						compCurveList.Add(compCurvesCopyList[0]);
						compCurvesCopyList.Remove(compCurvesCopyList[0]);
					}
				}

				return compCurveList;
			}
		}

		public static ITrimmedCurve CombineIntoSingleCurve(CompositeCurve compositeCurve)
		{
			// Combining composite curves into a single trimmed curve

			while (true)
			{
				ITrimmedCurve trCurve = compositeCurve.TrimmedCurves.GetFirstMember();

				// Members are folded left to right into trCurve, so each one is joined to
				// everything before it.
				for (int i = 1; i < compositeCurve.TrimmedCurves.Count; i++)
				{
					ITrimmedCurve curve = compositeCurve.TrimmedCurves[i];

					// Pieces on the same underlying curve are joined by taking the union of their
					// parameter intervals, so [0, 1] and [1, 2] give [0, 2]; a gap between the two
					// intervals would be spanned as well.
					if (curve.Curve == trCurve.Curve)
					{
						Interval interval1 = trCurve.Interval;
						Interval interval2 = curve.Interval;
						// For a periodic parameterization, interval1 is passed through Clamp with
						// interval2 before the union is taken.
						if (((IHasCurve)trCurve.Curve).Parameterization.IsPeriodic)
						{
							interval1 = ((IHasCurve)trCurve.Curve).Parameterization.Clamp(interval1, interval2);
						}

						double low = Math.Min(interval1.Low, interval2.Low);
						double high = Math.Max(interval1.High, interval2.High);
						trCurve = TrimmedCurve.Create(trCurve.Curve, new Interval(low, high));
					}
					else
					{
						ISpline spline1 = trCurve.GetGeometry<ISpline>();
						ISpline spline2 = curve.GetGeometry<ISpline>();
						if (spline1 == null)
						{
							// Geometry that is not already a spline is converted to one at length
							// accuracy.
							spline1 = DefaultModeler.Modeler.ConvertToSpline(trCurve, false, Accuracy.LengthAccuracy);
						}
						else if (Accuracy.LengthIsPositive(spline1.GetInterval().Span - trCurve.Interval.Span))
						{
							spline1 = spline1.Subset(trCurve.Interval);
						}
						if (spline2 == null)
						{
							spline2 = DefaultModeler.Modeler.ConvertToSpline(curve, false, Accuracy.LengthAccuracy);
						}
						else if (Accuracy.LengthIsPositive(spline2.GetInterval().Span - curve.Interval.Span))
						{
							spline2 = spline2.Subset(curve.Interval);
						}

						ISpline combinedSpline = DefaultModeler.Modeler.CombineSplines(spline1, spline2, simplifyKnot: true);
						if (combinedSpline == null)
						{
							// One failed combination abandons the whole result.
							return null;
						}
						trCurve = TrimmedCurve.Create(combinedSpline);
					}
				}
				return trCurve;
			}
		}
	}
}
