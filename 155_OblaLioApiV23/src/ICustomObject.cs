namespace OblaLio.Api.V23
{
    public interface ICustomObject : IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasVisibility
    {
        Moniker<ICustomObject> Moniker { get; }
        CustomObject Master { get; }
        ICustomObject Original { get; }
        ICustomObject GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICustomObject GetOccurrence(Instance instance);
        ICustomObject GetOccurrence(IDocObject companionOcc);
        ICustomObjectParent Parent { get; }
        string Type { get; }
    }
}
