/*
 * Orders polyline points in two ways. SortG sorts points by where they project on an edge's curve.
 * Sort chains two-point segments end to end. Sort hands segments to Add over repeated passes, and
 * Add grows one chain held in _connectedList by attaching a segment at either end, reversing it
 * when only its other end matches. Once a pass attaches nothing, Sort reads the chain's points out
 * in order.
 */
using System.Collections.Generic;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point = OblaLio.Api.V23.Geometry.Point;
using Interval = OblaLio.Geometry.Interval;
using ITrimmedCurve = OblaLio.Geometry.ITrimmedCurve;
using Accuracy = OblaLio.Geometry.Accuracy;

namespace OblaLio.Api.V23
{
	internal class SegmentSorter
	{
		/// <summary>
		/// Chain of segments built up by Add, with each segment's P1 meeting the next segment's P0;
		/// a new sorter starts with it empty.
		/// </summary>
		private List<Segment> _connectedList = new List<Segment>();

		/// <summary>
		/// Sort the points of a polyline based on the parameterization of the modelerEdge
		/// </summary>
		/// <param name="modelerEdge"> The edge instance contains reference curve which provides the parameter information</param>
		/// <param name="polyLine"> An unordered polyline</param>
		/// <returns>An ordered Point list correspond to the polyline</returns>
		public ICollection<Point> SortG(IEdge modelerEdge, ICollection<Point3D> polyLine)
		{
			ICollection<Point> points = new List<Point>();

			var curve = modelerEdge.Curve;

			// Returns null rather than an empty list when the edge has no curve.
			if (curve == null)
			{
				return null;
			}

			IParameterization paramCurve = ((IHasCurve)curve).Parameterization;
			Interval eo = ((ITrimmedCurve)modelerEdge).Interval;

			SortedDictionary<double, Point3D> sortedLines = new SortedDictionary<double, Point3D>();

			foreach (var point in polyLine)
			{
				double pointParam = ((IHasCurve)curve).ProjectPoint(point).Param;

				// For periodic curves, the projected parameter can fall a period outside the edge
				// interval. For example, with an interval of [0, 6.28] and a period of 6.28, a
				// parameter of -0.5 becomes 5.78, and 6.2805 snaps to 6.28.
				if (paramCurve.IsPeriodic)
				{
					double tol = 0.001;
					if (System.Math.Abs(pointParam - eo.Low) < tol)
					{
						pointParam = eo.Low;
					}
					else if (System.Math.Abs(pointParam - eo.High) < tol)
					{
						pointParam = eo.High;
					}
					else if (pointParam < eo.Low)
					{
						double tolParam = pointParam + paramCurve.Period;
						if (tolParam < eo.High)
						{
							pointParam = tolParam;
						}
					}
					else if (pointParam > eo.High)
					{
						double tolParam = pointParam - paramCurve.Period;
						if (tolParam > eo.Low)
						{
							pointParam = tolParam;
						}
					}

					// Snaps again after the period shift, so a shifted value landing within 0.001
					// of an end uses that end exactly.
					if (System.Math.Abs(pointParam - eo.Low) < tol) pointParam = eo.Low;
					if (System.Math.Abs(pointParam - eo.High) < tol) pointParam = eo.High;
				}

				// Keyed by parameter, so two points with the same parameter keep only the later
				// one, and iteration yields them in increasing parameter order.
				sortedLines[pointParam] = point;
			}

			foreach (var point in sortedLines)
			{
				points.Add(Point.Create(point.Value.X, point.Value.Y, point.Value.Z));
			}
			return points;
		}

		public List<Point> Sort(Point3D[] points)
		{
			var transformedlist = new List<Point>(points.Length);

			var indexes = new List<int>();
			List<Segment> list = new List<Segment>();
			Point3D point;

			// Expects an even number of points; each consecutive pair forms one segment.
			for (int i = 0; i < points.Length; i += 2)
				list.Add(new Segment(points[i], points[i + 1]));

			// Segments that fail to attach in one pass are retried in the next. For example, with
			// segments AB, CD and BC, pass one chains AB and BC, and pass two adds CD to give A,
			// B, C, D. Segments still unattached when a pass adds nothing are left out of the
			// result.
			do
			{
				indexes.Clear();

				int index = -1;
				foreach (Segment segment in list)
				{
					index++;
					if (Add(segment))
						indexes.Add(index);
				}

				List<Segment> unconnected = new List<Segment>();
				for (int i = 0; i < list.Count; i++)
				{
					if (!indexes.Contains(i))
						unconnected.Add(list[i]);
				}

				list.Clear();
				list.AddRange(unconnected);
			}
			while (indexes.Count > 0);

			// Emits each segment's start point and then the last segment's end point, so n chained
			// segments give n + 1 points.
			foreach (Segment segment in _connectedList)
				transformedlist.Add(Point.Create(segment.P0.X, segment.P0.Y, segment.P0.Z));

			point = CollectionHelper.GetLastMember(_connectedList).P1;
			transformedlist.Add(Point.Create(point.X, point.Y, point.Z));

			return transformedlist;
		}


		private bool Add(Segment segment)
		{
			if (_connectedList.Count == 0)
			{
				_connectedList.Add(segment);
				return true;
			}

			Point3D p0 = CollectionHelper.GetFirstMember(_connectedList).P0;
			Point3D p1 = CollectionHelper.GetLastMember(_connectedList).P1;

			// Checks run in a fixed order: prepend if the segment ends at the chain start, then
			// append if it starts at the chain end, then append or prepend the segment reversed.
			// Matches use squared distance against the squared length accuracy.
			if (Point3D.GetDistanceSquaredOfTwoPoints(p0, segment.P1) <= Accuracy.LengthAccuracySquared)
			{
				_connectedList.Insert(0, segment);
				return true;
			}

			if (Point3D.GetDistanceSquaredOfTwoPoints(p1, segment.P0) <= Accuracy.LengthAccuracySquared)
			{
				_connectedList.Add(segment);
				return true;
			}

			if (Point3D.GetDistanceSquaredOfTwoPoints(p1, segment.P1) <= Accuracy.LengthAccuracySquared)
			{
				_connectedList.Add(new Segment(segment.P1, segment.P0));
				return true;
			}

			if (Point3D.GetDistanceSquaredOfTwoPoints(p0, segment.P0) <= Accuracy.LengthAccuracySquared)
			{
				_connectedList.Insert(0, new Segment(segment.P1, segment.P0));
				return true;
			}

			return false;
		}

		private struct Segment
		{
			internal Point3D P0;
			internal Point3D P1;

			public Segment(Point3D p0, Point3D p1)
			{
				P0 = p0;
				P1 = p1;
			}
		}
	}
}
