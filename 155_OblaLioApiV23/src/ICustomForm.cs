namespace OblaLio.Api.V23
{
    public interface ICustomForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICustomForm> Moniker { get; }
        CustomForm Master { get; }
        ICustomForm Original { get; }
        ICustomForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICustomForm GetOccurrence(Instance instance);
        ICustomForm GetOccurrence(IDocObject companionOcc);
    }
}
