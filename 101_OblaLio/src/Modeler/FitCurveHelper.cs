using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	/// <summary>
	/// Joins curves into chains and fits chains or polylines with lines, arcs or splines within a
	/// tolerance.
	/// </summary>
	public static class FitCurveHelper
	{
		/// <summary>Which curve kinds a fit may produce.</summary>
		public enum FitMethod
		{
			Lines,
			Arcs,
			Splines,
			LinesAndArcs,
			LinesAndSplines,
			/// <summary>Lines and arcs; each arc starts tangent to the curve before it.</summary>
			LinesAndArcsTangentize,
			/// <summary>Lines only, through the polyline of each chain.</summary>
			Simple,
			/// <summary>Lines only, as Simple.</summary>
			Bisector,
		}

		/// <summary>
		/// Groups the curves into chains joined end to end (within the length accuracy). Each chain
		/// runs in one direction: a curve that meets its neighbour the other way round is reversed.
		/// <paramref name="chainCurveToSourceCurve"/> maps each curve of the chains to the curve it
		/// came from.
		/// </summary>
		public static ICollection<IList<ITrimmedCurve>> GetChains(ITrimmedCurve[] curves,
			out MultiValueDictionary<ITrimmedCurve, ITrimmedCurve> chainCurveToSourceCurve)
		{
			chainCurveToSourceCurve = new MultiValueDictionary<ITrimmedCurve, ITrimmedCurve>();
			var chains = new List<IList<ITrimmedCurve>>();
			var unused = new List<ITrimmedCurve>(curves.Where(c => c != null).Distinct());

			while (unused.Count > 0)
			{
				var first = unused[0];
				unused.RemoveAt(0);
				var chain = new List<ITrimmedCurve> { first };
				chainCurveToSourceCurve.Add(first, first);

				// Extend at the end, then at the start, until no curve meets either end.
				bool extended = true;
				while (extended && !IsClosedChain(chain))
				{
					extended = false;
					for (int i = 0; i < unused.Count; i++)
					{
						var source = unused[i];
						var end = chain[chain.Count - 1].EndPoint;
						var start = chain[0].StartPoint;
						ITrimmedCurve joined = null;
						bool atEnd = true;
						if (Meet(end, source.StartPoint))
							joined = source;
						else if (Meet(end, source.EndPoint))
							joined = TrimmedCurve.ReverseTrimmedCurve(source);
						else if (Meet(start, source.EndPoint))
						{
							joined = source;
							atEnd = false;
						}
						else if (Meet(start, source.StartPoint))
						{
							joined = TrimmedCurve.ReverseTrimmedCurve(source);
							atEnd = false;
						}

						if (joined == null)
							continue;

						unused.RemoveAt(i);
						if (atEnd)
							chain.Add(joined);
						else
							chain.Insert(0, joined);
						chainCurveToSourceCurve.Add(joined, source);
						extended = true;
						break;
					}
				}

				chains.Add(chain);
			}

			return chains;
		}

		/// <summary>
		/// Fits the chain (curves joined end to end) with curves of the given method, each within
		/// <paramref name="tolerance"/> of the chain.
		/// </summary>
		/// <param name="tangentPoints">When given, receives the joints where a fitted arc was made
		/// tangent to the curve before it.</param>
		public static IList<ITrimmedCurve> FitChain(this IList<ITrimmedCurve> chain, double tolerance, FitMethod method,
			ICollection<Point3D> tangentPoints = null)
		{
			// Polylines are sampled ten times finer than the fit tolerance.
			var accuracy = new PolylineAccuracy(PolylineAccuracy.DefaultAngularError, tolerance / 10.0, 0.0);
			var points = new List<Point3D>();
			foreach (var curve in chain)
			{
				foreach (var point in curve.GetPolyline(accuracy))
				{
					if (points.Count == 0 || !Meet(points[points.Count - 1], point))
						points.Add(point);
				}
			}

			return FitPolyline(points, tolerance, method, tangentPoints);
		}

		/// <summary>
		/// Fits the polyline with curves of the given method, each within <paramref name="tolerance"/>
		/// of the points it stands for. The points are split where no single curve fits them.
		/// </summary>
		/// <param name="tangentPoints">When given, receives the joints where a fitted arc was made
		/// tangent to the curve before it.</param>
		public static IList<ITrimmedCurve> FitPolyline(IEnumerable<Point3D> polyline, double tolerance, FitMethod method,
			ICollection<Point3D> tangentPoints = null)
		{
			var points = new List<Point3D>();
			foreach (var point in polyline)
			{
				if (points.Count == 0 || !Meet(points[points.Count - 1], point))
					points.Add(point);
			}

			var result = new List<ITrimmedCurve>();
			if (points.Count < 2)
				return result;

			FitRange(points, 0, points.Count - 1, tolerance, method, tangentPoints, result);
			return result;
		}

		private static void FitRange(IList<Point3D> points, int first, int last, double tolerance, FitMethod method,
			ICollection<Point3D> tangentPoints, List<ITrimmedCurve> result)
		{
			int farthest;
			var curve = FitSingle(points, first, last, tolerance, method, result, out farthest);
			if (curve != null || last - first < 2)
			{
				if (curve == null)
					curve = new LineSegment(points[first], points[last]);
				if (method == FitMethod.LinesAndArcsTangentize && result.Count > 0 && !(curve is LineSegment))
					tangentPoints?.Add(points[first]);
				result.Add(curve);
				return;
			}

			// No single curve fits: split at the point farthest from the plainest fit and fit both
			// halves in order.
			FitRange(points, first, farthest, tolerance, method, tangentPoints, result);
			FitRange(points, farthest, last, tolerance, method, tangentPoints, result);
		}

		/// <summary>
		/// The first curve the method allows that fits the points first..last within tolerance, or
		/// null; <paramref name="farthest"/> is the inner point farthest from the chord.
		/// </summary>
		private static ITrimmedCurve FitSingle(IList<Point3D> points, int first, int last, double tolerance,
			FitMethod method, List<ITrimmedCurve> fittedBefore, out int farthest)
		{
			// A closed run has no chord: split it in the middle.
			if (Meet(points[first], points[last]))
			{
				farthest = (first + last) / 2;
				return null;
			}

			var line = new LineSegment(points[first], points[last]);
			double lineDeviation = Deviation(line, points, first, last, out farthest);
			if (farthest < 0)
				farthest = (first + last) / 2;

			bool lines = method != FitMethod.Arcs && method != FitMethod.Splines;
			bool arcs = method == FitMethod.Arcs || method == FitMethod.LinesAndArcs || method == FitMethod.LinesAndArcsTangentize;
			bool splines = method == FitMethod.Splines || method == FitMethod.LinesAndSplines;

			if (lines && lineDeviation <= tolerance)
				return line;

			if (arcs && last - first >= 2)
			{
				ITrimmedCurve arc;
				if (method == FitMethod.LinesAndArcsTangentize && fittedBefore.Count > 0)
					arc = ArcFactory.CreateTangentArc(TrimmedCurve.EndTangentOut(fittedBefore[fittedBefore.Count - 1]),
						points[first], points[last]);
				else
					arc = ArcFactory.CreateThreePointArc(points[first], points[last], points[(first + last) / 2]);
				int unused;
				if (arc != null && Deviation(arc, points, first, last, out unused) <= tolerance)
					return arc;
			}

			if (splines)
			{
				var range = new List<Point3D>();
				for (int i = first; i <= last; i++)
					range.Add(points[i]);
				var spline = SplineCurve.InterpolateCubic(range);
				if (spline != null)
				{
					var trimmed = TrimmedCurve.Create(spline);
					int unused;
					if (Deviation(trimmed, points, first, last, out unused) <= tolerance)
						return trimmed;
				}
			}

			// A curve of two points only fits as a chord: with arcs only or splines only, the
			// chord stands in.
			if (last - first < 2 && lineDeviation <= tolerance)
				return line;

			return null;
		}

		/// <summary>The largest distance of points first..last from the curve, and the inner point where it lies.</summary>
		private static double Deviation(ITrimmedCurve curve, IList<Point3D> points, int first, int last, out int farthest)
		{
			double max = 0.0;
			double maxInner = -1.0;
			farthest = -1;
			for (int i = first; i <= last; i++)
			{
				var eval = curve.ProjectPointToCurve(points[i]);
				double distance = eval == null ? double.MaxValue : (eval.Point - points[i]).Magnitude;
				max = Math.Max(max, distance);
				if (i > first && i < last && distance > maxInner)
				{
					maxInner = distance;
					farthest = i;
				}
			}

			return max;
		}

		private static bool IsClosedChain(List<ITrimmedCurve> chain)
		{
			return Meet(chain[chain.Count - 1].EndPoint, chain[0].StartPoint);
		}

		private static bool Meet(Point3D a, Point3D b)
		{
			return (a - b).Magnitude <= Accuracy.LengthAccuracy;
		}
	}
}
