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
        bool IsSuppressed { get; }

        /// <summary>
        /// Whether the datum point is pinned to the objects that define it.
        /// </summary>
        bool Pinned { get; }

        /// <summary>
        /// The objects the datum point is pinned to (its pin references).
        /// </summary>
        System.Collections.Generic.ICollection<IDocObject> Determinants { get; }
    }
}
