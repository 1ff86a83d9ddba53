// Stand-in for the program's native geometry algorithms library (GeometryAlgorithms) behind its managed wrapper
// GeometryAlgorithmsWrapper.GAWrapper (not here): only the members 156's scripting calls. The control-hull turn
// angles and the quantile are worked out here in their plain form; the wart search of the native library is not
// rebuilt and finds nothing.
using System;
using OblaLio.Geometry;

namespace GeometryAlgorithmsWrapper
{
	public static class GAWrapper
	{
		/// <summary>
		/// The largest angle (radians) between consecutive legs of the polyline through the first count points;
		/// a turn next to a leg of zero length is not measured. False when no angle can be measured.
		/// </summary>
		public static bool PolylineMaxHullTurnAngle(int count, Point3D[] pts, ref double maxAngle)
		{
			bool measured = false;
			double max = 0.0;
			count = Math.Min(count, pts == null ? 0 : pts.Length);
			for (int i = 0; i + 2 < count; i++)
			{
				double angle;
				if (TurnAngle(pts[i], pts[i + 1], pts[i + 2], out angle))
				{
					max = measured ? Math.Max(max, angle) : angle;
					measured = true;
				}
			}

			if (measured)
			{
				maxAngle = max;
			}
			return measured;
		}

		/// <summary>
		/// The largest turn angle (radians) of the rows and columns of a numU x numV grid of points stored with U
		/// varying fastest (index u + numU * v). False when no angle can be measured.
		/// </summary>
		public static bool GridMaxHullTurnAngle(int numU, int numV, Point3D[] pts, ref double maxAngle)
		{
			if (pts == null || numU <= 0 || numV <= 0 || pts.Length < numU * numV)
			{
				return false;
			}

			bool measured = false;
			double max = 0.0;
			double value = 0.0;
			var line = new Point3D[Math.Max(numU, numV)];
			for (int v = 0; v < numV; v++)
			{
				for (int u = 0; u < numU; u++)
				{
					line[u] = pts[u + numU * v];
				}
				if (PolylineMaxHullTurnAngle(numU, line, ref value))
				{
					max = measured ? Math.Max(max, value) : value;
					measured = true;
				}
			}
			for (int u = 0; u < numU; u++)
			{
				for (int v = 0; v < numV; v++)
				{
					line[v] = pts[u + numU * v];
				}
				if (PolylineMaxHullTurnAngle(numV, line, ref value))
				{
					max = measured ? Math.Max(max, value) : value;
					measured = true;
				}
			}

			if (measured)
			{
				maxAngle = max;
			}
			return measured;
		}

		/// <summary>
		/// The native wart search is not here: nothing is found, the outputs are left as given.
		/// </summary>
		public static bool GridFindWarts(int numU, int numV, Point3D[] pts, ref int[] pullDegCount, ref Point3D[] ptSplit)
		{
			return false;
		}

		/// <summary>
		/// The value below which the given fraction (0 to 1) of the data lies, interpolated linearly between the
		/// sorted values. False for no data or a fraction outside 0 to 1.
		/// </summary>
		public static bool Quantile(double[] data, double quantile, ref double cutPoint)
		{
			if (data == null || data.Length == 0 || quantile < 0.0 || quantile > 1.0)
			{
				return false;
			}

			var sorted = (double[])data.Clone();
			Array.Sort(sorted);
			double position = quantile * (sorted.Length - 1);
			int below = (int)Math.Floor(position);
			int above = Math.Min(below + 1, sorted.Length - 1);
			cutPoint = sorted[below] + (sorted[above] - sorted[below]) * (position - below);
			return true;
		}

		static bool TurnAngle(Point3D a, Point3D b, Point3D c, out double angle)
		{
			angle = 0.0;
			double x1 = b.X - a.X, y1 = b.Y - a.Y, z1 = b.Z - a.Z;
			double x2 = c.X - b.X, y2 = c.Y - b.Y, z2 = c.Z - b.Z;
			double l1 = Math.Sqrt(x1 * x1 + y1 * y1 + z1 * z1);
			double l2 = Math.Sqrt(x2 * x2 + y2 * y2 + z2 * z2);
			if (l1 == 0.0 || l2 == 0.0)
			{
				return false;
			}

			double cos = (x1 * x2 + y1 * y2 + z1 * z2) / (l1 * l2);
			angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, cos)));
			return true;
		}
	}
}
