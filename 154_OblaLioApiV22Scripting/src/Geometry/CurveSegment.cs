namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A bounded piece of a curve, as V23's (wrapping its trimmed curve), with the members the V22
    /// callers use.
    /// </summary>
    public class CurveSegment : ITrimmedCurve
    {
        internal readonly V23.Geometry.ITrimmedCurve Inner;

        internal CurveSegment(V23.Geometry.ITrimmedCurve inner)
        {
            Inner = inner;
        }

        /// <summary>
        /// The straight segment from start to end.
        /// </summary>
        public static CurveSegment Create(Point start, Point end)
        {
            return new CurveSegment(V23.Geometry.CurveSegment.Create(start.Inner, end.Inner));
        }

        /// <summary>
        /// The circular arc about center from start to end, counterclockwise about axis.
        /// </summary>
        public static ITrimmedCurve CreateArc(Point center, Point start, Point end, Direction axis)
        {
            return new CurveSegment(V23.Geometry.CurveSegment.CreateArc(center.Inner, start.Inner, end.Inner, axis.Inner));
        }

        public Point StartPoint { get { return new Point(Inner.StartPoint); } }

        public Point EndPoint { get { return new Point(Inner.EndPoint); } }

        public Interval Bounds { get { return new Interval(Inner.Bounds); } }
    }
}
