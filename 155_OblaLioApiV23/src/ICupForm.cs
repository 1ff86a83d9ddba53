namespace OblaLio.Api.V23
{
    public interface ICupForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICupForm> Moniker { get; }
        CupForm Master { get; }
        ICupForm Original { get; }
        ICupForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICupForm GetOccurrence(Instance instance);
        ICupForm GetOccurrence(IDocObject companionOcc);
        double Height { get; }
    }
}
