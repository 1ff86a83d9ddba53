/*
 * Trims, splits, joins and intersects parametric trimmed curves for sketch editing. GetSplitParams
 * collects the sorted parameters where a curve is crossed by other curves or by itself.
 * RemoveCurveSegment picks the split points around a picked point, passes them to SplitOne, and
 * sorts the pieces into one removed curve and the remaining ones, rejoining two pieces with
 * CombineCurves when needed. MapInterval converts parameter ranges between coincident curves for
 * CombineCurves, SubtractCurves and TryGetSimpleChange. PreIntersectCurves and
 * PreIntersectTrimmedCurves answer special intersection cases directly and return null so the
 * caller runs a general intersection otherwise, while TryGetParamOnTrack and RetrimCurve find a
 * curve parameter nearest a ray and rebuild a curve from labelled candidate ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
	/// <summary>
	/// Holds only static helpers; the nested CurveParameters is the only part that keeps state.
	/// </summary>
	public class TrimHelper
	{
		/// <summary>
		/// Gathers candidate new start and end parameters for one curve, each paired with a label
		/// for the item that produced it. RetrimCurve sorts it, then uses the lowest start and the
		/// highest end.
		/// </summary>
		public class CurveParameters<TLabel>
		{
			/// <summary>
			/// Candidate start parameters, each paired with its label; insertion order until Sort
			/// runs.
			/// </summary>
			private LazyList<Pair<double, TLabel>> startParameters;
			/// <summary>
			/// Candidate end parameters, kept apart from the start ones so each side is chosen on
			/// its own.
			/// </summary>
			private LazyList<Pair<double, TLabel>> endParameters;

			public CurveParameters()
			{ }

			/// <summary>
			/// Used only by Clone, to wrap the lists returned by each list's Clone.
			/// </summary>
			private CurveParameters(LazyList<Pair<double, TLabel>> startParameters, LazyList<Pair<double, TLabel>> endParameters)
			{
				this.startParameters = startParameters;
				this.endParameters = endParameters;
			}

			/// <summary>
			/// Gives direct access to the start list; it is ordered and free of near-duplicates
			/// only after Sort.
			/// </summary>
			public IList<Pair<double, TLabel>> StartParameters
			{
				get { return startParameters.List; }
			}

			public IList<Pair<double, TLabel>> EndParameters
			{
				get { return endParameters.List; }
			}

			/// <summary>
			/// isStart decides which list gets the pair; duplicate parameters are accepted here and
			/// thinned out by Sort.
			/// </summary>
			public void AddParameter(double p, TLabel sideCurve, bool isStart)
			{
				if (isStart)
				{
					startParameters.Add(new Pair<double, TLabel>(p, sideCurve));
				}
				else
				{
					endParameters.Add(new Pair<double, TLabel>(p, sideCurve));
				}
			}

			/// <summary>
			/// True as soon as either side has at least one candidate.
			/// </summary>
			public bool HasValues
			{
				get { return !startParameters.IsEmpty || !endParameters.IsEmpty; }
			}

			/// <summary>
			/// Must run before the first start entry or last end entry is read as the minimum or
			/// maximum; RetrimCurve calls it itself.
			/// </summary>
			public void Sort()
			{
				Sort(ref startParameters);
				Sort(ref endParameters);
			}

			/// <summary>
			/// Takes the field by ref so the sorted and thinned list is what the field holds
			/// afterwards. Orders by parameter, then drops near-equal neighbours by removing the
			/// earlier one, so the later entry of each equal pair in sorted order keeps its label.
			/// </summary>
			private static void Sort(ref LazyList<Pair<double, TLabel>> list)
			{
				list.Sort(delegate(Pair<double, TLabel> a, Pair<double, TLabel> b) { return a.First.CompareTo(b.First); });
				// The index moves on only when nothing was removed, and Count is re-read each
				// pass, so a run of three near-equal values shrinks to one. Each value is compared
				// with the entry that now follows it, so a chain of small steps can collapse even
				// if its ends differ by more than the tolerance.
				for (int i = 0; i < list.Count - 1;)
				{
					if (Accuracy.EqualDoubles(list[i].First, list[i + 1].First))
					{
						list.RemoveAt(i);
					}
					else
					{
						i++;
					}
				}
			}

			/// <summary>
			/// Builds a new instance from each list's Clone, so the result can be sorted or
			/// extended on its own.
			/// </summary>
			public CurveParameters<TLabel> Clone()
			{
				return new CurveParameters<TLabel>(startParameters.Clone(), endParameters.Clone());
			}
		}

		/// <summary>
		/// Returns the parameters on trimmedCurve where another curve in allCurves crosses it, each
		/// paired with that curve's index, or with -1 for a spline's self-crossing, sorted
		/// ascending. A hit counts only if it lies inside both trimmed intervals and passes
		/// intersectionFilter when one is given. Hits at an end of a non-periodic curve are
		/// dropped, since a split there would leave an empty piece.
		/// </summary>
		public static IList<Pair<double, int>> GetSplitParams(ITrimmedCurve trimmedCurve, IList<ITrimmedCurve> allCurves, Predicate<Point3D> intersectionFilter)
		{
			Interval interval = trimmedCurve.Interval;
			IParameterization parameterization = trimmedCurve.Parameterization;
			Box boundingBox = trimmedCurve.GetBoundingBox(Matrix.Identity);
			List<Pair<double, int>> result = new List<Pair<double, int>>();
			// A direct cast: if the default modeler does not implement the sketch-modeler
			// interface this throws InvalidCastException.
			Modeler.ISketchModeler sketchModeler = (Modeler.ISketchModeler)OblaLio.Modeler.DefaultModeler.Modeler;
			for (int i = 0; i < allCurves.Count; i++)
			{
				ITrimmedCurve otherCurve = allCurves[i];
				// Skips the curve itself; a spline's own crossings are added separately below.
				if (TrimmedCurve.AreEqual(otherCurve, trimmedCurve))
				{
					continue;
				}
				if (!Box.Intersect(trimmedCurve.GetBoundingBox(Matrix.Identity), boundingBox).IsEmpty)
				{
					// Intersects the curves as given and then checks both trimmed ranges in the
					// test below.
					ICollection<ICurveCurveIntPoint> intersections = sketchModeler.IntersectCurves(trimmedCurve, otherCurve);
					foreach (ICurveCurveIntPoint intPoint in intersections)
					{
						// Interval.Contains takes the parameterization, so on periodic curves a
						// hit past the seam can still count as inside.
						if (interval.Contains(intPoint.First.Param, parameterization) && otherCurve.Interval.Contains(intPoint.Second.Param, otherCurve.Parameterization) && (intersectionFilter == null || intersectionFilter(intPoint.Point)))
						{
							// ClampedEqualParameters compares within the parameterization's
							// tolerance, so a hit just next to an end counts as an end hit.
							bool atStart = parameterization.ClampedEqualParameters(intPoint.First.Param, interval.Start);
							bool atEnd = parameterization.ClampedEqualParameters(intPoint.First.Param, interval.End);
							// On a periodic curve, end hits are kept, because its ends meet and
							// splitting there is still meaningful.
							if (TrimmedCurve.IsPeriodic(trimmedCurve) || (!atEnd && !atStart))
							{
								result.Add(new Pair<double, int>(intPoint.First.Param, i));
							}
						}
					}
				}
			}
			// Only splines report self-crossings. Their label -1 reaches startCurves and endCurves
			// in RemoveCurveSegment like any curve index.
			ISpline spline = trimmedCurve.GetGeometry<ISpline>();
			if (spline != null)
			{
				ICollection<double> selfIntersections = spline.FindSelfIntersections(trimmedCurve.Interval);
				foreach (double param in selfIntersections)
				{
					// Project clamps the crossing into the trimmed interval, so equality with the
					// raw value means the crossing lies inside the trimmed range; crossings
					// outside it are dropped.
					double projected = trimmedCurve.Interval.Project(param, trimmedCurve.Parameterization);
					if (trimmedCurve.Parameterization.ClampedEqualParameters(projected, param))
					{
						// On a closed curve, a crossing at the start or end is just where the
						// curve closes, not a real self-crossing.
						if (trimmedCurve.StartPoint == trimmedCurve.EndPoint && Accuracy.EqualDoubles(projected, trimmedCurve.Interval.Start))
						{
							continue;
						}
						if (trimmedCurve.StartPoint == trimmedCurve.EndPoint && Accuracy.EqualDoubles(projected, trimmedCurve.Interval.End))
						{
							continue;
						}
						result.Add(new Pair<double, int>(projected, -1));
					}
				}
			}
			// Sorts by parameter alone; List.Sort is not stable, so hits from different curves at
			// the same parameter have no fixed order.
			result.Sort(delegate (Pair<double, int> a, Pair<double, int> b)
			{
				return a.First.CompareTo(b.First);
			});
			return result;
		}

		/// <summary>
		/// Removes the segment from an arbitrary curve.
		/// </summary>
		/// <param name="trimmedCurve">The curve to be trimmed.</param>
		/// <param name="remainingCurves">A derived curve from which a segment has been removed
		/// and which retains the same geometric shape as the original. If the segment being removed
		/// actually consists of two disjoint intervals of parametric space, then this array will contain two curve segments.
		/// Otherwise, it will contain a single curve segment.</param>
		/// <param name="pointOnCurve">A point on the curve that will be trimmed out from the curve.</param>
		/// <param name="allCurves">The curves that determine what part of the curve to be removed. If this list does not intersect the curve
		/// to be removed, the curve will be deleted entirely and <paramref name="remainingCurves"/> will be empty.</param>
		/// <param name="removedCurve">A curve that represents the segment of <paramref name="trimmedCurve"/> that
		/// has been removed and which retains the same geometric shape as the original.</param>
		/// <returns>True if the curve was successfully trimmed, false otherwise.</returns>
		public static bool RemoveCurveSegment(ITrimmedCurve trimmedCurve, Point3D pointOnCurve, IList<ITrimmedCurve> allCurves, out IList<ITrimmedCurve> remainingCurves, out ITrimmedCurve removedCurve, out ICollection<int> startCurves, out ICollection<int> endCurves)
		{
			// Calls the full overload with shouldSuperSketchCircleSplit set to false.
			return RemoveCurveSegment(trimmedCurve, pointOnCurve, allCurves, false, out remainingCurves, out removedCurve, out startCurves, out endCurves);
		}

		/// <summary>
		/// Same as the overload above, but shouldSuperSketchCircleSplit is passed on through
		/// SplitOne to Interval.SplitInterval. startCurves gets the labels of the bracketing split
		/// points below the picked parameter and endCurves those above it.
		/// </summary>
		public static bool RemoveCurveSegment(ITrimmedCurve trimmedCurve, Point3D pointOnCurve, IList<ITrimmedCurve> allCurves, bool shouldSuperSketchCircleSplit, out IList<ITrimmedCurve> remainingCurves, out ITrimmedCurve removedCurve, out ICollection<int> startCurves, out ICollection<int> endCurves)
		{
			// The non-short-circuit | makes every Failed call run, whatever each returns, so every
			// out parameter is assigned before returning.
			if (!trimmedCurve.ContainsPoint(pointOnCurve))
			{
				return TryGetHelper.Failed(out removedCurve) | TryGetHelper.FailedList(out remainingCurves) | TryGetHelper.FailedCollection(out startCurves) | TryGetHelper.FailedCollection(out endCurves);
			}
			// A point curve has no span to cut, so the whole curve is the removed part.
			if (trimmedCurve.IsGeometry<IPointCurve>())
			{
				remainingCurves = EmptyList<ITrimmedCurve>.Default;
				removedCurve = trimmedCurve;
				startCurves = EmptyCollection<int>.Default;
				endCurves = EmptyCollection<int>.Default;
				return true;
			}
			// The picked point's parameter, used to find where it falls among the sorted split
			// parameters.
			double param = trimmedCurve.ProjectPoint(pointOnCurve).Param;
			IList<Pair<double, int>> splitParams = GetSplitParams(trimmedCurve, allCurves, null);
			// No crossings, so the whole curve is removed and nothing remains, as the doc comment
			// promises.
			if (splitParams.Count == 0)
			{
				remainingCurves = EmptyArray<ITrimmedCurve>.Default;
				removedCurve = trimmedCurve;
				startCurves = EmptyCollection<int>.Default;
				endCurves = EmptyCollection<int>.Default;
				return true;
			}
			// Scans to the first split not below param, stopping at the last index, then steps
			// back one. Example: splits 1, 3, 5 and param 4 stop at index 2 (value 5), step back
			// to 1 (value 3), so the piece is 3..5. With param 0.5 the index goes to -1 and is
			// raised to 0.
			int index = 0;
			while (index < splitParams.Count - 1 && splitParams[index].First < param)
			{
				index++;
			}
			index--;
			if (index < 0)
			{
				index = 0;
			}
			// If param lies past every split, the scan stopped one short; with splits 1, 3, 5 and
			// param 6 this sets index to 2.
			if (splitParams[splitParams.Count - 1].First < param)
			{
				index = splitParams.Count - 1;
			}
			IList<int> indices;
			// The picked point is before the first split or after the last, so the removed piece
			// runs from the outermost split to the curve's end. A non-periodic curve uses just
			// that split. A periodic curve takes the first and last splits, so the removed piece
			// crosses the seam. Example: periodic splits 1, 3, 5 with param 6 give indices 0 and
			// 2, so the curve is cut at 1 and 5.
			if (index == splitParams.Count - 1 || splitParams[0].First > param)
			{
				IList<int> result;
				if (!TrimmedCurve.IsPeriodic(trimmedCurve))
				{
					result = ListHelper.List(index);
				}
				else
				{
					result = new int[2] {
						0,
						splitParams.Count - 1
					};
				}
				indices = result;
			}
			else
			{
				// Otherwise the point lies strictly between two neighbouring splits, and those two
				// bound the removed piece.
				indices = new int[2] { index, index + 1 };
			}
			// Turns the chosen split parameters into evaluations, since SplitOne takes evaluations
			// and reads their Param.
			ICollection<ICurveEvaluation> points = indices.Select((int i) => new ParamPoint(trimmedCurve, splitParams[i].First)).ToArray();
			// Labels of the chosen splits below param go to startCurves and those above to
			// endCurves; a split exactly at param goes to neither. The test is purely numeric, so
			// in the seam example (splits 1 and 5, param 6) both labels go to startCurves.
			startCurves = ListHelper.Create(Walk.Convert(Walk.Filter(Walk.Convert(indices, (int i) => splitParams[i]), (Pair<double, int> p) => p.First < param), (Pair<double, int> p) => p.Second));
			endCurves = ListHelper.Create(Walk.Convert(Walk.Filter(Walk.Convert(indices, (int i) => splitParams[i]), (Pair<double, int> p) => p.First > param), (Pair<double, int> p) => p.Second));
			// If the split fails, every output is reported as failed, as at the first check.
			if (!SplitOne(trimmedCurve, points, shouldSuperSketchCircleSplit, out IList<ITrimmedCurve> splitItems))
			{
				return TryGetHelper.Failed(out removedCurve) | TryGetHelper.FailedList(out remainingCurves) | TryGetHelper.FailedCollection(out startCurves) | TryGetHelper.FailedCollection(out endCurves);
			}
			removedCurve = null;
			List<ITrimmedCurve> containingCurves = new List<ITrimmedCurve>();
			remainingCurves = new List<ITrimmedCurve>();
			double? closestDistance = null;
			ITrimmedCurve closestCurve = null;
			// Pieces through the picked point are removal candidates; all others remain. The piece
			// nearest the point is tracked as a fallback for when no piece contains it.
			foreach (ITrimmedCurve piece in splitItems)
			{
				double distance;
				if (piece.ContainsPoint(pointOnCurve))
				{
					containingCurves.Add(piece);
					distance = 0.0;
				}
				else
				{
					remainingCurves.Add(piece);
					distance = (piece.ProjectPoint(pointOnCurve).Point - pointOnCurve).Magnitude;
				}
				// CompareDoubles returning -1 means smaller beyond tolerance, so among near-equal
				// distances the first piece stays.
				if (!closestDistance.HasValue || Accuracy.CompareDoubles(distance, closestDistance.Value) == -1)
				{
					closestDistance = distance;
					closestCurve = piece;
				}
			}
			// One piece through the point is removed as is. Two pieces mean the point sits on
			// their shared end, so they are rejoined into one removed curve. With three or more,
			// removedCurve stays null and those pieces are in neither output.
			if (containingCurves.Count == 1)
			{
				removedCurve = containingCurves[0];
			}
			else if (containingCurves.Count == 2)
			{
				CombineCurves(containingCurves[0], containingCurves[1], out removedCurve);
			}
			else if (containingCurves.Count == 0 && closestCurve != null)
			{
				removedCurve = closestCurve;
				remainingCurves.Remove(removedCurve);
			}
			return true;
		}

		/// <summary>
		/// Fails for a non-spline curve, or for a spline with no self-crossing inside its interval.
		/// Otherwise the curve is split at each crossing. The evaluations come from the untrimmed
		/// spline; SplitOne reads only their parameters.
		/// </summary>
		public static bool SplitAtSelfIntersections(ITrimmedCurve trimmedCurve, out IList<ITrimmedCurve> splitCurves)
		{
			ISpline spline = trimmedCurve.GetGeometry<ISpline>();
			if (spline == null)
			{
				return TryGetHelper.FailedList(out splitCurves);
			}
			ICollection<double> selfIntersections = spline.FindSelfIntersections(trimmedCurve.Interval);
			List<ICurveEvaluation> points = new List<ICurveEvaluation>();
			foreach (double selfIntersection in selfIntersections)
			{
				points.Add(spline.Evaluate(selfIntersection));
			}
			if (points.Count == 0)
			{
				return TryGetHelper.FailedList(out splitCurves);
			}
			return SplitOne(trimmedCurve, points, out splitCurves);
		}

		/// <summary>
		/// Uses the face's edges directly; the face's surface is not consulted.
		/// </summary>
		public static ITrimmedCurve TrimLineWithFlatFace(Point3D pt, ILine line, Modeler.IFace flatFace)
		{
			return TrimLineWithEdgeLoops(pt, line, flatFace.Edges);
		}

		/// <summary>
		/// Intersects the full line with every edge, sorts the hit parameters, and returns the
		/// first span between neighbouring hits that contains pt. Returns null with fewer than two
		/// hits or when no span holds pt. Example: hits at 0, 2 and 5 with pt at parameter 3 give
		/// the segment 2..5. Spans are not checked against the face's inside, and equal neighbours
		/// are skipped by the from &lt; to test.
		/// </summary>
		public static ITrimmedCurve TrimLineWithEdgeLoops(Point3D pt, ILine line, ICollection<Modeler.IEdge> edges)
		{
			ITrimmedCurve curveLine = TrimmedCurve.Create(line);
			List<double> lineParams = new List<double>();
			foreach (Modeler.IEdge edge in edges)
			{
				foreach (ICurveCurveIntPoint intPoint in IntersectCurves(curveLine, edge))
				{
					lineParams.Add(intPoint.First.Param);
				}
			}
			if (lineParams.Count > 1)
			{
				lineParams.Sort();
				for (int i = 0; i < lineParams.Count - 1; i++)
				{
					double from = lineParams[i];
					double to = lineParams[i + 1];
					if (from < to)
					{
						ITrimmedCurve curve = TrimmedCurve.Create(line, new Interval(from, to));
						if (curve != null && curve.ContainsPoint(pt))
						{
							return curve;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Never fails: a curve that cannot be split comes back alone. Otherwise pieces whose start
		/// equals their end come first, then the open pieces in their split order.
		/// </summary>
		public static ICollection<ITrimmedCurve> SplitAtSelfIntersections(ITrimmedCurve trimmedCurve)
		{
			if (!SplitAtSelfIntersections(trimmedCurve, out IList<ITrimmedCurve> splitCurves))
			{
				return CollectionHelper.Collection(trimmedCurve);
			}
			List<ITrimmedCurve> ordered = new List<ITrimmedCurve>(splitCurves.Count);
			List<ITrimmedCurve> closedCurves = new List<ITrimmedCurve>();
			foreach (ITrimmedCurve piece in splitCurves)
			{
				if (piece.StartPoint == piece.EndPoint)
				{
					ordered.Add(piece);
					closedCurves.Add(piece);
				}
			}
			foreach (ITrimmedCurve piece in splitCurves)
			{
				if (!closedCurves.Contains(piece))
				{
					ordered.Add(piece);
				}
			}
			return ordered;
		}

		/// <summary>
		/// Calls the full overload with shouldSuperSketchCircleSplit set to false.
		/// </summary>
		public static bool SplitOne(ITrimmedCurve curve, ICollection<ICurveEvaluation> inPoints, out IList<ITrimmedCurve> splitItems)
		{
			return SplitOne(curve, inPoints, false, out splitItems);
		}

		/// <summary>
		/// Interval.SplitInterval cuts the curve's interval at the given parameters. A single
		/// resulting interval returns the original curve object unchanged. For splines each piece
		/// is a subset spline. When Subset yields null, a piece no longer than LengthAccuracy is
		/// dropped and any other becomes the base curve trimmed to its interval, so splitItems may
		/// hold fewer pieces than there were intervals.
		/// </summary>
		public static bool SplitOne(ITrimmedCurve curve, ICollection<ICurveEvaluation> inPoints, bool shouldSuperSketchCircleSplit, out IList<ITrimmedCurve> splitItems)
		{
			if (!Interval.SplitInterval(curve.Interval, curve.Parameterization, inPoints.Select((ICurveEvaluation point) => point.Param), shouldSuperSketchCircleSplit, out IList<Interval> splitIntervals))
			{
				return TryGetHelper.Failed(out splitItems);
			}
			if (splitIntervals.Count == 1)
			{
				splitItems = ListHelper.Create(curve);
				return true;
			}
			splitItems = new List<ITrimmedCurve>();
			foreach (Interval splitInterval in splitIntervals)
			{
				ITrimmedCurve splitCurve = null;
				// Evaluated again for each interval; it is the same curve every time.
				ISpline spline = curve.GetGeometry<ISpline>();
				if (spline != null)
				{
					ICurve subset = spline.Subset(splitInterval);
					if (subset != null)
					{
						splitCurve = TrimmedCurve.Create(subset);
					}
					else if (TrimmedCurve.Create(curve.Curve, splitInterval).Length <= Accuracy.LengthAccuracy)
					{
						continue;
					}
				}
				if (splitCurve == null)
				{
					splitCurve = TrimmedCurve.Create(curve.Curve, splitInterval);
				}
				splitItems.Add(splitCurve);
			}
			return true;
		}

		/// <summary>
		/// Intersects the two owning trimmed curves, keeps hits lying on both, and splits each
		/// curve at them. Returns false, with both outputs left as empty arrays, when no hit is
		/// shared. If splitting the second curve fails, part1results is already filled. When
		/// SplitOne returns no pieces for a curve, its output stays the empty array.
		/// </summary>
		public static bool SplitBoth(ParamPoint part1, ParamPoint part2, out IList<ITrimmedCurve> part1results, out IList<ITrimmedCurve> part2results)
		{
			ICollection<ICurveCurveIntPoint> intersections = ((Modeler.ISketchModeler)OblaLio.Modeler.DefaultModeler.Modeler).IntersectCurves(part1.TrimmedCurveOwner, part2.TrimmedCurveOwner);
			part1results = EmptyArray<ITrimmedCurve>.Default;
			part2results = EmptyArray<ITrimmedCurve>.Default;
			if (intersections == null || intersections.Count == 0)
			{
				return false;
			}
			List<ICurveCurveIntPoint> commonPoints = new List<ICurveCurveIntPoint>();
			foreach (ICurveCurveIntPoint intPoint in intersections)
			{
				if (part1.TrimmedCurveOwner.ContainsPoint(intPoint.Point) && part2.TrimmedCurveOwner.ContainsPoint(intPoint.Point))
				{
					commonPoints.Add(intPoint);
				}
			}
			if (commonPoints.Count == 0)
			{
				return false;
			}
			ParamPoint[] parts = new ParamPoint[2] { part1, part2 };
			foreach (ParamPoint paramPoint in parts)
			{
				IList<ITrimmedCurve> splitItems;
				List<ICurveEvaluation> points = new List<ICurveEvaluation>();
				foreach (ICurveCurveIntPoint intPoint in commonPoints)
				{
					// First holds part1's side of each hit and Second part2's side.
					// ReferenceEquals tells them apart, so if part1 and part2 are the same object
					// both passes read First and write part1results.
					points.Add(ReferenceEquals(paramPoint, part1) ? intPoint.First : intPoint.Second);
				}
				if (!SplitOne(paramPoint.TrimmedCurveOwner, points, out splitItems))
				{
					return false;
				}
				if (splitItems.Count != 0)
				{
					if (ReferenceEquals(paramPoint, part1))
					{
						part1results = new List<ITrimmedCurve>(splitItems);
					}
					else
					{
						part2results = new List<ITrimmedCurve>(splitItems);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Maps an interval along curve1 to an interval of curve2.
		/// </summary>
		/// <param name="curve1">The curve the interval is actually lying on.</param>
		/// <param name="curve2">The curve the interval should be mapped to.</param>
		/// <param name="oldInterval">Interval along curve1.</param>
		/// <returns>The corresponding interval along curve2.</returns>
		public static Interval MapInterval(ICurve curve1, ICurve curve2, Interval oldInterval)
		{
			// Splines and helices use TrimmedCurve.RemapInterval. Other curves are treated as
			// mapping linearly: parameters 0.1 and 0.2 on curve1 are projected onto curve2 to get
			// a scale and an offset. Example: projections 3.0 and 3.2 give scale (3.0 - 3.2) /
			// -0.1 = 2 and offset 3.0 - 0.2 = 2.8, so [0, 1] maps to [2.8, 4.8].
			if (curve1 is ISpline || curve2 is ISpline || curve1 is IHelix || curve2 is IHelix)
			{
				return TrimmedCurve.RemapInterval(new TrimmedCurve(curve1, oldInterval), curve2);
			}
			GeometryComparisonHelper.CoincidentForms((IGeometry)curve1, (IGeometry)curve2);
			Point3D point = curve1.Evaluate(0.1).Point;
			Point3D point2 = curve1.Evaluate(0.2).Point;
			double param = curve2.ProjectPoint(point).Param;
			double param2 = curve2.ProjectPoint(point2).Param;
			IParameterization parameterization = curve2.Parameterization;
			if (parameterization.IsPeriodic)
			{
				// For a periodic curve2, both projections are clamped to the period near 0.1, so a
				// seam between them cannot add a whole period to the slope.
				param = AngleHelper.ClampAround(param, 0.1, parameterization.Period, Accuracy.DoubleAccuracy);
				param2 = AngleHelper.ClampAround(param2, 0.1, parameterization.Period, Accuracy.DoubleAccuracy);
			}
			double scale = (param - param2) / -0.1;
			double offset = param - scale * 0.1;
			// A negative scale means the curves run in opposite senses. On a periodic target the
			// scaled interval goes through Interval.ComplementPeriodicInterval before the offset
			// is added. Zero-span intervals skip this branch and use the linear path below.
			if (parameterization.IsPeriodic && !Accuracy.EqualDoubles(oldInterval.Span, 0.0))
			{
				if (scale < 0.0)
				{
					return offset + Interval.ComplementPeriodicInterval(scale * oldInterval, parameterization);
				}
				return offset + scale * oldInterval;
			}
			Interval result = offset + scale * oldInterval;
			// The result is flipped so that Start is not above End. Example: scale -1, offset 5
			// and [1, 2] give [4, 3], span -1, which becomes [3, 4].
			if (result.Span < 0.0)
			{
				result = result.Reverse;
			}
			return result;
		}

		/// <summary>
		/// Fails when the base curves are not coincident. Maps the second interval onto the first
		/// base curve. A non-periodic result runs from the smallest to the largest of the four
		/// ends, so a gap between the pieces is filled: [0, 1] and a mapped [3, 4] give [0, 4]. A
		/// periodic result is the union of both arcs; if the union is not a single interval, the
		/// whole parameter range is used.
		/// </summary>
		public static bool CombineCurves(ITrimmedCurve firstCurve, ITrimmedCurve secondCurve, out ITrimmedCurve combinedCurve)
		{
			ICurve firstBase = firstCurve.Curve;
			ICurve secondBase = secondCurve.Curve;
			if (!GeometryComparisonHelper.CoincidentForms((IGeometry)firstBase, (IGeometry)secondBase))
			{
				return TryGetHelper.Failed(out combinedCurve);
			}
			Interval firstInterval = firstCurve.Interval;
			Interval mappedInterval = MapInterval(secondBase, firstBase, secondCurve.Interval);
			if (!firstBase.Parameterization.IsPeriodic)
			{
				List<double> ends = new List<double>(4);
				ends.Add(firstInterval.Start);
				ends.Add(mappedInterval.Start);
				ends.Add(firstInterval.End);
				ends.Add(mappedInterval.End);
				ends.Sort();
				combinedCurve = TrimmedCurve.Create(firstBase, new Interval(ends[0], ends[3]));
				return true;
			}
			IntervalSet firstSet = new IntervalSet(firstBase.Parameterization, firstInterval);
			IntervalSet secondSet = new IntervalSet(firstBase.Parameterization, mappedInterval);
			IntervalSet union = (firstSet + secondSet).RemoveOverlaps();
			if (union.Intervals.Count == 1)
			{
				combinedCurve = TrimmedCurve.Create(firstBase, union.Intervals[0]);
			}
			else
			{
				combinedCurve = TrimmedCurve.Create(firstBase, firstBase.Parameterization.Range);
			}
			return true;
		}

		/// <summary>
		/// Returns A minus B, expressed on A's base curve. Non-coincident curves give false with an
		/// empty collection. If there is no overlap, or only a zero-length one, A itself is
		/// returned. Otherwise each non-empty, non-zero interval left over becomes its own curve:
		/// cutting out a middle part gives two results, and cutting out all of A gives none while
		/// still returning true.
		/// </summary>
		public static bool SubtractCurves(ITrimmedCurve trimmedCurveA, ITrimmedCurve trimmedCurveB, out ICollection<ITrimmedCurve> resultCurves)
		{
			ICurve curve = trimmedCurveA.Curve;
			if (!GeometryComparisonHelper.CoincidentForms((IHasGeometry)curve, (IHasGeometry)trimmedCurveB))
			{
				resultCurves = EmptyCollection<ITrimmedCurve>.Default;
				return false;
			}
			IntervalSet setA = new IntervalSet(curve.Parameterization, trimmedCurveA.Interval);
			IntervalSet setB = new IntervalSet(curve.Parameterization, MapInterval(trimmedCurveB.Curve, curve, trimmedCurveB.Interval));
			IntervalSet common = setA & setB;
			if (common.IsEmpty || Accuracy.LengthIsZero(common.Span))
			{
				resultCurves = CollectionHelper.Create(trimmedCurveA);
				return true;
			}
			IntervalSet remainder = setA - setB;
			resultCurves = new List<ITrimmedCurve>();
			foreach (Interval interval in remainder.Intervals)
			{
				if (!interval.IsEmpty && !interval.IsZero)
				{
					resultCurves.Add(TrimmedCurve.Create(curve, interval));
				}
			}
			return true;
		}

		/// <summary>
		/// Calls the full overload without excluding points that lie on both trimmed curves.
		/// </summary>
		public static ICurveCurveIntPoint Intersect(ITrimmedCurveEvaluation part1, ITrimmedCurveEvaluation part2)
		{
			return Intersect(part1, part2, false);
		}

		/// <summary>
		/// Picks one intersection of part1.Curve and part2.Curve. A single hit is returned without
		/// checking it against the trimmed owners. With several hits, one on both trimmed owners
		/// beats one that is not; otherwise the smallest sum of squared distances to the two
		/// evaluation points wins. excludeIntersectionPoints skips hits on both owners, leaving
		/// only hits on extensions. On cyclic parameterizations the result is re-clamped near each
		/// part's Param.
		/// </summary>
		public static ICurveCurveIntPoint Intersect(ITrimmedCurveEvaluation part1, ITrimmedCurveEvaluation part2, bool excludeIntersectionPoints)
		{
			ICurveCurveIntPoint best = null;
			double bestDistance = 0.0;
			ICollection<ICurveCurveIntPoint> intersections = IntersectCurves(part1.Curve, part2.Curve);
			if (intersections == null || intersections.Count == 0)
			{
				return null;
			}
			if (intersections.Count == 1)
			{
				ICurveCurveIntPoint single = CollectionHelper.GetFirstMember(intersections);
				if (part1.Curve.Parameterization.Form == ParamForm.Cyclic)
				{
					single = new CurveCurveIntPoint(part1.Curve, part2.Curve, AngleHelper.ClampAround(single.First.Param, part1.Param), single.Second.Param);
				}
				if (part2.Curve.Parameterization.Form == ParamForm.Cyclic)
				{
					single = new CurveCurveIntPoint(part1.Curve, part2.Curve, single.First.Param, AngleHelper.ClampAround(single.Second.Param, part2.Param));
				}
				return single;
			}
			bool bestOnBoth = false;
			foreach (ICurveCurveIntPoint intersection in intersections)
			{
				double distance = (intersection.Point - part1.Point).MagnitudeSquared + (intersection.Point - part2.Point).MagnitudeSquared;
				bool onBoth = part1.TrimmedCurveOwner.ContainsPoint(intersection.Point) && part2.TrimmedCurveOwner.ContainsPoint(intersection.Point);
				if (!excludeIntersectionPoints || !onBoth)
				{
					// Replaces the best hit when there is none yet, when the new hit has the same
					// on-both status and is strictly closer, or when it lies on both owners and
					// the best does not.
					if (best == null || (onBoth == bestOnBoth && distance < bestDistance) || (!bestOnBoth && onBoth))
					{
						bestOnBoth = onBoth;
						bestDistance = distance;
						best = intersection;
					}
				}
			}
			if (best == null)
			{
				return null;
			}
			if (part1.Curve.Parameterization.Form == ParamForm.Cyclic)
			{
				best = new CurveCurveIntPoint(part1.Curve, part2.Curve, AngleHelper.ClampAround(best.First.Param, part1.Param), best.Second.Param);
			}
			if (part2.Curve.Parameterization.Form == ParamForm.Cyclic)
			{
				best = new CurveCurveIntPoint(part1.Curve, part2.Curve, best.First.Param, AngleHelper.ClampAround(best.Second.Param, part2.Param));
			}
			return best;
		}

		/// <summary>
		/// For a line, the rejector tests the segment's two end points; for any other curve it
		/// tests the bounding box with a 0.05 margin. True means the rejector has ruled out any
		/// intersection.
		/// </summary>
		private static bool QuickIntersectReject(IQuickIntersectRejectCurve quickRejector, ITrimmedCurve otherCurve, ILine lineOfOtherCurve)
		{
			if (lineOfOtherCurve != null)
			{
				if (quickRejector.QuickIntersectReject(otherCurve.StartPoint, otherCurve.EndPoint))
				{
					return true;
				}
			}
			else
			{
				Box boundingBox = otherCurve.GetBoundingBox(Matrix.Identity);
				if (quickRejector.QuickIntersectReject(boundingBox, 0.05))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Flattens intersection results to points. Point results pass through as they are. An
		/// overlap curve adds its start point, and also its end point unless the two are equal on
		/// curve1's parameterization. Other result kinds are dropped, and the order is kept.
		/// </summary>
		public static ICollection<ICurveCurveIntPoint> PostFilterIntersectionResults(IHasCurve curve1, IHasCurve curve2, ICollection<IIntersectionGeometry> results)
		{
			LazyList<ICurveCurveIntPoint> myResults = default(LazyList<ICurveCurveIntPoint>);
			foreach (IIntersectionGeometry result in results)
			{
				ICurveCurveIntPoint point = result as ICurveCurveIntPoint;
				if (point != null)
				{
					myResults.Add(point);
					continue;
				}
				CurveCurveIntersectionCurve overlap = result as CurveCurveIntersectionCurve;
				if (overlap != null)
				{
					myResults.Add(new CurveCurveIntPoint(curve1, curve2, overlap.StartParamOnFirst, overlap.StartParamOnSecond));
					if (!curve1.Parameterization.ClampedEqualParameters(overlap.StartParamOnFirst, overlap.EndParamOnFirst))
					{
						myResults.Add(new CurveCurveIntPoint(curve1, curve2, overlap.EndParamOnFirst, overlap.EndParamOnSecond));
					}
				}
			}
			return myResults.List;
		}

		/// <summary>
		/// Checks whether two curves contain the same intersection point between two known parameter values.
		/// IMPORTANT: this function assumes that the two parameters given correspond to a known intersection of the two curves. It only checks those parameters against the intervals of the trimmed curves.
		/// If the two parameters do not correspond to a known intersection, a false positive may be returned.
		/// </summary>
		/// <param name="curve1">First curve to consider.</param>
		/// <param name="curve2">Second curve to consider.</param>
		/// <param name="param1">Parameter reference in first curve.</param>
		/// <param name="param2">Parameter reference in second curve.</param>
		/// <returns>True if the two intersection references describe a valid common intersection point.</returns>
		public static bool ContainsIntersection(ITrimmedCurve curve1, ITrimmedCurve curve2, ref double param1, ref double param2)
		{
			IParameterization firstParameterization = curve1.Parameterization;
			IParameterization secondParameterization = curve2.Parameterization;
			Interval firstInterval = curve1.Interval;
			Interval secondInterval = curve2.Interval;
			// Project clamps each parameter into its curve's interval; a parameter the clamp
			// leaves unchanged lies on that trimmed curve.
			double projected1 = firstInterval.Project(param1, firstParameterization);
			double projected2 = secondInterval.Project(param2, secondParameterization);
			bool onFirst = firstParameterization.ClampedEqualParameters(param1, projected1);
			bool onSecond = secondParameterization.ClampedEqualParameters(param2, projected2);
			// Both on or both off: each parameter becomes its clamped value (unchanged when on),
			// and the result says whether both were on.
			if (onFirst == onSecond)
			{
				param1 = projected1;
				param2 = projected2;
				return onFirst;
			}
			// Only the first parameter is off. It is accepted if, after ClampAround, it lies
			// before the first curve's start and that start point lies on the second curve; both
			// parameters then snap to that shared point. The end is handled the same way. This
			// catches a hit just past a shared end point.
			if (!onFirst)
			{
				if (firstParameterization.ClampAround(param1, firstInterval.Start) < firstInterval.Start && curve2.ContainsPoint(curve1.StartPoint))
				{
					param1 = firstInterval.Start;
					param2 = curve2.ProjectPoint(curve1.StartPoint).Param;
					return true;
				}
				if (firstParameterization.ClampAround(param1, firstInterval.End) > firstInterval.End && curve2.ContainsPoint(curve1.EndPoint))
				{
					param1 = firstInterval.End;
					param2 = curve2.ProjectPoint(curve1.EndPoint).Param;
					return true;
				}
				return false;
			}
			// Mirror of the case above, for when only the second parameter lies outside its
			// curve's interval.
			if (secondParameterization.ClampAround(param2, secondInterval.Start) < secondInterval.Start && curve1.ContainsPoint(curve2.StartPoint))
			{
				param1 = curve1.ProjectPoint(curve2.StartPoint).Param;
				param2 = secondInterval.Start;
				return true;
			}
			if (secondParameterization.ClampAround(param2, secondInterval.End) > secondInterval.End && curve1.ContainsPoint(curve2.EndPoint))
			{
				param1 = curve1.ProjectPoint(curve2.EndPoint).Param;
				param2 = secondInterval.End;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Calls the sketch modeler directly, so it needs the same cast to succeed as
		/// GetSplitParams.
		/// </summary>
		public static ICollection<ICurveCurveIntPoint> IntersectCurves(IHasCurve curve1, IHasCurve curve2)
		{
			return ((Modeler.ISketchModeler)OblaLio.Modeler.DefaultModeler.Modeler).IntersectCurves(curve1, curve2);
		}

		/// <summary>
		/// Prepares two curves for intersection. Non-trimmed inputs with a finite parameterization
		/// are wrapped as full trimmed curves. A null return tells the caller to intersect
		/// firstTrimmedCurve and secondTrimmedCurve itself; a returned collection, even an empty
		/// one, is the final answer. An infinite input that is not a line gives an empty result.
		/// </summary>
		public static ICollection<IIntersectionGeometry> PreIntersectCurves(IHasCurve curve1, IHasCurve curve2, out ITrimmedCurve firstTrimmedCurve, out ITrimmedCurve secondTrimmedCurve)
		{
			firstTrimmedCurve = curve1 as ITrimmedCurve;
			secondTrimmedCurve = curve2 as ITrimmedCurve;
			bool firstInfinite = firstTrimmedCurve == null && curve1.Parameterization.IsInfinite;
			bool secondInfinite = secondTrimmedCurve == null && curve2.Parameterization.IsInfinite;
			if (!firstInfinite && firstTrimmedCurve == null)
			{
				firstTrimmedCurve = TrimmedCurve.Create(curve1.Curve);
			}
			if (!secondInfinite && secondTrimmedCurve == null)
			{
				secondTrimmedCurve = TrimmedCurve.Create(curve2.Curve);
			}
			// Both curves are finite, so there is no special case here.
			if (firstTrimmedCurve != null && secondTrimmedCurve != null)
			{
				return null;
			}
			if (firstInfinite && secondInfinite)
			{
				ILine firstLine = curve1.GetCurve<ILine>();
				ILine secondLine = curve2.GetCurve<ILine>();
				if (firstLine == null || secondLine == null)
				{
					return EmptyCollection<IIntersectionGeometry>.Default;
				}
				switch (CurvesHelper.TryIntersectLines(firstLine, secondLine, out var paramOnFirst, out var paramOnSecond))
				{
					case LineIntersection.Parallel:
						{
							// Parallel lines coincide only if they share an origin or their
							// origins differ along the line's direction; otherwise they do not
							// meet.
							if (firstLine.Origin != secondLine.Origin && !(firstLine.Origin - secondLine.Origin).Direction.IsParallelTo(firstLine.Direction))
							{
								return EmptyCollection<IIntersectionGeometry>.Default;
							}
							// For coincident lines, the overlap is confined to the line
							// parameterization's range: the second line's points at that range's
							// ends are projected onto the first and intersected with the range.
							// The result is an overlap curve with matching parameters on each
							// line.
							Interval range = Line.LineParameterization.Range;
							double from = firstLine.ProjectPoint(curve2.Evaluate(range.Start).Point).Param;
							double to = firstLine.ProjectPoint(curve2.Evaluate(range.End).Point).Param;
							Interval overlap = Interval.Intersect(Interval.CreatePositive(from, to), range, Accuracy.LengthAccuracy);
							if (overlap.IsEmpty)
							{
								return EmptyCollection<IIntersectionGeometry>.Default;
							}
							double startOnSecond = secondLine.ProjectPoint(firstLine.Evaluate(overlap.Start).Point).Param;
							double endOnSecond = secondLine.ProjectPoint(firstLine.Evaluate(overlap.End).Point).Param;
							return CollectionHelper.Create<IIntersectionGeometry>(new CurveCurveIntersectionCurve(firstLine, overlap.Start, startOnSecond, overlap.End, endOnSecond));
						}
					case LineIntersection.OK:
						return CollectionHelper.Create<IIntersectionGeometry>(new CurveCurveIntPoint(curve1, curve2, paramOnFirst, paramOnSecond));
					default:
						return EmptyCollection<IIntersectionGeometry>.Default;
				}
			}
			// An infinite line and a finite curve: the line is cut to where it crosses the finite
			// curve's bounding box, and null hands both trimmed curves back to the caller. A line
			// that misses the box gives an empty result.
			if (firstInfinite)
			{
				ILine firstLine = curve1.GetCurve<ILine>();
				if (firstLine == null)
				{
					return EmptyCollection<IIntersectionGeometry>.Default;
				}
				if (!secondTrimmedCurve.GetBoundingBox(Matrix.Identity).Intersect(firstLine, out var start, out var end))
				{
					return EmptyCollection<IIntersectionGeometry>.Default;
				}
				firstTrimmedCurve = TrimmedCurve.Create(new Line(firstLine), Interval.CreatePositive(start, end));
				return null;
			}
			if (secondInfinite)
			{
				ILine secondLine = curve2.GetCurve<ILine>();
				if (secondLine == null)
				{
					return EmptyCollection<IIntersectionGeometry>.Default;
				}
				if (!firstTrimmedCurve.GetBoundingBox(Matrix.Identity).Intersect(secondLine, out var start, out var end))
				{
					return EmptyCollection<IIntersectionGeometry>.Default;
				}
				secondTrimmedCurve = TrimmedCurve.Create(new Line(secondLine), Interval.CreatePositive(start, end));
				return null;
			}
			return null;
		}

		/// <summary>
		/// Tries shortcuts in order: two lines, point curves, quick rejection, overlap of
		/// coincident curves, zero-span curves, then composite curves. Returns null when none
		/// applies, so the caller runs the general intersection.
		/// </summary>
		public static ICollection<IIntersectionGeometry> PreIntersectTrimmedCurves(ITrimmedCurve curve1, ITrimmedCurve curve2)
		{
			ILine firstLine = curve1.GetCurve<ILine>();
			ILine secondLine = curve2.GetCurve<ILine>();
			if (firstLine != null && secondLine != null)
			{
				switch (CurvesHelper.TryIntersectLines(firstLine, secondLine, out var paramOnFirst, out var paramOnSecond))
				{
					case LineIntersection.OK:
						// The hit of the infinite lines counts only when each parameter lies
						// inside its trimmed interval within LengthAccuracy.
						if (curve1.Interval.Contains(paramOnFirst, Accuracy.LengthAccuracy) && curve2.Interval.Contains(paramOnSecond, Accuracy.LengthAccuracy))
						{
							return CollectionHelper.Create<IIntersectionGeometry>(new CurveCurveIntPoint(curve1, curve2, paramOnFirst, paramOnSecond));
						}
						return EmptyCollection<IIntersectionGeometry>.Default;
					case LineIntersection.Parallel:
						{
							// If the first line's origin is more than LengthAccuracy from the
							// second line, the points at the parameters from TryIntersectLines
							// must still meet, or there is no intersection.
							Point3D origin = firstLine.Origin;
							Point3D point = secondLine.ProjectPoint(origin).Point;
							Vector vector = origin - point;
							if (vector.MagnitudeSquared > Accuracy.LengthAccuracySquared)
							{
								ICurveEvaluation evaluationOnFirst = firstLine.Evaluate(paramOnFirst);
								ICurveEvaluation evaluationOnSecond = secondLine.Evaluate(paramOnSecond);
								if ((evaluationOnFirst.Point - evaluationOnSecond.Point).MagnitudeSquared > Accuracy.LengthAccuracySquared)
								{
									return EmptyCollection<IIntersectionGeometry>.Default;
								}
							}
							// The second segment's end points are projected onto the first line
							// and clipped to the first interval. The shared stretch is returned as
							// an overlap curve, and an empty stretch gives no result.
							double from = firstLine.ProjectPoint(curve2.StartPoint).Param;
							double to = firstLine.ProjectPoint(curve2.EndPoint).Param;
							Interval interval = Interval.Intersect(Interval.CreatePositive(from, to), curve1.Interval, Accuracy.LengthAccuracy);
							if (interval.IsEmpty)
							{
								return EmptyCollection<IIntersectionGeometry>.Default;
							}
							double startOnSecond = secondLine.ProjectPoint(firstLine.Evaluate(interval.Start).Point).Param;
							double endOnSecond = secondLine.ProjectPoint(firstLine.Evaluate(interval.End).Point).Param;
							return CollectionHelper.Create<IIntersectionGeometry>(new CurveCurveIntersectionCurve(firstLine, interval.Start, startOnSecond, interval.End, endOnSecond));
						}
					default:
						return EmptyCollection<IIntersectionGeometry>.Default;
				}
			}
			// A point curve lying on the other curve gives one hit, with parameter 0.0 on the
			// point curve.
			IPointCurve firstPointCurve = curve1.GetCurve<IPointCurve>();
			if (firstPointCurve != null)
			{
				if (curve2.ContainsPoint(firstPointCurve.Origin))
				{
					return new CurveCurveIntPoint[1] { new CurveCurveIntPoint(curve1, curve2, 0.0, curve2.ProjectPoint(firstPointCurve.Origin).Param) };
				}
				return EmptyCollection<IIntersectionGeometry>.Default;
			}
			IPointCurve secondPointCurve = curve2.GetCurve<IPointCurve>();
			if (secondPointCurve != null)
			{
				if (curve1.ContainsPoint(secondPointCurve.Origin))
				{
					return new CurveCurveIntPoint[1] { new CurveCurveIntPoint(curve1, curve2, curve1.ProjectPoint(secondPointCurve.Origin).Param, 0.0) };
				}
				return EmptyCollection<IIntersectionGeometry>.Default;
			}
			// secondLine is null unless curve2 is a line, and that decides whether the rejector
			// tests end points or the bounding box.
			IQuickIntersectRejectCurve firstRejector = curve1.GetCurve<IQuickIntersectRejectCurve>();
			if (firstRejector != null && QuickIntersectReject(firstRejector, curve2, secondLine))
			{
				return EmptyCollection<IIntersectionGeometry>.Default;
			}
			IQuickIntersectRejectCurve secondRejector = curve2.GetCurve<IQuickIntersectRejectCurve>();
			if (secondRejector != null && QuickIntersectReject(secondRejector, curve1, firstLine))
			{
				return EmptyCollection<IIntersectionGeometry>.Default;
			}
			// For coincident curves that overlap, each overlap interval on curve1 is mapped to
			// curve2 by projecting its evaluated end points.
			if (CurvesOverlap(curve1, curve2, out var intervalStart, out var intervalEnd))
			{
				ICurveEvaluation startEvaluation = curve1.Evaluate(intervalStart.Start);
				ICurveEvaluation projectedStart = curve2.ProjectPointToCurve(startEvaluation.Point);
				double startOnSecond = projectedStart.Param;
				double endOnSecond = curve2.ProjectPointToCurve(curve1.Evaluate(intervalStart.End).Point).Param;
				// A projected parameter within tolerance of curve2's interval is snapped onto that
				// interval, so its ends match the trimmed range exactly.
				double clampedStart = curve2.Interval.Project(startOnSecond, curve2.Parameterization);
				if (curve2.Parameterization.ClampedEqualParameters(clampedStart, startOnSecond))
				{
					startOnSecond = clampedStart;
				}
				double clampedEnd = curve2.Interval.Project(endOnSecond, curve2.Parameterization);
				if (curve2.Parameterization.ClampedEqualParameters(clampedEnd, endOnSecond))
				{
					endOnSecond = clampedEnd;
				}
				IParameterization parameterization = curve2.Parameterization;
				// On a periodic curve2, an overlap with real length whose ends project to the same
				// parameter is a full turn. One period is added to the start when the tangents are
				// opposed, otherwise to the end. Example: with period 2π, both ends at 0 and the
				// same sense give 0..2π.
				if (parameterization.IsPeriodic && curve1.Parameterization.CompareParameters(intervalStart.Start, intervalStart.End) != 0 && parameterization.CompareParameters(startOnSecond, endOnSecond) == 0)
				{
					Direction direction = startEvaluation.Tangent;
					if (direction.IsOppositeTo(projectedStart.Tangent))
					{
						startOnSecond += parameterization.Range.Span;
					}
					else
					{
						endOnSecond += parameterization.Range.Span;
					}
				}
				IIntersectionGeometry intersectionGeometry = new CurveCurveIntersectionCurve(curve1, intervalStart.Start, startOnSecond, intervalStart.End, endOnSecond);
				// A second overlap interval, which occurs when the overlap wraps the seam, gets
				// the same mapping and snapping but no period widening.
				if (!intervalEnd.IsEmpty)
				{
					startOnSecond = curve2.ProjectPointToCurve(curve1.Evaluate(intervalEnd.Start).Point).Param;
					endOnSecond = curve2.ProjectPointToCurve(curve1.Evaluate(intervalEnd.End).Point).Param;
					clampedStart = curve2.Interval.Project(startOnSecond, curve2.Parameterization);
					if (curve2.Parameterization.ClampedEqualParameters(clampedStart, startOnSecond))
					{
						startOnSecond = clampedStart;
					}
					clampedEnd = curve2.Interval.Project(endOnSecond, curve2.Parameterization);
					if (curve2.Parameterization.ClampedEqualParameters(clampedEnd, endOnSecond))
					{
						endOnSecond = clampedEnd;
					}
					IIntersectionGeometry endIntersectionGeometry = new CurveCurveIntersectionCurve(curve1, intervalEnd.Start, startOnSecond, intervalEnd.End, endOnSecond);
					return CollectionHelper.Create(intersectionGeometry, endIntersectionGeometry);
				}
				return CollectionHelper.Create(intersectionGeometry);
			}
			// A curve with zero span is handled as a point at its start.
			if (Accuracy.EqualDoubles(curve1.Interval.Span, 0.0))
			{
				if (curve2.ContainsPoint(curve1.StartPoint))
				{
					return CollectionHelper.Create(new IIntersectionGeometry[] { new CurveCurveIntPoint(curve1, curve2, curve1.Interval.Start, curve2.ProjectPoint(curve1.StartPoint).Param) });
				}
				return EmptyCollection<IIntersectionGeometry>.Default;
			}
			if (Accuracy.EqualDoubles(curve2.Interval.Span, 0.0))
			{
				if (curve1.ContainsPoint(curve2.StartPoint))
				{
					return CollectionHelper.Create(new IIntersectionGeometry[] { new CurveCurveIntPoint(curve1, curve2, curve1.ProjectPoint(curve2.StartPoint).Param, curve2.Interval.Start) });
				}
				return EmptyCollection<IIntersectionGeometry>.Default;
			}
			// A curve made of sub-curves is intersected one sub-curve at a time.
			if (curve1.SubCurves.Count > 0)
			{
				return GetCompositeCurveIntersections(curve1, curve2, reverse: false);
			}
			if (curve2.SubCurves.Count > 0)
			{
				return GetCompositeCurveIntersections(curve2, curve1, reverse: true);
			}
			return null;
		}

		/// <summary>
		/// Intersects each non-empty, non-zero sub-curve of curve1 with curve2, then re-measures
		/// curve1's parameters on curve1 itself by projecting each hit. reverse means the caller
		/// swapped the curves, so results are built with curve2 first to match the caller's order.
		/// </summary>
		private static List<IIntersectionGeometry> GetCompositeCurveIntersections(ITrimmedCurve curve1, ITrimmedCurve curve2, bool reverse)
		{
			List<IIntersectionGeometry> results = new List<IIntersectionGeometry>();
			List<ITrimmedCurve> overlapCurves = new List<ITrimmedCurve>();
			foreach (ITrimmedCurve subCurve in curve1.SubCurves)
			{
				if (!subCurve.Interval.IsEmpty && !subCurve.Interval.IsZero)
				{
					foreach (IIntersectionGeometry intersection in ((Modeler.ISketchModeler)OblaLio.Modeler.DefaultModeler.Modeler).Intersect(subCurve, curve2))
					{
						if (intersection is ICurveCurveIntPoint intPoint)
						{
							if (reverse)
							{
								results.Add(new CurveCurveIntPoint(curve2, curve1, intPoint.Second.Param, curve1.ProjectPoint(intPoint.Point).Param));
							}
							else
							{
								results.Add(new CurveCurveIntPoint(curve1, curve2, curve1.ProjectPoint(intPoint.Point).Param, intPoint.Second.Param));
							}
							continue;
						}
						if (intersection is CurveCurveIntersectionCurve overlap)
						{
							overlapCurves.Add(overlap.Curve);
							double startParam = curve1.ProjectPoint(overlap.Curve.StartPoint).Param;
							double endParam = curve1.ProjectPoint(overlap.Curve.EndPoint).Param;
							if (reverse)
							{
								// In reverse mode the overlap is oriented so that the first
								// curve's parameters run upward, swapping which end pairs with
								// which.
								if (Accuracy.CompareDoubles(overlap.EndParamOnSecond, overlap.StartParamOnSecond) == -1)
								{
									results.Add(new CurveCurveIntersectionCurve(curve2, overlap.EndParamOnSecond, endParam, overlap.StartParamOnSecond, startParam));
								}
								else
								{
									results.Add(new CurveCurveIntersectionCurve(curve2, overlap.StartParamOnSecond, startParam, overlap.EndParamOnSecond, endParam));
								}
							}
							else
							{
								results.Add(new CurveCurveIntersectionCurve(curve1, startParam, overlap.StartParamOnSecond, endParam, overlap.EndParamOnSecond));
							}
						}
					}
				}
			}
			// Drops point hits that lie on any overlap curve, since the overlap already covers
			// them. The i-- after RemoveAt keeps the loop on the entry that has moved into slot i.
			for (int i = 0; i < results.Count; i++)
			{
				if (results[i] is ICurveCurveIntPoint pointResult)
				{
					foreach (ITrimmedCurve overlapCurve in overlapCurves)
					{
						if (overlapCurve.ContainsPoint(pointResult.Point))
						{
							results.RemoveAt(i);
							i--;
							break;
						}
					}
				}
			}
			return results;
		}

		/// <summary>
		/// True only when an overlap exists and its first non-empty interval is longer than
		/// LengthAccuracy on trimCurve1's base curve. intervalStart is checked first, and
		/// intervalEnd only when intervalStart is empty.
		/// </summary>
		public static bool CurvesNonZeroOverlap(ITrimmedCurve trimCurve1, ITrimmedCurve trimCurve2, out Interval intervalStart, out Interval intervalEnd)
		{
			if (!CurvesOverlap(trimCurve1, trimCurve2, out intervalStart, out intervalEnd))
			{
				return false;
			}
			if (!intervalStart.IsEmpty)
			{
				return TrimmedCurve.Create(trimCurve1.Curve, intervalStart).Length > Accuracy.LengthAccuracy;
			}
			return !intervalEnd.IsEmpty && TrimmedCurve.Create(trimCurve1.Curve, intervalEnd).Length > Accuracy.LengthAccuracy;
		}

		/// <summary>
		/// Finds where two coincident curves overlap, as parameter intervals on trimmedCurve1.
		/// intervalEnd is filled only for periodic curves, when the overlap splits across the seam.
		/// Null inputs or non-coincident forms give false with both intervals empty.
		/// </summary>
		public static bool CurvesOverlap(ITrimmedCurve trimmedCurve1, ITrimmedCurve trimmedCurve2, out Interval intervalStart, out Interval intervalEnd)
		{
			if (trimmedCurve1 == null || trimmedCurve2 == null)
			{
				intervalEnd = (intervalStart = Interval.Empty);
				return false;
			}
			GeometryComparison comparison = trimmedCurve1.CompareGeometry(trimmedCurve2);
			if (!GeometryComparisonHelper.CoincidentForms(comparison))
			{
				intervalEnd = (intervalStart = Interval.Empty);
				return false;
			}
			IParameterization parameterization = trimmedCurve1.Parameterization;
			if (parameterization.IsPeriodic)
			{
				double period = parameterization.Range.Span;
				// Periodic curves whose periods differ beyond length tolerance are not treated as
				// overlapping.
				if (!Accuracy.EqualLengths(period, trimmedCurve2.Parameterization.Range.Span))
				{
					intervalEnd = (intervalStart = Interval.Empty);
					return false;
				}
				// The second curve covers a whole period, so the overlap is all of the first
				// curve's interval.
				if (TrimmedCurve.IsPeriodic(trimmedCurve2))
				{
					intervalStart = trimmedCurve1.Interval;
					intervalEnd = Interval.Empty;
				}
				else if (TrimmedCurve.IsPeriodic(trimmedCurve1))
				{
					ICurve baseCurve = trimmedCurve1.Curve;
					double from = baseCurve.ProjectPoint(trimmedCurve2.StartPoint).Param;
					double to = baseCurve.ProjectPoint(trimmedCurve2.EndPoint).Param;
					if (comparison == GeometryComparison.OppositeSense)
					{
						Variables.Swap(ref from, ref to);
					}
					intervalStart = parameterization.CreateInterval(from, to);
					intervalEnd = Interval.Empty;
				}
				else
				{
					// Both curves are partial arcs. The second span is moved by ClampMin so it
					// starts no earlier than the first's low end, and its high end is kept at or
					// above its start. It is then intersected with the first interval, and again
					// with that interval shifted by one period, to catch overlap past the seam;
					// that second hit is moved back by one period.
					ICurve baseCurve = trimmedCurve1.Curve;
					double startParam = baseCurve.ProjectPoint(trimmedCurve2.StartPoint).Param;
					double endParam = baseCurve.ProjectPoint(trimmedCurve2.EndPoint).Param;
					if (comparison == GeometryComparison.OppositeSense)
					{
						Variables.Swap(ref startParam, ref endParam);
					}
					Interval firstInterval = parameterization.CreateInterval(trimmedCurve1.Interval[0.0], trimmedCurve1.Interval[1.0]);
					Interval secondInterval = parameterization.CreateInterval(startParam, endParam);
					startParam = parameterization.ClampMin(secondInterval.Low, firstInterval.Low);
					endParam = parameterization.ClampMin(secondInterval.High, startParam);
					secondInterval = Interval.CreatePositive(startParam, endParam);
					intervalStart = Interval.Intersect(firstInterval, secondInterval, parameterization.Epsilon);
					intervalEnd = Interval.Intersect(new Interval(firstInterval.Low + period, firstInterval.High + period), secondInterval, parameterization.Epsilon);
					if (!intervalEnd.IsEmpty)
					{
						intervalEnd = new Interval(intervalEnd.Low - period, intervalEnd.High - period);
					}
					// Swaps so that intervalStart is non-empty whenever either interval is, and
					// holds the lower start when both are.
					if (intervalStart.IsEmpty)
					{
						if (!intervalEnd.IsEmpty)
						{
							Variables.Swap(ref intervalStart, ref intervalEnd);
						}
					}
					else if (!intervalEnd.IsEmpty && intervalEnd.Low < intervalStart.Low)
					{
						Variables.Swap(ref intervalStart, ref intervalEnd);
					}
				}
			}
			else
			{
				// Non-periodic case. The second curve's ends are projected onto the first. An end
				// counts as on the first curve only if its projection lands on the same point and
				// the tangents are parallel. The end is checked only when the start is not on the
				// curve.
				ICurveEvaluation secondStart = trimmedCurve2.EvalProportion(0.0);
				ICurveEvaluation secondEnd = trimmedCurve2.EvalProportion(1.0);
				ICurveEvaluation projectedStart = trimmedCurve1.ProjectPoint(secondStart.Point);
				ICurveEvaluation projectedEnd = trimmedCurve1.ProjectPoint(secondEnd.Point);
				double startParam = projectedStart.Param;
				double endParam = projectedEnd.Param;
				bool startOnCurve = projectedStart.Point == secondStart.Point;
				bool endOnCurve = projectedEnd.Point == trimmedCurve2.EndPoint;
				if (startOnCurve)
				{
					if (!projectedStart.Tangent.IsParallelTo(secondStart.Tangent, Accuracy.AngleAccuracy))
					{
						startOnCurve = false;
					}
					else if (Vector.Dot(projectedStart.Tangent, secondStart.Tangent) < 0.0)
					{
						Variables.Swap(ref startParam, ref endParam);
						Variables.Swap(ref startOnCurve, ref endOnCurve);
					}
				}
				else if (endOnCurve)
				{
					if (!projectedEnd.Tangent.IsParallelTo(secondEnd.Tangent, Accuracy.AngleAccuracy))
					{
						endOnCurve = false;
					}
					else if (Vector.Dot(projectedEnd.Tangent, secondEnd.Tangent) < 0.0)
					{
						Variables.Swap(ref startParam, ref endParam);
						Variables.Swap(ref startOnCurve, ref endOnCurve);
					}
				}
				intervalEnd = Interval.Empty;
				// Both ends on: the overlap is their span clipped to the first interval. One end
				// on: the overlap runs from that end to the matching end of the first curve.
				// Neither on: no overlap.
				if (startOnCurve && endOnCurve)
				{
					intervalStart = Interval.Intersect(parameterization.CreateInterval(startParam, endParam), trimmedCurve1.Interval, Accuracy.LengthAccuracy);
				}
				else if (!startOnCurve && !endOnCurve)
				{
					intervalStart = Interval.Empty;
				}
				else if (startOnCurve)
				{
					intervalStart = new Interval(startParam, trimmedCurve1.Interval.End);
				}
				else
				{
					intervalStart = new Interval(trimmedCurve1.Interval.Start, endParam);
				}
			}
			return !intervalStart.IsEmpty || !intervalEnd.IsEmpty;
		}

		/// <summary>
		/// Maps each result curve onto the original's parameters. added is what the results cover
		/// beyond the original, and subtracted is what they no longer cover. Fails as soon as one
		/// result is not coincident with the original.
		/// </summary>
		public static bool TryGetSimpleChange(ITrimmedCurve originalCurve, IEnumerable<ITrimmedCurve> resultCurves, out IntervalSet added, out IntervalSet subtracted)
		{
			List<Interval> intervals = new List<Interval>();
			foreach (ITrimmedCurve resultCurve in resultCurves)
			{
				if (!GeometryComparisonHelper.CoincidentForms(originalCurve, resultCurve))
				{
					return TryGetHelper.Failed(out added, out subtracted);
				}
				intervals.Add(MapInterval(resultCurve.Curve, originalCurve.Curve, resultCurve.Interval));
			}
			IntervalSet resultSet = new IntervalSet(originalCurve.Parameterization, intervals);
			IntervalSet originalSet = new IntervalSet(originalCurve.Parameterization, originalCurve.Interval);
			added = resultSet - originalSet;
			subtracted = originalSet - resultSet;
			return true;
		}

		/// <summary>
		/// Finds the parameter on track nearest the ray, and the distance from that track point to
		/// the ray. It checks, in order: line, circle, helix, composite curve, sub-curves,
		/// transformed edge, then a general fallback. With getAll false, a ray parallel to a line,
		/// or perpendicular to a circle's Direction, fails. Recursive calls always pass getAll
		/// false.
		/// </summary>
		public static bool TryGetParamOnTrack(ITrimmedCurve track, ILine ray, out double param, out double distance, bool getAll = false)
		{
			if (track == null)
			{
				return OblaLio.TryGetHelper.Failed(out param, out distance);
			}
			ILine line = track.GetGeometry<ILine>();
			if (line != null)
			{
				if (!getAll && ray.Direction.IsParallelTo(line.Direction))
				{
					return OblaLio.TryGetHelper.Failed(out param, out distance);
				}
				// GetPointOnTrack gives the line point nearest the ray; projecting it gives the
				// parameter, and distance is measured from it to its projection on the ray.
				ICurveEvaluation lineEvaluation = line.ProjectPoint(CurvesHelper.GetPointOnTrack(line, ray));
				distance = (ray.ProjectPoint(lineEvaluation.Point).Point - lineEvaluation.Point).Magnitude;
				param = lineEvaluation.Param;
				return true;
			}
			ICircle circle = track.GetGeometry<ICircle>();
			if (circle != null)
			{
				if (!getAll && ray.Direction.IsPerpendicularTo(circle.Direction))
				{
					return OblaLio.TryGetHelper.Failed(out param, out distance);
				}
				ICurveEvaluation circleEvaluation;
				// The ray meets the circle's plane and that point is projected onto the circle; a
				// ray that misses the plane projects its origin instead.
				if (!new Plane(circle.Origin, circle.DirZ).TryGetPointInPlane(ray, out var pointInPlane))
				{
					circleEvaluation = circle.ProjectPoint(ray.Origin);
				}
				else
				{
					circleEvaluation = circle.ProjectPoint(pointInPlane);
				}
				distance = (ray.ProjectPoint(circleEvaluation.Point).Point - circleEvaluation.Point).Magnitude;
				param = circleEvaluation.Param;
				return true;
			}
			IHelix helix = track.GetGeometry<IHelix>();
			if (helix != null && helix.GetModelerHelixCurve() is IModelerHelixCurve modelerHelixCurve && modelerHelixCurve.GetHelixData(out var origin, out var pitchPt, out var _, out var _, out var _, out var _, out var _, out var _, out var _))
			{
				Vector v = pitchPt - origin;
				ITrimmedCurve axisTrack = new LineSegment(origin - 9.0 * v, pitchPt + 9.0 * v);
				if (TryGetParamOnTrack(axisTrack, ray, out var axisParam, out var axisDistance, getAll: false))
				{
					Point3D axisPoint = axisTrack.Evaluate(axisParam).Point;
					ICurveEvaluation helixEvaluation = modelerHelixCurve.ProjectPoint(axisPoint);
					distance = (ray.ProjectPoint(helixEvaluation.Point).Point - helixEvaluation.Point).Magnitude;
					param = helixEvaluation.Param;
					return true;
				}
			}
			// Each segment is queried recursively and the one with the smallest distance, beyond
			// tolerance, wins. Its point is projected onto the whole composite, so the parameter
			// refers to the composite.
			if (track.Curve is ICompositeCurve compositeCurve)
			{
				double? bestDistance = null;
				Point3D bestPoint = Point3D.Origin;
				foreach (ITrimmedCurve segment in compositeCurve.Segments)
				{
					if (TryGetParamOnTrack(segment, ray, out var segmentParam, out var segmentDistance, getAll: false) && (!bestDistance.HasValue || Accuracy.LengthIsNegative(segmentDistance - bestDistance.Value)))
					{
						bestPoint = segment.Evaluate(segmentParam).Point;
						bestDistance = segmentDistance;
					}
				}
				if (!bestDistance.HasValue)
				{
					return OblaLio.TryGetHelper.Failed(out param, out distance);
				}
				param = compositeCurve.ProjectPoint(bestPoint).Param;
				distance = bestDistance.Value;
				return true;
			}
			// Same selection as for composite curves, over the track's sub-curves, with the
			// parameter re-taken on the track.
			if (track.SubCurves.Count > 0)
			{
				double? bestSubDistance = null;
				Point3D bestSubPoint = Point3D.Origin;
				foreach (ITrimmedCurve subCurve in track.SubCurves)
				{
					if (TryGetParamOnTrack(subCurve, ray, out var subParam, out var subDistance, getAll: false) && (!bestSubDistance.HasValue || Accuracy.LengthIsNegative(subDistance - bestSubDistance.Value)))
					{
						bestSubPoint = subCurve.Evaluate(subParam).Point;
						bestSubDistance = subDistance;
					}
				}
				if (!bestSubDistance.HasValue)
				{
					return OblaLio.TryGetHelper.Failed(out param, out distance);
				}
				param = track.ProjectPoint(bestSubPoint).Param;
				distance = bestSubDistance.Value;
				return true;
			}
			// Moves the ray into the master edge's frame with the inverse transform and queries
			// the master, so param refers to the master curve and distance is measured in that
			// frame.
			if (track is OblaLio.TransformedEdge masterEdge)
			{
				ray = ray.CreateTransformedCopy(masterEdge.Transform.Inverse);
				return TryGetParamOnTrack(masterEdge.Master, ray, out param, out distance, getAll: getAll);
			}
			// For a non-ACIS modeler, a polyline search is used. With ACIS, the ray is trimmed to
			// the projection of the bounding box inflated by 1.2, and the modeler finds the
			// closest span between them.
			if (!OblaLio.Modeler.DefaultModeler.IsAcis)
			{
				param = LegacyGetParam(track, ray, out distance);
			}
			else
			{
				Box box = track.GetBoundingBox(Matrix.Identity).Inflate(1.2);
				box.ProjectToLine(ray, out double t1, out double t2);
				Interval parameters = new Interval(t1, t2);
				if (!OblaLio.Modeler.DefaultModeler.Modeler.TryGetClosestSpan(TrimmedCurve.Create(ray, parameters), track, out var _, out var closestPoint, out distance))
				{
					return OblaLio.TryGetHelper.Failed(out param, out distance);
				}
				param = track.ProjectPointToCurve(closestPoint).Param;
			}
			return true;
		}

		/// <summary>
		/// Turns the track into a polyline and, for each segment, finds the point on that segment's
		/// infinite line nearest the ray, keeping the nearest overall. That point may lie past the
		/// segment; projecting it back onto the track fixes this. A degenerate segment uses its
		/// point as is. With fewer than two polyline points, the track's start is used.
		/// </summary>
		private static double LegacyGetParam(ITrimmedCurve track, ILine ray, out double distance)
		{
			Line line = new Line(ray.Origin, ray.Direction);
			double bestDistance = double.MaxValue;
			Point3D? bestPoint = null;
			Point3D[] polyline = track.GetPolyline(new PolylineAccuracy(0));
			for (int i = 0; i < polyline.Length - 1; i++)
			{
				Point3D pointOnTrack;
				if (polyline[i] == polyline[i + 1])
				{
					pointOnTrack = polyline[i];
				}
				else
				{
					Line segmentLine = new Line(polyline[i], (polyline[i + 1] - polyline[i]).Direction);
					pointOnTrack = CurvesHelper.GetPointOnTrack(segmentLine, line);
				}
				double magnitude = (line.ProjectPoint(pointOnTrack).Point - pointOnTrack).Magnitude;
				if (magnitude < bestDistance)
				{
					bestDistance = magnitude;
					bestPoint = pointOnTrack;
				}
			}
			ICurveEvaluation curveEvaluation;
			if (bestPoint.HasValue)
			{
				curveEvaluation = track.ProjectPoint(bestPoint.Value);
			}
			else
			{
				curveEvaluation = track.EvalProportion(0.0);
			}
			distance = (ray.ProjectPoint(curveEvaluation.Point).Point - curveEvaluation.Point).Magnitude;
			return curveEvaluation.Param;
		}

		/// <summary>
		/// Picks the intersection to use for two curve evaluations after the curves change. Neither
		/// evaluation on its curve: null. Exactly one off its curve: that evaluation is moved onto
		/// its new curve and accepted if the other new curve, untrimmed, contains it, pairing it
		/// with its projection there. Both on: a single intersection is returned; among several,
		/// the smallest total evaluator distance wins.
		/// </summary>
		public static ICurveCurveIntPoint GetBestIntersection(ITrimmedCurveEvaluation firstCurveEvaluation, ITrimmedCurveEvaluation secondCurveEvaluation, ITrimmedCurve newFirstCurve, ITrimmedCurve newSecondCurve, ICollection<ICurveCurveIntPoint> intersections)
		{
			if (!firstCurveEvaluation.IsOnCurve && !secondCurveEvaluation.IsOnCurve)
			{
				return null;
			}
			if (!firstCurveEvaluation.IsOnCurve)
			{
				if (!firstCurveEvaluation.IsValidFor(newFirstCurve))
				{
					return null;
				}
				ITrimmedCurveEvaluation clonedEvaluation = firstCurveEvaluation.Clone(newFirstCurve);
				ITrimmedCurve fullSecondCurve = TrimmedCurve.Create(newSecondCurve.Curve);
				if (!fullSecondCurve.ContainsPoint(clonedEvaluation.Point))
				{
					return null;
				}
				return new CurveCurveIntPoint(clonedEvaluation, fullSecondCurve.ProjectPoint(clonedEvaluation.Point));
			}
			if (!secondCurveEvaluation.IsOnCurve)
			{
				if (!secondCurveEvaluation.IsValidFor(newSecondCurve))
				{
					return null;
				}
				ITrimmedCurveEvaluation clonedEvaluation = secondCurveEvaluation.Clone(newSecondCurve);
				ITrimmedCurve fullFirstCurve = TrimmedCurve.Create(newFirstCurve.Curve);
				if (!fullFirstCurve.ContainsPoint(clonedEvaluation.Point))
				{
					return null;
				}
				return new CurveCurveIntPoint(fullFirstCurve.ProjectPoint(clonedEvaluation.Point), clonedEvaluation);
			}
			if (intersections.Count == 0)
			{
				return null;
			}
			if (intersections.Count == 1)
			{
				return intersections.First();
			}
			// Only EndPoint evaluations measure distance to the matching end of the new curve;
			// others add zero, so when neither is an EndPoint the first intersection wins.
			Func<ICurveCurveIntPoint, double> firstDistance = GetDistanceEvaluator(firstCurveEvaluation, newFirstCurve);
			Func<ICurveCurveIntPoint, double> secondDistance = GetDistanceEvaluator(secondCurveEvaluation, newSecondCurve);
			ICurveCurveIntPoint best = null;
			double bestDistance = double.PositiveInfinity;
			foreach (ICurveCurveIntPoint intersection in intersections)
			{
				double distance = firstDistance(intersection) + secondDistance(intersection);
				// LengthIsNegative on the difference requires a strictly smaller distance beyond
				// tolerance, so earlier entries win near-ties.
				if (best == null || Accuracy.LengthIsNegative(distance - bestDistance))
				{
					bestDistance = distance;
					best = intersection;
				}
			}
			return best;
		}

		private static Func<ICurveCurveIntPoint, double> GetDistanceEvaluator(ITrimmedCurveEvaluation point, ITrimmedCurve newCurve)
		{
			if (point is EndPoint curveEnd)
			{
				return (ICurveCurveIntPoint p) => (p.Point - (curveEnd.IsStart ? newCurve.StartPoint : newCurve.EndPoint)).Magnitude;
			}
			return (ICurveCurveIntPoint a) => 0.0;
		}

		/// <summary>
		/// Sorts the candidates and takes the lowest start and highest end with their labels. A
		/// missing side comes from freeLength measured off the other side, or else from the curve's
		/// own bound. Example: no end, start 2 and freeLength 3 give end 5; with no candidates and
		/// freeLength 4, end becomes 0 + 4 and start 4 - 4 = 0. Both ends are then clamped to the
		/// curve. Returns null when nothing changes.
		/// </summary>
		public static ITrimmedCurve RetrimCurve<TLabel>(ITrimmedCurve curve, CurveParameters<TLabel> newParameters, double? freeLength, out TLabel startLabel, out TLabel endLabel) where TLabel : class
		{
			newParameters.Sort();
			bool noStart = false;
			bool noEnd = false;
			Pair<double, TLabel> head;
			Pair<double, TLabel> tail;
			double start = 0.0;
			double end = 0.0;
			if (!ListHelper.TryGetHead(newParameters.StartParameters, out head))
			{
				noStart = true;
				startLabel = default(TLabel);
			}
			else
			{
				start = head.First;
				startLabel = head.Second;
			}
			if (!ListHelper.TryGetTail(newParameters.EndParameters, out tail))
			{
				noEnd = true;
				endLabel = default(TLabel);
			}
			else
			{
				end = tail.First;
				endLabel = tail.Second;
			}
			if (noEnd)
			{
				if (freeLength.HasValue)
				{
					end = start + freeLength.Value;
				}
				else
				{
					end = curve.Interval.End;
				}
			}
			if (noStart)
			{
				if (freeLength.HasValue)
				{
					start = end - freeLength.Value;
				}
				else
				{
					start = curve.Interval.Start;
				}
			}
			start = TrimmedCurve.Clamp(curve, start);
			end = TrimmedCurve.Clamp(curve, end);
			// Both ends match the current interval, so no new curve is built.
			if (Accuracy.EqualDoubles(start, curve.Interval.Start) && Accuracy.EqualDoubles(end, curve.Interval.End))
			{
				return null;
			}
			switch (curve.Parameterization.Type)
			{
				case ParamType.Arbitrary:
				case ParamType.Projected:
					// A reversed range on a line segment becomes a new segment from the start
					// point to the end point, keeping the labels. Other curves, or a segment whose
					// ends are equal, swap the ends and labels instead.
					if (end < start)
					{
						LineSegment lineSegment = curve as LineSegment;
						if (lineSegment != null && !Accuracy.EqualLengths(start, end))
						{
							return new LineSegment(lineSegment.Evaluate(start).Point, lineSegment.Evaluate(end).Point);
						}
						Variables.Swap(ref start, ref end);
						Variables.Swap(ref startLabel, ref endLabel);
					}
					break;
				default:
					// Parameterizations not listed above, such as periodic ones: an end below the
					// start, or more than a period away from it, is adjusted by ClampMin against
					// the start.
					if (end < start || Math.Abs(end - start) > curve.Parameterization.Period)
					{
						end = curve.Parameterization.ClampMin(end, start);
					}
					break;
				// Implicit parameterizations use the ends as they are.
				case ParamType.Implicit:
					break;
			}
			return TrimmedCurve.Create(curve.Curve, new Interval(start, end));
		}
	}
}
