namespace OblaLio.Api.V23
{
    public interface IBridgeForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBridgeForm> Moniker { get; }
        BridgeForm Master { get; }
        IBridgeForm Original { get; }
        IBridgeForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBridgeForm GetOccurrence(Instance instance);
        IBridgeForm GetOccurrence(IDocObject companionOcc);
        double Height { get; }
    }
}
