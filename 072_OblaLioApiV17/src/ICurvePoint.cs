namespace OblaLio.Api.V17
{
    /// <summary>
    /// A point on a curve or an edge (its end or a point placed on it), as the V17 scripting's
    /// selection points take it; written after V23's with the member the V17 callers use.
    /// </summary>
    public interface ICurvePoint : IDocObject
    {
        /// <summary>
        /// The location of the point, in the coordinates of its parent curve.
        /// </summary>
        OblaLio.Api.V17.Geometry.Point Position { get; }
    }
}
