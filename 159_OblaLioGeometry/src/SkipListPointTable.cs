/*
 * Stores point and value pairs in a skip list keyed by each point's distance from one fixed
 * reference point, so a lookup by point scans only a narrow band of keys. Add and Remove both
 * compute that distance and wrap the pair in a Data entry, and removal needs the same point and an
 * equal value. WalkValues walks from the key minus LengthAccuracy, stops past the key plus
 * LengthAccuracy, and yields values whose point equals the query.
 */
namespace OblaLio.Geometry
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using OblaLio.Collections;

	/// <summary>
	/// A unit implementation for the IPointTable that uses a basic implementation of a lazy
	/// insert SkipList.
	/// </summary>
	public class SkipListPointTable<TValue> : IPointTable<TValue>
	{
		private readonly SkipList<Data> skipList;
		private struct Data
		{
			public double Distance { get; set; }
			public Point3D Point { get; set; }
			public TValue Value { get; set; }
		}
		private class SortComparer : IComparer<Data>
		{
			public static readonly SortComparer Default = new SortComparer();

			int IComparer<Data>.Compare(Data x, Data y)
			{
				return x.Distance.CompareTo(y.Distance);
			}
		}
		private class MatchComparer : IEqualityComparer<Data>
		{
			public static readonly MatchComparer Default = new MatchComparer();
			private static readonly IEqualityComparer<TValue> valueComparer = EqualityComparer<TValue>.Default;

			bool IEqualityComparer<Data>.Equals(Data x, Data y)
			{
				// Matches on point and value, so the same point may hold several different values
				// as separate entries.
				return x.Point == y.Point && valueComparer.Equals(x.Value, y.Value);
			}

			int IEqualityComparer<Data>.GetHashCode(Data obj)
			{
				return valueComparer.GetHashCode(obj.Value);
			}
		}
		/// <summary>
		/// Every key is measured from this one point: equal points always get equal keys, while
		/// distinct points at the same distance share a key and are told apart only by point
		/// equality.
		/// </summary>
		private static readonly Point3D skyHook = new Point3D(0.2064109844, -0.0845358102, 0.1207675238);

		public SkipListPointTable()
			: this(50)
		{
		}
		public SkipListPointTable(int capacity)
		{
			skipList = new SkipList<Data>(capacity, SortComparer.Default, MatchComparer.Default);
		}

		private static double GetDistance(Point3D point)
		{
			var d = point - skyHook;
			return d.Magnitude;
		}
		public void Add(Point3D point, TValue value)
		{
			var d = new Data
			{
				Distance = GetDistance(point),
				Point = point,
				Value = value,
			};
			skipList.Add(d);
		}
		public bool Remove(Point3D point, TValue value)
		{
			var d = new Data
			{
				Distance = GetDistance(point),
				Point = point,
				Value = value,
			};
			return skipList.Remove(d);
		}
		public int Count => skipList.Count;
		public void Clear()
		{
			skipList.Clear();
		}
		public IEnumerable<TValue> WalkValues(Point3D point)
		{
			var targetDist = GetDistance(point);
			var minDist = targetDist - Accuracy.LengthAccuracy;
			var maxDist = targetDist + Accuracy.LengthAccuracy;
			// The probe sets only Distance, which is all SortComparer reads.
			foreach (var itr in skipList.WalkFrom(new Data { Distance = minDist }))
			{
				if (itr.Distance > maxDist) break;
				// The distance band only narrows candidates.
				if (point == itr.Point)
					yield return itr.Value;
			}
		}
		public IEnumerator<KeyValuePair<Point3D, TValue>> GetEnumerator()
		{
			return skipList.Select(data => new KeyValuePair<Point3D, TValue>(data.Point, data.Value)).GetEnumerator();
		}
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
