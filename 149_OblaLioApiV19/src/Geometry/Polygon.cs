/*
 * Exposes a planar regular polygon to the scripting API by wrapping an IPolygon. Instances come
 * either from Create or from transforming an existing polygon. Create goes through a lazily
 * created PolygonStatic, which checks the radius and side count before it builds the geometry. The
 * read-only properties forward to the wrapped subject, casting it to the frame, plane and axis
 * interfaces where needed.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Api.V19;
using OblaLio.Collections;
using ScriptFoundation;
using ScriptFoundation.Source;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Geometry
{
    [ScriptIntellisenseUsage(UsageFilter.Nothing)]
    public class Polygon : Curve, IHasFrame, IHasPlane
    {
        internal Polygon(OblaLio.Geometry.IPolygon subject) : base(subject) { }
        OblaLio.Geometry.IPolygon Subject { get { return Unwrap("this", this); } }

        internal new static Polygon Wrap(OblaLio.Geometry.IPolygon subject)
        {
            return (Polygon)Curve.Wrap(subject);
        }
        internal static ICollection<Polygon> Wrap(ICollection<OblaLio.Geometry.IPolygon> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static IList<Polygon> Wrap(IList<OblaLio.Geometry.IPolygon> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }
        internal static OblaLio.Geometry.IPolygon Unwrap(string argName, Polygon wrapper)
        {
            return (OblaLio.Geometry.IPolygon)Curve.Unwrap(argName, wrapper);
        }
        internal static ICollection<OblaLio.Geometry.IPolygon> Unwrap(string argName, ICollection<Polygon> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }
        internal static IList<OblaLio.Geometry.IPolygon> Unwrap(string argName, IList<Polygon> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (wrapper) => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Created on first use of Static and reused for every later Create call.
        /// </summary>
        static PolygonStatic factory;
        static PolygonStatic Static
        {
            get { return factory ?? (factory = SingleCall.Create<PolygonStatic>()); }
        }

        /// <summary>
        /// Transform applied from the left; a null polygon gives null instead of a call on a null
        /// reference.
        /// </summary>
        public static Polygon operator *(Matrix trans, Polygon polygon)
        {
            if (polygon != null)
            {
                return polygon.CreateTransformedCopy(trans);
            }
            return null;
        }

        /// <summary>
        /// Unwraps the matrix under the argument name "trans" and wraps the subject's transformed
        /// copy as a new Polygon.
        /// </summary>
        public Polygon CreateTransformedCopy(Matrix trans)
        {
            return Wrap(Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
        }

        public static Polygon Create(Frame frame, double innerRadius, int numSides)
        {
            return Static.Create(frame, innerRadius, numSides);
        }
        /// <summary>
        /// One point per segment, taken from its start point, so a hexagon yields six points; a new
        /// list is built on every read.
        /// </summary>
        public IList<Point> Points
        {
            get
            {
                return Subject.Segments.Select(segment => Point.Wrap(segment.StartPoint)).ToList();
            }
        }
        public double InnerRadius
        {
            get
            {
                return Subject.InnerRadius;
            }
        }
        public int SideCount
        {
            get
            {
                return Subject.NumSides;
            }
        }
        public Frame Frame
        {
            get
            {
                return Frame.Wrap(((OblaLio.Geometry.IHasFrame)Subject).Frame);
            }
        }
        public Plane Plane
        {
            get
            {
                return Plane.Wrap(((OblaLio.Geometry.IHasPlane)Subject).Plane);
            }
        }
        public Line Axis
        {
            get
            {
                return Line.Wrap(((OblaLio.Geometry.IHasAxis)Subject).Axis);
            }
        }
        /// <summary>
        /// Gives no spline form: null is returned for any region.
        /// </summary>
        public override NurbsCurve AsSpline(Interval region)
        {
            return null;
        }

        [Extension(typeof(OblaLio.Geometry.IPolygon))]
        internal new class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Polygon((OblaLio.Geometry.IPolygon)subject);
            }
        }
    }

    class PolygonStatic : RemoteStatic
    {
        public Polygon Create(Frame frame, double innerRadius, int numSides)
        {
            // Both checks run before Result is called: innerRadius must be a positive length, and
            // numSides must lie in the range bounded by 3 and 64.
            Argument.LengthIsPositive("innerRadius", innerRadius);
            Argument.ValueIsInRange("numSides", numSides, 3, 64);
            return Result<Polygon>(Access.ImmutableValue, UseThread.Any, () =>
            {
                // The frame is unwrapped inside the lambda, and only its origin and its X and Y
                // directions are passed on, together with the radius and side count.
                IFrame f = Frame.Unwrap("frame", frame);
                return Polygon.Wrap(new OblaLio.Geometry.Polygon(f.Origin, f.DirX, f.DirY, innerRadius, numSides));
            });
        }
    }
}
