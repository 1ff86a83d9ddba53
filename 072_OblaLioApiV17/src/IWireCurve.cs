namespace OblaLio.Api.V17
{
    /// <summary>
    /// A sketch curve of a part, as the V17 scripting's sketch commands create it.
    /// </summary>
    public interface IWireCurve : IDocObject
    {
        /// <summary>
        /// The trimmed curve of the curve.
        /// </summary>
        Geometry.ITrimmedCurve Shape { get; }
    }
}
