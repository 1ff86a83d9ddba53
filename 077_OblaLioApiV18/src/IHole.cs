namespace OblaLio.Api.V18
{
    /// <summary>
    /// A standard hole in a part, as V19's is written; the V18 scripting commands pass holes
    /// through as document objects.
    /// </summary>
    public interface IHole : IDocObject
    {
    }
}
