namespace OblaLio.Api.V17.Geometry
{
    /// <summary>
    /// A document object whose shape is given (as V19's): a bounded region of space (a body).
    /// </summary>
    public interface IHasTrimmedSpace : IDocObject
    {
        ITrimmedSpace Shape { get; }
    }
}
