namespace OblaLio.Api.V21
{
    /// <summary>
    /// A component (an occurrence of a part in another), as V16's and V23's, with the member the
    /// V21 callers use.
    /// </summary>
    public interface IComponent : IDocObject
    {
        IPart Content { get; }
    }
}
