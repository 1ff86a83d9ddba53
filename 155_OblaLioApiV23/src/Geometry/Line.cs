using OblaLio.Geometry;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>Represents an infinite line through an origin along a direction.</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V23.Geometry.Line and OblaLio.Geometry.ILine(internal).</remarks>
    public class Line : Curve
    {
        /// <summary>The wrapped internal line.</summary>
        ILine subject { get { return Unwrap("this", this); } }

        internal Line(ILine subject) : base(subject)
        {
        }

        internal static Line Wrap(ILine subject)
        {
            // Goes through Curve.Wrap, so the Creator below makes the wrapper; null stays null.
            return (Line)Curve.Wrap(subject);
        }

        internal static ILine Unwrap(string argName, Line wrapper)
        {
            return (ILine)Curve.Unwrap(argName, wrapper);
        }

        /// <summary>Registers this creator for ILine subjects, so base wrapping produces Line instances.</summary>
        [Extension(typeof(ILine))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return new Line((ILine)subject);
            }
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
