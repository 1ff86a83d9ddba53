/*
 * Turns an infinite line into a finite transient segment: CreateTransientLine projects the display
 * box centre onto the line and extends one box diameter along line.Direction on each side of that
 * point, then the constructor hands the segment to TransientTrimmedCurve.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    public class TransientLine : TransientTrimmedCurve
    {
        public static TransientLine CreateTransientLine(IEvaluation parent, ILine line, Box displayBox, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
        {
            Point3D origin = line.ProjectPoint(displayBox.Center).Point;
            double length = displayBox.Diameter;

            // A zero-diameter box, such as one around a single point, would give a zero-length
            // segment, so 0.1 is used, reaching 0.1 along the direction each way.
            if (Accuracy.LengthIsZero(length))
                length = .1;

            ITrimmedCurve trimmedCurve = new LineSegment(origin - line.Direction * length, origin + line.Direction * length);
            return new TransientLine(parent, trimmedCurve, displayBox, manager, derivedFrom);
        }

        public TransientLine(IEvaluation parent, ITrimmedCurve line, Box displayBox, ITransientGeometryManager manager, ICollection<IEvaluation> derivedFrom)
            : base(parent, line, displayBox, manager, derivedFrom)
        {
        }

        public ILine Line
        {
            get { return TrimmedCurve.GetCurve<ILine>(); }
        }
    }
}
