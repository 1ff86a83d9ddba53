using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V16.Geometry
{
    /// <summary>A portion of a <see cref="Curve"/>, as V19's.</summary>
    public class CurveSegment : ITrimmedCurve
    {
        readonly OblaLio.Geometry.ITrimmedCurve subject;

        internal CurveSegment(OblaLio.Geometry.ITrimmedCurve subject)
        {
            this.subject = subject;
        }

        /// <summary>A segment over the whole of the curve.</summary>
        public static CurveSegment Create(Curve curve)
        {
            if (curve == null)
                throw new System.ArgumentNullException("curve");
            return new CurveSegment(OblaLio.Geometry.TrimmedCurve.Create(Curve.Unwrap("curve", curve)));
        }

        internal OblaLio.Geometry.ITrimmedCurve RawSubject
        {
            get { return subject; }
        }

        /// <summary>The unbounded curve that this one trims.</summary>
        public Curve Geometry
        {
            get { return Curve.Wrap(subject.Curve); }
        }

        /// <summary>The parameter range of the segment.</summary>
        public Interval Bounds
        {
            get { return Interval.Wrap(subject.Interval); }
        }

        /// <summary>The start point.</summary>
        public Point StartPoint
        {
            get { return Point.Wrap(subject.StartPoint); }
        }

        /// <summary>The end point.</summary>
        public Point EndPoint
        {
            get { return Point.Wrap(subject.EndPoint); }
        }

        /// <summary>Points along the segment, from start to end, within the given deviations.</summary>
        public IList<Point> GetPolyline(PolylineOptions options)
        {
            return subject.GetPolyline(options.ToInternal()).Select(point => Point.Wrap(point)).ToArray();
        }

        /// <summary>Orthogonal projection of the supplied point onto the segment.</summary>
        public CurveEvaluation ProjectPoint(Point point)
        {
            return CurveEvaluation.Wrap(subject.ProjectPointToCurve(Point.Unwrap("point", point)));
        }

        /// <summary>Whether the segment contains the specified point.</summary>
        public bool ContainsPoint(Point point)
        {
            return subject.ContainsPoint(Point.Unwrap("point", point));
        }
    }
}
