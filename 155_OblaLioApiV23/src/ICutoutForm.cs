namespace OblaLio.Api.V23
{
    public interface ICutoutForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICutoutForm> Moniker { get; }
        CutoutForm Master { get; }
        ICutoutForm Original { get; }
        ICutoutForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICutoutForm GetOccurrence(Instance instance);
        ICutoutForm GetOccurrence(IDocObject companionOcc);
    }
}
