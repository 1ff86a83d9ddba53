namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// An unbounded line, as V23's (wrapping it), with the members the V22 callers use.
    /// </summary>
    public class Line
    {
        internal readonly V23.Geometry.Line Inner;

        private Line(V23.Geometry.Line inner)
        {
            Inner = inner;
        }

        public static Line Create(Point origin, Direction dir)
        {
            return new Line(V23.Geometry.Line.Create(origin.Inner, dir.Inner));
        }
    }
}
