using OblaLio.Geometry;

namespace OblaLio.Api.V14.Geometry
{
    /// <summary>Represents an infinite line through an origin along a direction (as V20's is written).</summary>
    /// <remarks>Use the Wrap and Unwrap methods to convert between OblaLio.Api.V14.Geometry.Line and OblaLio.Geometry.ILine(internal).</remarks>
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
    }
}
