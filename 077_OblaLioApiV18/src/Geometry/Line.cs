using OblaLio.Geometry;

namespace OblaLio.Api.V18.Geometry
{
    /// <summary>Represents an infinite line through an origin along a direction.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V18.Geometry.Line and OblaLio.Geometry.ILine(internal).</remarks>
    public class Line
    {
        /// <summary>The wrapped internal line.</summary>
        readonly ILine subject;

        internal Line(ILine subject)
        {
            this.subject = subject;
        }

        internal static Line Wrap(ILine subject)
        {
            // A null line wraps to null, so an absent result stays absent.
            return subject == null ? null : new Line(subject);
        }

        internal static ILine Unwrap(string argName, Line wrapper)
        {
            // A null wrapper unwraps to null; argName is not read here.
            return wrapper == null ? null : wrapper.subject;
        }

        /// <summary>Creates a line through origin along dir.</summary>
        public static Line Create(Point origin, Direction dir)
        {
            return Wrap(new OblaLio.Geometry.Line(Point.Unwrap("origin", origin), Direction.Unwrap("dir", dir)));
        }

        /// <summary>The origin of the line.</summary>
        public Point Origin
        {
            get { return Point.Wrap(((IHasOrigin)subject).Origin); }
        }

        /// <summary>The direction of the line.</summary>
        public Direction Direction
        {
            get { return Direction.Wrap(((IHasDirection)subject).Direction); }
        }
    }
}
