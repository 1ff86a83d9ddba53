namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A document object whose shape is given (as V19's): a trimmed surface (a face).
    /// </summary>
    public interface IHasTrimmedSurface : IDocObject
    {
        ITrimmedSurface Shape { get; }
    }
}
