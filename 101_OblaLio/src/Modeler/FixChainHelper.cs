/*
 * Closes the gaps in chains of sketch curves and reports the curves that make up the result. The
 * public TryCloseSketchCurveChain groups the curves into chains and picks a gap tolerance from the
 * statistics of the open-chain end-point distances. It then merges open chains within that
 * tolerance and, at each remaining gap, either extends both neighbouring curves to where they meet
 * (ExtendSketchCurvesToIntersection) or inserts a bridging line segment. Whenever a curve is
 * replaced, the caller's dictionary is updated in place through a reverse map from curve to key,
 * so keys end up pointing at the new curves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	public static class FixChainHelper
	{
		/// <summary>
		/// Builds a wider trimmed copy of a curve so that an intersection beyond its current ends
		/// can be found. For a line, the infinite line is clipped to the other curve's bounding
		/// box, and that parameter range is widened by 15% of its span. Any other curve, or a line
		/// that misses the box or touches it in a single parameter, is returned over its full
		/// parameterization range rather than its trimmed interval.
		/// </summary>
		static ITrimmedCurve GetExtendedCurve(ITrimmedCurve curve, Box otherCurveBox)
		{
			ILine line = curve.GetCurve<ILine>();
			double low;
			double high;
			if ((line != null) && !otherCurveBox.IsEmpty && otherCurveBox.Intersect(line, out low, out high))
			{
				Interval opt = new Interval(low, high);
				if (!opt.IsZero)
				{
					opt = opt.Inflate(opt.Span * 0.15);
					return TrimmedCurve.Create(new Line(line.Origin, line.Direction), opt);
				}
			}
			return TrimmedCurve.Create(curve.Curve, curve.Parameterization.Range);
		}

		/// <summary>
		/// Retrims a curve so that it keeps the end away from the join and runs to trimParameter.
		/// The kept end is the interval start for a forward curve and the interval end for a
		/// reversed one. On a periodic curve, if the new interval and the old interval do not
		/// contain each other's midpoints, the new interval is taken the other way around the
		/// period. For example, old [1,2] with trim 0.2 on a circle gives [0.2,1], which fails both
		/// tests, so it becomes [1, 0.2+2π].
		/// </summary>
		static ITrimmedCurve ExtendCurveToParameter(ITrimmedCurve trimmedCurve, ICurve curve, bool isReversed, double trimParameter)
		{
			Interval trimInterval = Interval.CreatePositive(isReversed ? trimmedCurve.Interval.End : trimmedCurve.Interval.Start, trimParameter);
			if (trimmedCurve.Parameterization.IsPeriodic)
			{
				bool intrForwardContainsMid = trimInterval.Contains((trimmedCurve.Interval.Low + trimmedCurve.Interval.High) / 2);
				if (!intrForwardContainsMid)
				{
					bool intrReversedContainsMid = trimmedCurve.Interval.Contains((trimInterval.Low + trimInterval.High) / 2);
					if (!intrReversedContainsMid)
					{
						trimInterval = Interval.CreatePositive(trimInterval.High, trimInterval.Low + trimmedCurve.Parameterization.Period);
						return TrimmedCurve.Create(curve, trimInterval);
					}
				}
			}
			return TrimmedCurve.Create(curve, trimInterval);
		}

		/// <summary>
		/// Joins the end of curve1 to the start of curve2 (after applying the reversed flags) by
		/// extending or trimming both curves to a common point. The result holds exactly two
		/// curves, curve1's replacement first, or is empty when no joint is accepted.
		/// </summary>
		public static ICollection<ITrimmedCurve> ExtendSketchCurvesToIntersection(ITrimmedCurve curve1, ITrimmedCurve curve2, bool isReversed1, bool isReversed2)
		{
			{
				ICollection<ITrimmedCurve> result = new List<ITrimmedCurve>();
				Point3D start1 = isReversed1 ? curve1.EndPoint : curve1.StartPoint;
				Point3D end1 = isReversed1 ? curve1.StartPoint : curve1.EndPoint;
				Point3D start2 = isReversed2 ? curve2.EndPoint : curve2.StartPoint;
				Point3D end2 = isReversed2 ? curve2.StartPoint : curve2.EndPoint;
				ILine line1 = curve1.GetCurve<ILine>();
				ILine line2 = curve2.GetCurve<ILine>();
				if (line1 != null && line2 != null)
				{
					Point3D? pt = null;
					// Coincident lines have no single intersection, so the joint is taken halfway
					// between the two facing ends.
					if (GeometryComparisonHelper.CoincidentForms(line1, line2))
					{
						pt = Point3D.GetMidPoint(end1, start2);
					}
					else
					{
						// lines are not parallel, maybe they intersect near their end points.
						double param1;
						double param2;
						if (CurvesHelper.TryIntersectLines(line1, line2, out param1, out param2) == LineIntersection.OK)
						{
							Point3D intersectionPoint = curve1.Evaluate(param1).Point;
							// make sure intersection point is closer to both ends than the other ends are
							if (Accuracy.CompareLength((intersectionPoint - end1).Magnitude, (intersectionPoint - start1).Magnitude) == -1)
							{
								if (Accuracy.CompareLength((intersectionPoint - start2).Magnitude, (intersectionPoint - end2).Magnitude) == -1)
								{
									pt = intersectionPoint;
								}
							}
						}
					}
					if (pt.HasValue)
					{
						// extend a line segment from the original curve1 start to intersection point
						result.Add(isReversed1 ? LineSegment.Create(pt.Value, start1) : LineSegment.Create(start1, pt.Value));

						// extend a line segment from the intersection point to original curve2 end
						result.Add(isReversed2 ? LineSegment.Create(end2, pt.Value) : LineSegment.Create(pt.Value, end2));
					}

					return result;
				}

				// determine the intersection points between the two curves
				Predicate<ICurveCurveIntPoint> filter = p => p.Point != start1 || p.Point != end2;
				ITrimmedCurve workingCurve1 = curve1;
				ITrimmedCurve workingCurve2 = curve2;
				ICollection<ICurveCurveIntPoint> points = CollectionHelper.Filter(TrimHelper.IntersectCurves(curve1, curve2), filter);

				// If the trimmed curves do not meet, a second attempt uses lines clipped to the
				// other curve's box or full curve ranges. A third attempt applies only when both
				// curves are splines, and extends each parameter interval by a fifth of its span
				// on each side.
				if (points.Count == 0)
				{
					// in the case of no intersections between the two curves. Extend the curves and then proceed
					workingCurve1 = GetExtendedCurve(curve1, curve2.Curve.GetBoundingBox(curve2.Parameterization.Range));
					workingCurve2 = GetExtendedCurve(curve2, curve1.Curve.GetBoundingBox(curve1.Parameterization.Range));
					points = CollectionHelper.Filter(TrimHelper.IntersectCurves(workingCurve1, workingCurve2), filter);

					if (points.Count == 0)
					{
						ISpline splineCurve1 = workingCurve1.GetGeometry<ISpline>();
						ISpline splineCurve2 = workingCurve2.GetGeometry<ISpline>();
						if (splineCurve1 != null && splineCurve2 != null)
						{
							Interval intr1 = new Interval(workingCurve1.Interval.Low - Math.Abs(workingCurve1.Interval.Span) / 5, workingCurve1.Interval.High + Math.Abs(workingCurve1.Interval.Span) / 5);
							Interval intr2 = new Interval(workingCurve2.Interval.Low - Math.Abs(workingCurve2.Interval.Span) / 5, workingCurve2.Interval.High + Math.Abs(workingCurve2.Interval.Span) / 5);
							ICurve splineExtended1 = splineCurve1.Extend(intr1, false);
							ICurve splineExtended2 = splineCurve2.Extend(intr2, false);
							if (splineExtended1 != null && splineExtended2 != null)
							{
								workingCurve1 = OblaLio.Geometry.TrimmedCurve.Create(splineExtended1, splineExtended1.Parameterization.Range);
								workingCurve2 = OblaLio.Geometry.TrimmedCurve.Create(splineExtended2, splineExtended2.Parameterization.Range);
								points = CollectionHelper.Filter(TrimHelper.IntersectCurves(workingCurve1, workingCurve2), filter);
							}
						}
					}
				}

				if (points.Count == 0)
				{
					return result;
				}

				// find closest intersection point
				ICurveCurveIntPoint closestPoint = null;
				double closestDistance = 0;
				// Among all candidates, the one chosen has the smallest combined distance to
				// curve1's joining end and curve2's joining start.
				foreach (var point in points)
				{
					double d = (point.Point - end1).Magnitude + (point.Point - start2).Magnitude;
					if (closestPoint == null || Accuracy.CompareLength(d, closestDistance) == -1)
					{
						closestPoint = point;
						closestDistance = d;
					}
				}

				// check for intersection in middle of each curve. The curves shouldn't be touching at all
				if (closestPoint.Second.Point == end1 && closestPoint.First.Point == start2)
					return result;

				// extend curves
				if (closestPoint.Point != start1)
				{
					curve1 = ExtendCurveToParameter(curve1, workingCurve1.Curve, isReversed1, closestPoint.First.Param);
				}

				if (closestPoint.Point != start2)
				{
					// The flag is negated for curve2 so that ExtendCurveToParameter keeps curve2's
					// far end, end2, and moves its joining start.
					curve2 = ExtendCurveToParameter(curve2, workingCurve2.Curve, !isReversed2, closestPoint.Second.Param);
				}

				if (curve1 != null && curve2 != null)
				{
					// The retrimmed curves are accepted only if their new joining ends coincide
					// exactly. Otherwise nothing is returned and the caller falls back to a
					// bridging line.
					end1 = isReversed1 ? curve1.StartPoint : curve1.EndPoint;
					start2 = isReversed2 ? curve2.EndPoint : curve2.StartPoint;
					// check that curve segments actually intersect
					if (end1 != start2)
						return result;

					result.Add(curve1);
					result.Add(curve2);
				}

				return result;
			}
		}

		/// <summary>
		/// Points the key that held oldValue at newValue and moves the reverse entry to match. It
		/// does nothing if oldValue is not in the reverse map.
		/// </summary>
		static void ReplaceInDict<TKey, TValue>(IDictionary<TKey, TValue> dict, IDictionary<TValue, TKey> back, TValue oldValue, TValue newValue)
		{
			TKey key;
			if (!back.TryGetValue(oldValue, out key))
				return;
			dict[key] = newValue;
			back.Remove(oldValue);
			back[newValue] = key;
		}

		/// <summary>
		/// Estimates a gap tolerance from the distances between every pair of open-chain end
		/// points. Distances are sorted, and the largest relative jump (d[i+1]-d[i])/d[i] marks the
		/// boundary between small gaps and real separations. For example, distances 0.001, 0.002,
		/// 5, 6 give jump ratios 1, 2499 and 0.2. The chosen index is therefore 1, and the
		/// tolerance is just above 0.002, provided 2499 exceeds minimumRatio.
		/// </summary>
		static bool TryGetRecommendedGapDistance(IEnumerable<CurveChain> chains, int minimumRatio, out double gapDistance)
		{
			List<Point3D> points = new List<OblaLio.Geometry.Point3D>();
			foreach (CurveChain chain in chains)
			{
				if (!chain.IsClosed)
				{
					points.Add(chain.StartPoint);
					points.Add(chain.EndPoint);
				}
			}
			int n = points.Count * (points.Count - 1) / 2;
			// Fewer than two distinct end points produce zero or one distance, which is not enough
			// to find a jump.
			if (n < 2)
				return TryGetHelper.Failed(out gapDistance);

			bool add = false;
			if (n < 3)
			{
				add = true;
				++n;
			}
			double[] distances = new double[n];
			int index = 0;
			for (int i = 0; i < points.Count; ++i)
			{
				for (int j = i + 1; j < points.Count; ++j)
				{
					double d = (points[i] - points[j]).Magnitude;
					// The distance is floored so that the ratio below never divides by zero when
					// two end points coincide.
					if (d < Accuracy.DoubleAccuracy)
						d = Accuracy.DoubleAccuracy;
					distances[index++] = d;
				}
			}
			if (add)
				distances[n - 1] = Accuracy.LengthAccuracy;
			Array.Sort(distances);
			int k = -1;
			double ratio = 0;
			for (int i = 0; i < distances.Length - 1; ++i)
			{
				double r = (distances[i + 1] - distances[i]) / distances[i];
				if (k == -1 || Accuracy.CompareDoubles(r, ratio) == 1)
				{
					k = i;
					ratio = r;
				}
			}
			if (k != -1 && ratio > minimumRatio)
			{
				gapDistance = distances[k] + Accuracy.DoubleAccuracy;
				return true;
			}
			return TryGetHelper.Failed(out gapDistance);
		}

		/// <summary>
		/// Closes gaps in the given curves and returns every resulting curve, including closed
		/// chains that were already complete. Entries of trimmedCurves whose curves are extended
		/// are rewritten to the new curves. The curves must be distinct, because they become keys
		/// of a reverse dictionary, and Dictionary.Add throws on a duplicate.
		/// </summary>
		public static ICollection<ITrimmedCurve> TryCloseSketchCurveChain<T>(IDictionary<T, ITrimmedCurve> trimmedCurves, bool strictIntersect, bool createClosedChainsOnly, int minimumRatio)
		{
			if (trimmedCurves == null || trimmedCurves.Count == 0)
				return EmptyCollection<ITrimmedCurve>.Default;

			ICollection<CurveChain> chains = CurveChain.Create(trimmedCurves.Values, Accuracy.LengthAccuracy);
			double gapDistance;
			if (!TryGetRecommendedGapDistance(chains, minimumRatio, out gapDistance))
			{
				CurveChain[] nonClosed = chains.Where(c => !c.IsClosed).ToArray();
				// With a single open chain there are too few distances for a ratio, so the
				// tolerance falls back to the bounding-box diagonal divided by minimumRatio.
				if (nonClosed.Length == 1 && !CollectionHelper.GetFirstMember(nonClosed).IsClosed)
					return TryCloseSketchCurveChain(chains, trimmedCurves, strictIntersect, createClosedChainsOnly, Box.Create(trimmedCurves.Values, Matrix.Identity).Size.Magnitude / minimumRatio);
				// if no recommended distance can be calculated, do nothing
				return EmptyCollection<ITrimmedCurve>.Default;
			}
			return TryCloseSketchCurveChain(chains, trimmedCurves, strictIntersect, createClosedChainsOnly, gapDistance);
		}

		static ICollection<ITrimmedCurve> TryCloseSketchCurveChain<T>(ICollection<CurveChain> chains, IDictionary<T, ITrimmedCurve> trimmedCurves, bool strictIntersect, bool createClosedChainsOnly, double tol)
		{
			ICollection<ITrimmedCurve> result = new List<ITrimmedCurve>();
			List<CurveChain> nonClosed = new List<CurveChain>();
			foreach (CurveChain chain in chains)
			{
				if (!chain.IsClosed)
					nonClosed.Add(chain);
				else
					foreach (ITrimmedCurve curve in chain.Segments)
						result.Add(curve);
			}
			ICollection<CurveChain> merge = OblaLio.Geometry.CurveChain.Merge(nonClosed, tol);

			Dictionary<ITrimmedCurve, T> dict = new Dictionary<ITrimmedCurve, T>();
			foreach (KeyValuePair<T, ITrimmedCurve> originalPair in trimmedCurves)
				dict.Add(originalPair.Value, originalPair.Key);

			foreach (CurveChain chain in merge)
			{
				double gap = (chain.StartPoint - chain.EndPoint).Magnitude;
				// When only closed output is wanted and the chain's own ends are still at least
				// tol apart, the chain cannot be closed, so it is passed through unchanged.
				if (gap >= tol && createClosedChainsOnly)
				{
					foreach (ITrimmedCurve curve in chain.Segments)
						result.Add(curve);
					continue;
				}

				List<ITrimmedCurve> segments = new List<ITrimmedCurve>(chain.Segments);

				if (segments.Count == 1 && !createClosedChainsOnly)
				{
					foreach (ITrimmedCurve curve in chain.Segments)
						result.Add(curve);
					continue;
				}

				if (segments.Count == 1 && gap > Accuracy.LengthAccuracy)
				{
					IParameterization curveParam = segments[0].Parameterization;
                    // A single open periodic curve spanning more than half its period is closed by
                    // rebuilding it from its underlying curve. Any other single curve is closed
                    // with a chord from its end back to its start.
                    if (curveParam.IsPeriodic && segments[0].Interval.Span > curveParam.Period / 2 + curveParam.Epsilon)
                    {
                        ITrimmedCurve c = TrimmedCurve.Create(segments[0].Curve);
                        ReplaceInDict(trimmedCurves, dict, segments[0], c);
                        result.Add(c);
                    }
                    else
                    {
                        result.Add(segments[0]);
                        result.Add(LineSegment.Create(segments[0].EndPoint, segments[0].StartPoint));
                    }
					continue;
				}

				Dictionary<int, ITrimmedCurve> toAdd = new Dictionary<int, ITrimmedCurve>();
				for (int index = 0; index < segments.Count; ++index)
				{
					int next = (index + 1) % segments.Count;
					// The wrap-around step (last segment back to the first) is skipped for open
					// chains that are allowed to stay open.
					if (next == 0 && !createClosedChainsOnly && gap >= tol)
						break;

					ITrimmedCurve curve = segments[index];
					ITrimmedCurve nextCurve = segments[next];
					// The chain entry's Second flag marks a reversed segment, so point is this
					// segment's joining end and nextPoint is the next segment's joining start.
					Point3D point = chain[index].Second ? curve.StartPoint : curve.EndPoint;
					Point3D nextPoint = chain[next].Second ? nextCurve.EndPoint : nextCurve.StartPoint;
					if ((point - nextPoint).Magnitude <= Accuracy.LengthAccuracy)
						continue;

					bool skip = !strictIntersect;
					// Without strict intersection, a pair whose joining ends already lie on each
					// other's intersections is left alone. The exception is a two-segment chain
					// with a single intersection exactly at both joining ends, which is still
					// extended.
					if (skip)
					{
						// when their end points intersect, do not extend their curves
						ICollection<ICurveCurveIntPoint> curveIntPoints = TrimHelper.IntersectCurves(segments[index], segments[next]);
						bool hasTheTwoEndsIntersected = false;
						foreach (ICurveCurveIntPoint intPoint in curveIntPoints)
						{
							if (intPoint.First.Point == nextPoint && intPoint.Second.Point == point)
							{
								hasTheTwoEndsIntersected = true;
								break;
							}
						}
						if (!hasTheTwoEndsIntersected)
							skip = false;
						//if there are two segments and only two segments in the chain and they have exactly one intersection, which is the end point of the first curve and the start point of the second curve, connect them.
						else if (segments.Count == 2 && curveIntPoints.Count == 1)
						{
							Point3D intPoint = CollectionHelper.GetFirstMember(curveIntPoints).Point;
							if (intPoint == (chain[0].Second ? segments[0].StartPoint : segments[0].EndPoint))
							{
								if (intPoint == (chain[1].Second ? segments[1].EndPoint : segments[1].StartPoint))
								{
									skip = false;
								}
							}
						}
					}
					if (skip)
						continue;

					ICollection<ITrimmedCurve> newCurves = ExtendSketchCurvesToIntersection(curve, nextCurve, chain[index].Second, chain[next].Second);
					if (newCurves.Count > 0)
					{
						// Both replacements are written back into segments, so a later step,
						// including the wrap-around to segment 0, sees the extended curve.
						segments[index] = CollectionHelper.GetFirstMember(newCurves);
						segments[next] = CollectionHelper.GetLastMember(newCurves);
						ReplaceInDict(trimmedCurves, dict, curve, segments[index]);
						ReplaceInDict(trimmedCurves, dict, nextCurve, segments[next]);
						continue;
					}

					// Bridges are collected here rather than inserted at once, so that indices
					// stay valid during the loop.
					toAdd.Add(index, LineSegment.Create(point, nextPoint));
				}

				int toAddIndex = 0;
				foreach (var pair in toAdd)
				{
					// Each earlier insertion shifts the following segments by one position, so the
					// count of insertions so far is added to the key.
					segments.Insert(pair.Key + toAddIndex + 1, pair.Value);
					toAddIndex++;
				}

				foreach (ITrimmedCurve curve in segments)
					result.Add(curve);
			}

			return result;
		}
	}
}
