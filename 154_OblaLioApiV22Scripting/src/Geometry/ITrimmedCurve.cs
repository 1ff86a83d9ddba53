namespace OblaLio.Api.V22.Geometry
{
    /// <summary>
    /// A bounded curve (a curve segment or a modeler edge), as V23's, with the members the V22
    /// callers use.
    /// </summary>
    public interface ITrimmedCurve
    {
        Point StartPoint { get; }

        Point EndPoint { get; }

        Interval Bounds { get; }
    }
}
