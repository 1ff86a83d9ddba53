namespace OblaLio.Api.V23
{
    /// <summary>
    /// A datum line occurrence in a part.
    /// </summary>
    public interface IDatumLine : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable
    {
        IPart Parent { get; }
    }
}
