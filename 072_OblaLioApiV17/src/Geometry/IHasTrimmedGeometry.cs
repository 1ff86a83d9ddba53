namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A document object whose shape is given (as V19's): a bounded piece of geometry, which
    /// MeasureHelper measures the closest separation between.
    /// </summary>
    public interface IHasTrimmedGeometry : IDocObject
    {
        ITrimmedGeometry Shape { get; }
    }
}
