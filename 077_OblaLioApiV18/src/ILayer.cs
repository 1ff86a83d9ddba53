namespace OblaLio.Api.V18
{
    /// <summary>
    /// A layer of a document, as the V18 scripting's layer commands take and return it.
    /// </summary>
    public interface ILayer : IDocObject
    {
    }
}
