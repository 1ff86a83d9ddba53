namespace OblaLio.Api.V23
{
    public interface IDatumFeature : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDatumFeature> Moniker { get; }
        DatumFeature Master { get; }
        IDatumFeature Original { get; }
        IDatumFeature GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDatumFeature GetOccurrence(Instance instance);
        IDatumFeature GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        System.Collections.Generic.ICollection<IDesignFace> Faces { get; }
    }
}
