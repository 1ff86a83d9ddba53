namespace OblaLio.Api.V23
{
    public interface IDatumFeatureSymbol : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDatumFeatureSymbol> Moniker { get; }
        DatumFeatureSymbol Master { get; }
        IDatumFeatureSymbol Original { get; }
        IDatumFeatureSymbol GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumFeatureSymbol GetOccurrence(Instance instance);
        IDatumFeatureSymbol GetOccurrence(IDocObject companionOcc);
        IAnnotationParent Parent { get; }
        IDatumFeature Feature { get; }
    }
}
