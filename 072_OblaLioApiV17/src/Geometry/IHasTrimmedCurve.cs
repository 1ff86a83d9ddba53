namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A document object whose shape is given (as V19's): a trimmed curve.
    /// </summary>
    public interface IHasTrimmedCurve : IDocObject
    {
        ITrimmedCurve Shape { get; }
    }
}
