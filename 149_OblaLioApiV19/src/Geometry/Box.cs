using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;
using Point3D = OblaLio.Geometry.Point3D;

namespace OblaLio.Api.V19.Geometry
{
	/// <summary>
	/// Represents a three-dimensional region.
	/// </summary>
	/// <isWriteable>false</isWriteable>
	[Serializable]
	[ScriptIntellisenseUsage(UsageFilter.Customization | UsageFilter.Script | UsageFilter.Share)]
	public struct Box : IEquatable<Box>
	{
		/// <summary>
		/// The wrapped geometry value. Empty is the default struct, so its subject is the default
		/// value of the underlying Box.
		/// </summary>
		private readonly global::OblaLio.Geometry.Box subject;

		/// <summary>
		/// An empty box.
		/// </summary>
		public static readonly Box Empty;

		private Box(global::OblaLio.Geometry.Box subject)
		{
			this.subject = subject;
		}

		private global::OblaLio.Geometry.Box Subject
		{
			// Reads of this instance go through the same Unwrap path that method arguments use.
			get { return Unwrap("this", this); }
		}

		internal static Box Wrap(global::OblaLio.Geometry.Box subject)
		{
			return new Box(subject);
		}

		internal static ICollection<Box> Wrap(ICollection<global::OblaLio.Geometry.Box> subjects)
		{
			return subjects.ToArray(w => Wrap(w));
		}

		internal static IList<Box> Wrap(IList<global::OblaLio.Geometry.Box> subjects)
		{
			return subjects.ToArray(w => Wrap(w));
		}

		internal static global::OblaLio.Geometry.Box Unwrap(string argName, Box wrapper)
		{
			return wrapper.subject;
		}

		internal static ICollection<global::OblaLio.Geometry.Box> Unwrap(string argName, ICollection<Box> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<global::OblaLio.Geometry.Box> Unwrap(string argName, IList<Box> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		#region IEquatable<Box> implementation

		/// <summary>
		/// Determines whether two instances of the object are equal.
		/// </summary>
		public static bool operator ==(Box a, Box b)
		{
			// Equality and the hash code both defer to the wrapped box. Two wrappers are equal
			// exactly when their subjects compare equal, which keeps == and GetHashCode
			// consistent.
			return a.Subject == b.Subject;
		}

		/// <summary>
		/// Determines whether two instances of the object are not equal.
		/// </summary>
		public static bool operator !=(Box a, Box b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Determines whether the specified object is an instance of the same type and is equal to the current object.
		/// </summary>
		public bool Equals(Box other)
		{
			return this == other;
		}

		/// <summary>
		/// Determines whether the specified object is an instance of the same type and is equal to the current object.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The type test comes before the cast, so null or an object of another type returns
			// false instead of throwing.
			return obj is Box && this == (Box) obj;
		}

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		public override int GetHashCode()
		{
			return Subject.GetHashCode();
		}

		#endregion

		/// <summary>Outputs a box that contains the given point.</summary>
		/// <param name="point">Point to be contained in the new box</param>
		/// <constructorParameter name="point" referTo="Point" />
		public static Box Create(Point point)
		{
			return Wrap(new global::OblaLio.Geometry.Box(Point.Unwrap("point", point)));
		}

		/// <summary>
		/// Fits a box to the <paramref name="points"/> specified.
		/// </summary>
		/// <param name="points">Points to be contained in the new box</param>
		/// <constructorParameter name="points" referTo="Point" />
		public static Box Create(params Point[] points)
		{
			// Each element is unwrapped under the argument name "points", the name of the params
			// array.
			return Wrap(new global::OblaLio.Geometry.Box(Array.ConvertAll(points, point => Point.Unwrap("points", point))));
		}

		/// <summary>
		/// Fits a box to the <paramref name="points"/> specified.
		/// </summary>
		/// <param name="points">Points to be contained in the new box</param>
		/// <constructorParameter name="points" referTo="Point" />
		public static Box Create(ICollection<Point> points)
		{
			// Copies the collection into an array and reuses the params overload, so both
			// overloads fit the box the same way.
			return Create(points.ToArray());
		}

		/// <summary>
		/// Determines if this object is representing an empty box.  Empty boxes are constructed with no arguments.  Or when performing a box union that has no area overlap.
		/// </summary>
		/// <isParameter>false</isParameter>
		public bool IsEmpty
		{
			get { return Subject.IsEmpty; }
		}

		/// <summary>
		/// Point at the center of the box.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Point Center
		{
			get { return Point.Wrap(Subject.Center); }
		}

		/// <summary>
		/// Outputs a vector containing the dimensions of a box.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Vector Size
		{
			get
			{
				// An empty box reports a zero vector without asking the wrapped box for its size.
				if (IsEmpty)
				{
					return Vector.Zero;
				}
				return Vector.Wrap(Subject.Size);
			}
		}

		/// <summary>
		/// Point at the lower left corner of the box.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Point MinCorner
		{
			get { return Point.Wrap(Subject.Minimum); }
		}

		/// <summary>
		/// Point at the upper right corner of the box.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Point MaxCorner
		{
			get { return Point.Wrap(Subject.Maximum); }
		}

		/// <summary>
		/// Returns an unordered set of points at the corners of the box.
		/// </summary>
		/// <isParameter>false</isParameter>
		public ICollection<Point> Corners
		{
			get
			{
				if (IsEmpty)
				{
					// An empty box has no corners, so the shared empty collection is returned.
					return EmptyCollection<Point>.Default;
				}

				// Corners of a degenerate box coincide. A box fitted to a single point yields one
				// corner, and a box flat in one axis yields four. The linear scan stays cheap
				// because there are at most eight corners.
				LazyList<Point3D> points = new LazyList<Point3D>();
				foreach (Point3D point in Subject.Corners)
				{
					// Duplicates are found with the Point3D equality operator, so only corners
					// equal under that operator are merged.
					if (CollectionContainsPoint(points.List, point) == false )
					{
						points.Add(point);
					}
				}
				return Point.Wrap(points.List);
			}
		}

		private static bool CollectionContainsPoint(ICollection<Point3D> collection, Point3D point)
		{
			foreach (Point3D p in collection)
			{
				if (p == point)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns whether the box contains the point.
		/// </summary>
		public bool ContainsPoint(Point point)
		{
			// An empty box contains no point. This is checked before the wrapped box is asked.
			if (IsEmpty)
			{
				return false;
			}
			return Subject.Contains(Point.Unwrap("point", point));
		}

		/// <summary>
		/// Returns whether the box intersects the plane.
		/// </summary>
		/// <param name="plane">Geometry.Plane to test</param>
		public bool IntersectsPlane(Plane plane)
		{
			return Subject.IntersectsPlane(Plane.Unwrap("plane", plane));
		}

		/// <summary>
		/// Returns a new box that is larger by radius extent, with the same center.
		/// </summary>
		/// <param name="extent">Amount to increase the box by. Box grows by this amount on each side</param>
		public Box Inflate(double extent)
		{
			return Wrap(Subject.Inflate(extent));
		}

		/// <summary>
		/// The union of two boxes. This operator does not merge boxes, but rather returns a new box that covers the extent of both boxes.
		/// </summary>
		/// <param name="first">First box to operate on</param>
		/// <param name="second">Second box to operate on</param>
		public static Box operator |(Box first, Box second)
		{
			// Union and intersection are computed entirely by the wrapped Box type, including how
			// empty operands are handled.
			return Wrap(global::OblaLio.Geometry.Box.Unite(Unwrap("first", first), Unwrap("second", second)));
		}

		/// <summary>
		/// Returns the intersection of two boxes.
		/// </summary>
		/// <param name="first">First box to operate on</param>
		/// <param name="second">Second box to operate on</param>
		public static Box operator &(Box first, Box second)
		{
			return Wrap(global::OblaLio.Geometry.Box.Intersect(Unwrap("first", first), Unwrap("second", second)));
		}
	}
}
