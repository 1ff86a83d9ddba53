using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>
    /// A regular polygon in the XY plane of its frame (as V19's Polygon), with the members the V16
    /// sketch scripting calls.
    /// </summary>
    public class Polygon : Curve
    {
        readonly OblaLio.Geometry.Polygon subject;

        internal Polygon(OblaLio.Geometry.Polygon subject)
            : base(subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// A polygon of the given number of sides about the frame's origin, in the frame's XY
        /// plane, whose sides touch the circle of the inner radius.
        /// </summary>
        public static Polygon Create(Frame frame, double innerRadius, int numSides)
        {
            OblaLio.Geometry.IFrame f = Frame.Unwrap("frame", frame);
            return new Polygon(new OblaLio.Geometry.Polygon(f.Origin, f.DirX, f.DirY, innerRadius, numSides));
        }

        /// <summary>
        /// The corners of the polygon, in order.
        /// </summary>
        public IList<Point> Points
        {
            get { return subject.Segments.Select(segment => Point.Wrap(segment.StartPoint)).ToList(); }
        }
    }
}
