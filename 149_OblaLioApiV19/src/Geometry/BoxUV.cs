using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
	/// <summary>
	/// Represents a two-dimensional region of parameter space.
	/// </summary>
	/// <isWriteable>false</isWriteable>
	[Serializable]
	public struct BoxUV : IEquatable<BoxUV>
	{
		/// <summary>
		/// The wrapped parameter-space box. Empty is the default struct, so its subject is the
		/// default value of the underlying BoxUV.
		/// </summary>
		private readonly global::OblaLio.Geometry.BoxUV subject;

		/// <summary>
		/// An empty box.
		/// </summary>
		public static readonly BoxUV Empty;

		private BoxUV(global::OblaLio.Geometry.BoxUV subject)
		{
			this.subject = subject;
		}

		private global::OblaLio.Geometry.BoxUV Subject
		{
			// Reads of this instance go through the same Unwrap path that method arguments use.
			get { return Unwrap("this", this); }
		}

		internal static BoxUV Wrap(global::OblaLio.Geometry.BoxUV subject)
		{
			return new BoxUV(subject);
		}

		internal static ICollection<BoxUV> Wrap(ICollection<global::OblaLio.Geometry.BoxUV> subjects)
		{
			return subjects.ToArray(w => Wrap(w));
		}

		internal static IList<BoxUV> Wrap(IList<global::OblaLio.Geometry.BoxUV> subjects)
		{
			return subjects.ToArray(w => Wrap(w));
		}

		internal static global::OblaLio.Geometry.BoxUV Unwrap(string argName, BoxUV wrapper)
		{
			return wrapper.subject;
		}

		internal static ICollection<global::OblaLio.Geometry.BoxUV> Unwrap(string argName, ICollection<BoxUV> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		internal static IList<global::OblaLio.Geometry.BoxUV> Unwrap(string argName, IList<BoxUV> wrappers)
		{
			return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
		}

		#region IEquatable<BoxUV> implementation

		/// <summary>
		/// Determines whether two instances of the object are equal.
		/// </summary>
		public static bool operator ==(BoxUV a, BoxUV b)
		{
			// Equality and the hash code both defer to the wrapped box, which keeps == and
			// GetHashCode consistent.
			return a.Subject == b.Subject;
		}

		/// <summary>
		/// Determines whether two instances of the object are not equal.
		/// </summary>
		public static bool operator !=(BoxUV a, BoxUV b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Determines whether the specified object is an instance of the same type and is equal to the current object.
		/// </summary>
		public bool Equals(BoxUV other)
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
			return obj is BoxUV && this == (BoxUV) obj;
		}

		/// <summary>
		/// Returns a hash code for the current object.
		/// </summary>
		public override int GetHashCode()
		{
			return Subject.GetHashCode();
		}

		#endregion

		/// <summary>
		/// Instantiates a new box.
		/// </summary>
		/// <constructorParameter name="rangeU" referTo="Interval" />
		/// <constructorParameter name="rangeV" referTo="Interval" />
		public static BoxUV Create(Interval rangeU, Interval rangeV)
		{
			return Wrap(new global::OblaLio.Geometry.BoxUV(Interval.Unwrap("rangeU", rangeU), Interval.Unwrap("rangeV", rangeV)));
		}

		/// <summary>
		/// Outputs a box that contains the given points.
		/// </summary>
		/// <param name="points">Points to be contained in the new box</param>
		/// <constructorParameter name="points" referTo="PointUV" />
		public static BoxUV Create(ICollection<PointUV> points)
		{
			// The minimum U and minimum V are taken independently, so the corners need not be
			// input points. For example, (0,5) and (3,1) give the corners (0,1) and (3,5). An
			// empty collection makes Min and Max throw, so there is no empty-box result here.
			ParamUV minParam = new ParamUV(points.Min(point => point.U), points.Min(point => point.V));
			ParamUV maxParam = new ParamUV(points.Max(point => point.U), points.Max(point => point.V));
			return Wrap(new global::OblaLio.Geometry.BoxUV(minParam, maxParam));
		}

		/// <summary>
		/// Outputs a box that contains the given points.
		/// </summary>
		/// <param name="points">Points to be contained in the new box</param>
		/// <constructorParameter name="points" referTo="PointUV" />
		public static BoxUV Create(params PointUV[] points)
		{
			// Casting the array reuses the collection overload without copying it.
			return Create((ICollection<PointUV>) points);
		}

		/// <summary>
		/// Whether the box is empty.
		/// </summary>
		/// <isParameter>false</isParameter>
		public bool IsEmpty
		{
			get { return Subject.IsEmpty; }
		}

		/// <summary>
		/// Gets the range of the U parameter.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Interval RangeU
		{
			get { return Interval.Wrap(Subject.IntervalU); }
		}

		/// <summary>
		/// Gets the range of the V parameter.
		/// </summary>
		/// <isParameter>false</isParameter>
		public Interval RangeV
		{
			get { return Interval.Wrap(Subject.IntervalV); }
		}

		/// <summary>
		/// Point at the center of the box.
		/// </summary>
		/// <isParameter>false</isParameter>
		public PointUV Center
		{
			get { return PointUV.Wrap(Subject.Center); }
		}

		/// <summary>
		/// Determines whether the parameters are within the parameter bounds of the surface.
		/// </summary>
		public bool ContainsParam(PointUV param)
		{
			return Subject.Contains(PointUV.Unwrap("param", param));
		}

		/// <summary>
		/// Moves the box by the specified amount.
		/// </summary>
		/// <param name="box"></param>
		/// <param name="vec"></param>
		public static BoxUV operator +(BoxUV box, VectorUV vec)
		{
			// The same offset is added to both ends of each range, so widths stay unchanged. For
			// example, U range [1,3] with vec.U = 2 becomes [3,5].
			Interval newIntervalU = Interval.Create(box.RangeU.Start + vec.U, box.RangeU.End + vec.U);
			Interval newIntervalV = Interval.Create(box.RangeV.Start + vec.V, box.RangeV.End + vec.V);

			return Create(newIntervalU, newIntervalV);
		}

		/// <summary>
		/// Moves the box by the specified amount.
		/// </summary>
		/// <param name="box"></param>
		/// <param name="vec"></param>
		public static BoxUV operator -(BoxUV box, VectorUV vec)
		{
			// Subtraction is addition of the negated vector, so both operators share one
			// translation path.
			return box + (-vec);
		}

		/// <summary>
		/// The union of two boxes. This operator does not merge boxes, but rather returns a new box that covers the extent of both boxes.
		/// </summary>
		/// <param name="first">First box to operate on</param>
		/// <param name="second">Second box to operate on</param>
		public static BoxUV operator |(BoxUV first, BoxUV second)
		{
			return Wrap(global::OblaLio.Geometry.BoxUV.Unite(Unwrap("first", first), Unwrap("second", second)));
		}

		/// <summary>
		/// Returns the intersection of two boxes.
		/// </summary>
		/// <param name="first">First box to operate on</param>
		/// <param name="second">Second box to operate on</param>
		public static BoxUV operator &(BoxUV first, BoxUV second)
		{
			return Wrap(global::OblaLio.Geometry.BoxUV.Intersect(Unwrap("first", first), Unwrap("second", second), 0.0, 0.0));
		}
	}
}
