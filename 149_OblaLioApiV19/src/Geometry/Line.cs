/*
 * Exposes an internal ILine geometry object as a public Line built on the Curve wrapper base. The
 * static Wrap and Unwrap overloads convert between the two sides, one item or whole collections at
 * a time, and the nested Creator is what builds a Line when Curve.Wrap receives an ILine.
 * Construction calls go through a lazily created LineStatic factory, while transforms, Origin and
 * Direction read from the unwrapped subject each time. CreateThroughPoints and the null-tolerant
 * multiply operator return null instead of throwing for degenerate or missing input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using OblaLio.Collections;
using OblaLio.Geometry;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Geometry
{
    [DebuggerDisplay("Origin = ({Origin.X}, {Origin.Y}, {Origin.Z}), Direction = ({Direction.X}, {Direction.Y}, {Direction.Z})")]
    [ScriptIntellisenseUsage(UsageFilter.UserScript)]
    public class Line : Curve
    {
        /// <summary>
        /// Cached factory, filled on the first read of Static and reused by all later Create calls.
        /// </summary>
        private static LineStatic factory;

        internal Line(ILine subject)
          : base((ICurve) subject)
        {
        }

        /// <summary>
        /// Unwraps this instance again on every access, with "this" as the argument name reported
        /// if unwrapping fails.
        /// </summary>
        private ILine Subject
        {
            get
            {
                return Line.Unwrap("this", this);
            }
        }

        /// <summary>
        /// The cast depends on Curve.Wrap returning the Line made by the nested Creator for an
        /// ILine subject.
        /// </summary>
        internal static Line Wrap(ILine subject)
        {
            return (Line) Curve.Wrap((ICurve) subject);
        }

        internal static ICollection<Line> Wrap(ICollection<ILine> subjects)
        {
            // Converts item by item into a new array, so the result does not follow later changes
            // to the source collection.
            return CollectionHelper.ToArray<ILine, Line>(subjects, new Converter<ILine, Line>(Line.Wrap));
        }

        internal static IList<Line> Wrap(IList<ILine> subjects)
        {
            return CollectionHelper.ToArray<ILine, Line>((ICollection<ILine>) subjects, new Converter<ILine, Line>(Line.Wrap));
        }

        internal static ILine Unwrap(string argName, Line wrapper)
        {
            return (ILine) Curve.Unwrap(argName, (Curve) wrapper);
        }

        internal static ICollection<ILine> Unwrap(string argName, ICollection<Line> wrappers)
        {
            // The lambda captures argName so that each element is unwrapped under the caller's
            // argument name.
            return CollectionHelper.ToArray<Line, ILine>(wrappers, (Converter<Line, ILine>) (wrapper => Line.Unwrap(argName, wrapper)));
        }

        internal static IList<ILine> Unwrap(string argName, IList<Line> wrappers)
        {
            return CollectionHelper.ToArray<Line, ILine>((ICollection<Line>) wrappers, (Converter<Line, ILine>) (wrapper => Line.Unwrap(argName, wrapper)));
        }

        private static LineStatic Static
        {
            get
            {
                return Line.factory ?? (Line.factory = SingleCall.Create<LineStatic>());
            }
        }

        /// <summary>
        /// A null line yields null rather than an exception, so chained transforms can pass a
        /// missing line along.
        /// </summary>
        public static Line operator *(Matrix trans, Line line)
        {
            if (!((Base) line == (Base) null))
                return line.CreateTransformedCopy(trans);
            return (Line) null;
        }

        public Line CreateTransformedCopy(Matrix trans)
        {
            return Line.Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap(nameof (trans), trans)));
        }

        public static Line Create(Point origin, Direction dir)
        {
            return Line.Static.Create(origin, dir);
        }

        /// <summary>
        /// Returns null when both points coincide, because their difference then has a zero
        /// direction; for example, (1,2,3) and (1,2,3) give null, while (0,0,0) and (0,0,5) give a
        /// line from the origin along +Z.
        /// </summary>
        public static Line CreateThroughPoints(Point thruPoint1, Point thruPoint2)
        {
            Direction direction = (thruPoint2 - thruPoint1).Direction;
            if (direction.IsZero)
                return (Line) null;
            return Line.Create(thruPoint1, direction);
        }

        public static Line CreateTangentToTwo(Plane plane, CurveParam tangent1, CurveParam tangent2)
        {
            return Line.Static.CreateTangentToTwo(plane, tangent1, tangent2);
        }

        public static Line CreateTangentToOne(Plane plane, CurveParam tangent, Point thruPoint)
        {
            return Line.Static.CreateTangentToOne(plane, tangent, thruPoint);
        }

        public static Line CreateTangentToOne(Plane plane, CurveParam tangent, Direction dir)
        {
            return Line.Static.CreateTangentToOne(plane, tangent, dir);
        }

        public Point Origin
        {
            get
            {
                return Point.Wrap(((IHasOrigin) this.Subject).Origin);
            }
        }

        public Direction Direction
        {
            get
            {
                return Direction.Wrap(((IHasDirection) this.Subject).Direction);
            }
        }

        /// <summary>
        /// Treats the line parameter as distance along the line, so offsetting always succeeds:
        /// start 2.0 with distance 3.5 gives 5.5, and a negative distance moves backward.
        /// </summary>
        public override bool TryOffsetParam(double start, double distance, out double result)
        {
            result = start + distance;
            return true;
        }

        /// <summary>
        /// Registered as the wrapper factory for ILine subjects; without it Curve.Wrap would not
        /// yield a Line and the cast in Wrap would fail.
        /// </summary>
        [Extension(typeof(ILine))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return (Base) new Line((ILine) subject);
            }
        }
    }
}
