using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    /// Value wrapper around the kernel's UV box, following the same wrap, unwrap and equality
    /// pattern as Box.
    /// </summary>
    [Serializable]
    public struct BoxUV : IEquatable<BoxUV>
    {
        private readonly OblaLio.Geometry.BoxUV subject;
        
        /// <summary>
        /// Never assigned, so it holds default(BoxUV) and wraps a default-initialized kernel box.
        /// </summary>
        public static readonly BoxUV Empty;
        
        private BoxUV(OblaLio.Geometry.BoxUV subject) => this.subject = subject;

        private OblaLio.Geometry.BoxUV Subject => Unwrap("this", this);

        internal static BoxUV Wrap(OblaLio.Geometry.BoxUV subject) => new BoxUV(subject);

        internal static ICollection<BoxUV> Wrap(ICollection<OblaLio.Geometry.BoxUV> subjects) => CollectionHelper.ToArray(subjects, (OblaLio.Geometry.BoxUV subject) => { return Wrap(subject); });

        internal static IList<BoxUV> Wrap(IList<OblaLio.Geometry.BoxUV> subjects) => CollectionHelper.ToArray(subjects, (OblaLio.Geometry.BoxUV subject) => { return Wrap(subject); });

        /// <summary>
        /// A struct cannot be null, so the field is returned as is. argName only matches the shared
        /// call shape.
        /// </summary>
        internal static OblaLio.Geometry.BoxUV Unwrap(string argName, BoxUV wrapper) => wrapper.subject;

        internal static ICollection<OblaLio.Geometry.BoxUV> Unwrap(string argName, ICollection<BoxUV> wrappers) => CollectionHelper.ToArray(wrappers, (BoxUV wrapper) => { return Unwrap(argName, wrapper); });

        internal static IList<OblaLio.Geometry.BoxUV> Unwrap(string argName, IList<BoxUV> wrappers) => CollectionHelper.ToArray(wrappers, (BoxUV wrapper) => { return Unwrap(argName, wrapper); });

        /// <summary>
        /// Equals and GetHashCode route through the wrapped box, so they agree with this operator.
        /// </summary>
        public static bool operator ==(BoxUV a, BoxUV b) => a.Subject == b.Subject;

        public static bool operator !=(BoxUV a, BoxUV b) => !(a == b);

        public bool Equals(BoxUV other) => this == other;

        public override bool Equals(object obj) => obj is BoxUV && this == (BoxUV)obj;

        public override int GetHashCode() => Subject.GetHashCode();

        /// <summary>
        /// Creates a box between the given two intervals.
        /// </summary>
        /// <param name="rangeU">The first U interval.</param>
        /// <param name="rangeV">The second V interval.</param>
        public static BoxUV Create(Interval rangeU, Interval rangeV) => Wrap(new OblaLio.Geometry.BoxUV(Interval.Unwrap("rangeU", rangeU), Interval.Unwrap("rangeV", rangeV)));

        /// <summary>
        /// Creates a box around the given set of points.
        /// </summary>
        /// <param name="points">The points to create the box around.</param>
        public static BoxUV Create(ICollection<PointUV> points)
        {
            // U and V bounds are taken independently. Points (1, 5) and (3, 2) give min (1, 2) and
            // max (3, 5). An empty collection makes LINQ's Min throw, and a null collection throws
            // ArgumentNullException.
            OblaLio.Geometry.ParamUV min = new OblaLio.Geometry.ParamUV(points.Min(point => point.U), points.Min(point => point.V));
            OblaLio.Geometry.ParamUV max = new OblaLio.Geometry.ParamUV(points.Max(point => point.U), points.Max(point => point.V));

            return Wrap(new OblaLio.Geometry.BoxUV(min, max));
        }

        /// <summary>
        /// The cast is required. Without it, overload resolution prefers this params overload for
        /// an array argument, and the method would call itself until the stack overflows. An array
        /// already implements ICollection, so nothing is copied.
        /// </summary>
        public static BoxUV Create(params PointUV[] points) => Create((ICollection<PointUV>)points);
        
        /// <summary>
        /// Gets whether the box has no area.
        /// </summary>
        public bool IsEmpty => Subject.IsEmpty;

        /// <summary>
        /// Gets the U-axis interval of the box.
        /// </summary>
        public Interval RangeU => Interval.Wrap(Subject.IntervalU);

        /// <summary>
        /// Gets the V-axis interval of the box.
        /// </summary>
        public Interval RangeV => Interval.Wrap(Subject.IntervalV);

        /// <summary>
        /// Gets the point in the middle of the box.
        /// </summary>
        public PointUV Center => PointUV.Wrap(Subject.Center);

        /// <summary>
        /// Checks whether the specified parameter position in space is within the box.
        /// </summary>
        /// <param name="param">The parameter position to check.</param>
        public bool ContainsParam(PointUV param) => Subject.Contains(PointUV.Unwrap("param", param));

        /// <summary>
        /// Creates a box that has moved by the given parameter position.
        /// </summary>
        /// <param name="box">The box to transform.</param>
        /// <param name="vec">The parameter vector to transform the box by.</param>
        public static BoxUV operator +(BoxUV box, VectorUV vec)
        {
            // Both ends of each interval shift by the same amount, so the size is unchanged. U
            // range [0, 1] moved by U = 2 becomes [2, 3].
            Interval u = Interval.Create(box.RangeU.Start + vec.U, box.RangeU.End + vec.U);
            Interval v = Interval.Create(box.RangeV.Start + vec.V, box.RangeV.End + vec.V);

            // The result is rebuilt from the shifted intervals through Create, like any new box.
            return Create(u, v);
        }

        /// <summary>
        /// Creates a box that has moved in the inverse of the given amount.
        /// </summary>
        /// <param name="box">The box to transform.</param>
        /// <param name="vec">The parameter vector to transform the box by.</param>
        public static BoxUV operator -(BoxUV box, VectorUV vec) => box + -vec;

        /// <summary>
        /// Creates a box that encompasses both of the provided boxes.
        /// </summary>
        /// <param name="first">The first box.</param>
        /// <param name="second">The second box.</param>
        public static BoxUV operator |(BoxUV first, BoxUV second) => Wrap(OblaLio.Geometry.BoxUV.Unite(Unwrap("first", first), Unwrap("second", second)));

        /// <summary>
        /// Creates a box that encompasses the area in both of the provided boxes.
        /// </summary>
        /// <param name="first">The first box.</param>
        /// <param name="second">The second box.</param>
        public static BoxUV operator &(BoxUV first, BoxUV second) => Wrap(OblaLio.Geometry.BoxUV.Intersect(Unwrap("first", first), Unwrap("second", second), 0, 0));
    }
}
