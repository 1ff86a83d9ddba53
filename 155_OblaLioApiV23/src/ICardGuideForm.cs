namespace OblaLio.Api.V23
{
    public interface ICardGuideForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICardGuideForm> Moniker { get; }
        CardGuideForm Master { get; }
        ICardGuideForm Original { get; }
        ICardGuideForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICardGuideForm GetOccurrence(Instance instance);
        ICardGuideForm GetOccurrence(IDocObject companionOcc);
        double Height { get; }
    }
}
