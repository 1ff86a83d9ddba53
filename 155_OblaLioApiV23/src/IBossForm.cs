namespace OblaLio.Api.V23
{
    public interface IBossForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBossForm> Moniker { get; }
        BossForm Master { get; }
        IBossForm Original { get; }
        IBossForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBossForm GetOccurrence(Instance instance);
        IBossForm GetOccurrence(IDocObject companionOcc);
        double Height { get; }
    }
}
