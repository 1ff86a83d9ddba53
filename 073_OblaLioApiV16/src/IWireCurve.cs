namespace OblaLio.Api.V16
{
    /// <summary>
    /// A sketch curve of a part, as the V16 scripting's sketch commands create it.
    /// </summary>
    public interface IWireCurve : IDocObject
    {
        /// <summary>
        /// The trimmed curve of the sketch curve.
        /// </summary>
        Geometry.ITrimmedCurve Shape { get; }
    }
}
