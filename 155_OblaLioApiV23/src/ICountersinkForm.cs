namespace OblaLio.Api.V23
{
    public interface ICountersinkForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICountersinkForm> Moniker { get; }
        CountersinkForm Master { get; }
        ICountersinkForm Original { get; }
        ICountersinkForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICountersinkForm GetOccurrence(Instance instance);
        ICountersinkForm GetOccurrence(IDocObject companionOcc);
    }
}
