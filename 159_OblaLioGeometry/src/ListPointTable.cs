/*
 * Stores values under 3D points in a list sorted by each point's distance from a fixed reference
 * point, so a lookup by point only has to scan entries whose distance is within the length
 * tolerance of the query's. Add inserts each entry at its binary-searched position. Remove deletes
 * the first entry that matches point, value and distance band. WalkValues binary-searches to the
 * start of the band and yields each value whose point equals the query. Several values may share
 * one point, and the same pair may be added more than once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
namespace OblaLio.Geometry
{
	public class ListPointTable<TValue> : IPointTable<TValue>, IEnumerable<KeyValuePair<Point3D, TValue>>, IEnumerable
	{
		private struct Data
		{
			public double Distance
			{
				get;
				set;
			}

			public Point3D Point
			{
				get;
				set;
			}

			public TValue Value
			{
				get;
				set;
			}
		}

		private class SortComparer : IComparer<ListPointTable<TValue>.Data>
		{
			public static readonly ListPointTable<TValue>.SortComparer Default = new ListPointTable<TValue>.SortComparer();

			public int Compare(ListPointTable<TValue>.Data x, ListPointTable<TValue>.Data y)
			{
				return x.Distance.CompareTo(y.Distance);
			}
		}

		private readonly List<ListPointTable<TValue>.Data> list;

		/// <summary>
		/// Fixed reference point. Every entry is keyed by its distance to it, so equal points fall
		/// into one narrow distance band of the sorted list.
		/// </summary>
		private static readonly Point3D skyHook = new Point3D(0.2064109844, -0.0845358102, 0.1207675238);

		/// <summary>
		/// Set by Add and cleared either by Clear or by the sort in WalkValues.
		/// </summary>
		private bool dirty;

		public int Count
		{
			get
			{
				return this.list.Count;
			}
		}

		/// <summary>
		/// The default capacity is 50 entries; the list still grows beyond that.
		/// </summary>
		public ListPointTable() : this(50)
		{
		}

		public ListPointTable(int count)
		{
			this.list = new List<ListPointTable<TValue>.Data>(count);
		}

		private static double GetDistance(Point3D point)
		{
			return (point - ListPointTable<TValue>.skyHook).Magnitude;
		}

		public void Add(Point3D point, TValue value)
		{
			double distance = ListPointTable<TValue>.GetDistance(point);
			// BinarySearch returns the index of an equal distance or the bitwise complement of the
			// first larger one, so inserting there keeps distances ascending.
			int index = this.list.BinarySearch(new ListPointTable<TValue>.Data
			{
				Distance = distance
			}, ListPointTable<TValue>.SortComparer.Default);
			if (index < 0)
			{
				index = ~index;
			}
			this.list.Insert(index, new ListPointTable<TValue>.Data
			{
				Distance = distance,
				Point = point,
				Value = value
			});
			this.dirty = true;
		}

		public bool Remove(Point3D point, TValue value)
		{
			// Looks only in the distance band of the point, as WalkValues does.
			double dist = ListPointTable<TValue>.GetDistance(point);
			for (int i = 0; i < this.list.Count; i++)
			{
				ListPointTable<TValue>.Data data = this.list[i];
				if (Math.Abs(data.Distance - dist) <= Accuracy.LengthAccuracy && point == data.Point
					&& EqualityComparer<TValue>.Default.Equals(data.Value, value))
				{
					this.list.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		public void Clear()
		{
			this.list.Clear();
			this.dirty = false;
		}

		public IEnumerable<TValue> WalkValues(Point3D point)
		{
			if (this.dirty)
			{
				this.list.Sort(ListPointTable<TValue>.SortComparer.Default);
				this.dirty = false;
			}
			double dist = ListPointTable<TValue>.GetDistance(point);
			// Searching for dist minus the tolerance lands at the start of the band. With
			// tolerance t and dist 5, entries from 5−t up to 5+t are scanned, and only those whose
			// point equals the query are yielded.
			int pos = this.list.BinarySearch(new ListPointTable<TValue>.Data
			{
				Distance = dist - Accuracy.LengthAccuracy
			}, ListPointTable<TValue>.SortComparer.Default);
			if (pos < 0)
			{
				pos = ~pos;
			}
			while (pos < this.list.Count)
			{
				ListPointTable<TValue>.Data data = this.list[pos];
				if (data.Distance > dist + Accuracy.LengthAccuracy)
				{
					break;
				}
				if (point == data.Point)
				{
					yield return data.Value;
				}
				pos++;
			}
			yield break;
		}

		public IEnumerator<KeyValuePair<Point3D, TValue>> GetEnumerator()
		{
			// Pairs come out in stored order, which is ascending distance from the reference
			// point, not insertion order.
			return (from data in this.list
			select new KeyValuePair<Point3D, TValue>(data.Point, data.Value)).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
