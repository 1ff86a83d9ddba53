using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>Represents an infinite line through an origin along a direction.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V23.Geometry.Line and OblaLio.Geometry.ILine(internal).</remarks>
    public class Line : Curve
    {
        internal Line(ILine subject)
          : base((ICurve) subject)
        {
        }

        /// <summary>The wrapped internal line.</summary>
        ILine subject
        {
            get { return Unwrap("this", this); }
        }

        internal static Line Wrap(ILine subject)
        {
            // Goes through Curve.Wrap so the wrapper comes from the Creator registered for ILine.
            return (Line) Curve.Wrap((ICurve) subject);
        }

        internal static ILine Unwrap(string argName, Line wrapper)
        {
            return (ILine) Curve.Unwrap(argName, (Curve) wrapper);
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

        /// <summary>Registered for ILine subjects, so that Curve.Wrap makes a Line of them.</summary>
        [Extension(typeof(ILine))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Line((ILine) subject);
            }
        }
    }
}
