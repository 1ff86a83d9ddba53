using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.PolylineCurveFitter
{
	public class PolyHelper : IDisposable, IComparer<PolyHelper.SegmentPoint>
	{
		private SegmentPoint[] segmentPoints;

		private Segment[] segments;

		public List<Point3D[]> PolyList;

		private Point3D[] points;

		/// <summary>
		/// The offset sign carries the visited flag. Because points is 1-based, no offset is ever
		/// 0.
		/// </summary>
		public struct SegmentPoint
		{
			public static PolyHelper display;

			// Line Segment index into Segment array
			public int Id;

			// Offset of Point3D in points, negative means visisted.
			public int offset;

			public int Offset
			{
				get
				{
					if (offset <= 0)
					{
						return -offset;
					}
					return offset;
				}
			}

			public bool IsVisited
			{
				get
				{
					return offset < 0;
				}
			}

			public int Index
			{
				get
				{
					// Offsets are i+1, so odd offsets are segment start points (Index 1 → its P0
					// sits at the other end) and even offsets are end points.
					return Offset % 2;
				}
			}

			public override string ToString()
			{
				return string.Format("Id: {0}, Point: {1}, Other: {2}, Offset: {3}", new object[]
				{
					Id,
					display.points[Offset],
					(Index == 0) ? display.segments[Id].P1 : display.segments[Id].P0,
					offset
				});
			}
		}

		public struct Segment
		{
			// Index of the segmentPoint on each side
			public int P0;

			public int P1;

			public override string ToString()
			{
				return string.Format("P0: {0}, P1: {1}", this.P0, this.P1);
			}
		}

		public PolyHelper()
		{
		}

		/// <summary>
		/// The input is read as pairs of points, each pair one segment. Connected segments are
		/// chained into polylines and stored in PolyList.
		/// </summary>
		public void Build(List<Point3D> input)
		{
			int count = input.Count;
			PolyHelper.SegmentPoint.display = this;

			// Copy the points to the array for compare
			this.points = new Point3D[count + 1];
			input.CopyTo(this.points, 1);

			// Create a structure for each inidivual point of each segment
			this.segmentPoints = new PolyHelper.SegmentPoint[count];
			this.segments = new PolyHelper.Segment[count];

			for (int i = 0; i < count; i++)
			{
				this.segmentPoints[i].Id = i / 2;
				this.segmentPoints[i].offset = i + 1;
			}

			// Sort the Segment Point structures based on their Point3D
			Array.Sort<PolyHelper.SegmentPoint>(this.segmentPoints, this);

			// Cache away the index of each segmentPoint in Segments
			for (int i = 0; i < count; i++)
			{
				if (this.segmentPoints[i].Index == 0)
				{
					this.segments[this.segmentPoints[i].Id].P0 = i;
				}
				else
				{
					this.segments[this.segmentPoints[i].Id].P1 = i;
				}
			}

			this.PolyList = new List<Point3D[]>();
			List<Point3D> list = new List<Point3D>(count);

			// For each Segment Point, find all the segments connectedd to this
			for (int i = 0; i < count; i++)
			{
				int p = i;
				if (this.segmentPoints[p].offset > 0)
				{
					Point3D pnt = this.points[this.segmentPoints[p].Offset];
					list.Add(pnt);
					while (true)
					{
						// Index of the point on the other end of this segment
						int q = (this.segmentPoints[p].Index == 0) ? this.segments[this.segmentPoints[p].Id].P1 : this.segments[this.segmentPoints[p].Id].P0;

						// Pull the offset and set it to negative meaning visited
						Point3D point = this.points[this.segmentPoints[q].Offset];
						// Zero-length steps add no point. When a chain of fewer than three points
						// returns to its start, the loop stops so that a single segment is not
						// emitted twice.
						if (point != pnt)
						{
							if (list.Count < 3 && point == list[0])
							{
								this.segmentPoints[p].offset = -this.segmentPoints[p].Offset;
								p = q;
								this.segmentPoints[p].offset = -this.segmentPoints[p].Offset;
								break;
							}

							list.Add(point);
							pnt = point;
						}

						this.segmentPoints[p].offset = -this.segmentPoints[p].offset;
						p = q;

						// Scan backwards for a potential double back where two similarly sloped segments only differ by distance.
						int behindCount = 0;
						// Counts unvisited coincident entries before q, up to two. Two of them
						// means a junction of three or more segments, so the chain stops there.
						while (behindCount < 2 && q > 0 && !this.segmentPoints[q - 1].IsVisited && this.points[this.segmentPoints[q - 1].Offset] == pnt)
						{
							behindCount++;
							q--;
						}
						if (behindCount == 2)
						{
							this.segmentPoints[p].offset = -this.segmentPoints[p].offset;
							break;
						}

						// Scan ahead for a potential double back where two similarly sloped segments only differ by distance.
						int ahead = p;
						int aheadCount = 0;
						while (aheadCount < 2 && ahead < count - 1 && !this.segmentPoints[ahead + 1].IsVisited && this.points[this.segmentPoints[ahead + 1].Offset] == pnt)
						{
							ahead++;
							aheadCount++;
						}

						// If we found the same number on both sides, this is the back and forth case we are avoiding
						if (aheadCount == 2 || aheadCount == behindCount)
						{
							this.segmentPoints[p].offset = -this.segmentPoints[p].offset;
							break;
						}

						// If we didn't find it before, mark the the new id found forward to be found.
						if (behindCount == 0)
						{
							q = ahead;
						}
						this.segmentPoints[p].offset = -this.segmentPoints[p].offset;
						p = q;
					}

					// Single-point chains are discarded.
					if (list.Count > 1)
					{
                        Point3D[] array = new Point3D[list.Count];

                        list.CopyTo(array);

                        this.PolyList.Add(array);
                    }
					list.Clear();
				}
			}

            // join polylines that share a start point
			for (int i = 0; i < this.PolyList.Count - 1; i++)
			{
				Point3D[] polyA = PolyList[i];
				Point3D[] polyB = PolyList[i + 1];
                Point3D[] polyC = i < PolyList.Count - 2 ? PolyList[i + 2] : null;
				if (polyA[0] == polyB[0] && 
                    (polyC == null || polyA[0] != polyC[0]))
				{
					Point3D[] joined = new Point3D[polyA.Length + polyB.Length - 1];
					int index = 0;
                    int j;

                    for (j = polyB.Length - 1; j > 0; j--)
                    {
                        joined[index++] = polyB[j];
                    }
                    while (j < polyA.Length)
                    {
                        joined[index++] = polyA[j++];
                    }

                    PolyList[i] = joined;
					PolyList.RemoveAt(i + 1);
				}
			}
            // Drops the work arrays. SegmentPoint.ToString uses points through the static display
            // field and fails after Build.
            points = null; 
            segmentPoints = null;
            segments = null;
		}

		/// <summary>
		/// Compares points axis by axis with LengthAccuracy tolerance. Near-equal points sort as
		/// equal, although the tolerance is not transitive.
		/// </summary>
		public int Compare(PolyHelper.SegmentPoint x, PolyHelper.SegmentPoint y)
		{
			Point3D point3D = this.points[x.Offset];
			Point3D point3D2 = this.points[y.Offset];

			if (point3D.X < point3D2.X - Accuracy.LengthAccuracy)
			{
				return -1;
			}

			if (point3D.X > point3D2.X + Accuracy.LengthAccuracy)
			{
				return 1;
			}

			if (point3D.Y < point3D2.Y - Accuracy.LengthAccuracy)
			{
				return -1;
			}

			if (point3D.Y > point3D2.Y + Accuracy.LengthAccuracy)
			{
				return 1;
			}

			if (point3D.Z < point3D2.Z - Accuracy.LengthAccuracy)
			{
				return -1;
			}

			if (point3D.Z > point3D2.Z + Accuracy.LengthAccuracy)
			{
				return 1;
			}

			return 0;
		}

		public void Dispose()
		{
			if (this.points != null)
			{
				this.points = null;
			}
		}
	}
}
