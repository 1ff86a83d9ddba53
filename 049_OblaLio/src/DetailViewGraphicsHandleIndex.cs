/*
 * Identifies one handle on a detail view boundary: a non-negative segment number for a curve
 * segment, or -1 with a point-handle kind for a point handle, while Empty has neither. Ordering
 * compares the segment number first, then the point kind, and handles and monikers use this
 * ordering as their test for equal indices.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
	[Serializable]
	public struct DetailViewGraphicsHandleIndex : IComparable, IComparable<DetailViewGraphicsHandleIndex>
	{
		// segmentIndex > -1 indicates a segment of the composite curve.
		public int segmentIndex;

		// segmentIndex == -1 && pointHandleType != null indicates point handles.
		public ExtensibleEnum<DetailViewBoundaryPointHandleType>? pointHandleType;

		public DetailViewGraphicsHandleIndex(int segmentIndex, ExtensibleEnum<DetailViewBoundaryPointHandleType>? pointHandleType)
		{
			this.segmentIndex = segmentIndex;
			this.pointHandleType = pointHandleType;
		}

		public bool IsEmpty
		{
			get
			{
				// Any negative segment number without a point kind counts as empty, not only the
				// -1 of Empty.
				return segmentIndex < 0 && pointHandleType == null;
			}
		}
		#region IComparable members
		public int CompareTo(object obj)
		{
			if (obj is DetailViewGraphicsHandleIndex)
				return CompareTo((DetailViewGraphicsHandleIndex)obj);
			// Throws for null and for any object that is not this struct.
			throw new ArgumentException();
		}

		#endregion
		#region IComparable<DetailViewGraphicsHandleIndex> members
		public int CompareTo(DetailViewGraphicsHandleIndex other)
		{
			// Example: (-1, Attachment) against (2, null) gives -1 from the segment numbers alone,
			// so point handles sort first; with equal segment numbers a null kind sorts first,
			// then kinds by integer value.
			int c = segmentIndex.CompareTo(other.segmentIndex);
			if (c != 0)
				return c;
			if (pointHandleType == null && other.pointHandleType == null)
				return 0;
			if (pointHandleType == null && other.pointHandleType != null)
				return -1;
			if (pointHandleType != null && other.pointHandleType == null)
				return 1;
			return ((int)(DetailViewBoundaryPointHandleType)pointHandleType.Value).CompareTo((int)(DetailViewBoundaryPointHandleType)other.pointHandleType.Value);
		}
		#endregion
		#region Statics
		public static readonly DetailViewGraphicsHandleIndex Empty = new DetailViewGraphicsHandleIndex(-1, null);
		#endregion
	}
}
