namespace OblaLio.Api.V23
{
    /// <summary>
    /// A datum point occurrence in a part.
    /// </summary>
    public interface IDatumPoint : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, ITransformable
    {
        Moniker<IDatumPoint> Moniker { get; }
        DatumPoint Master { get; }
        IPart Parent { get; }
        OblaLio.Api.V23.Geometry.Point Position { get; }
    }
}
