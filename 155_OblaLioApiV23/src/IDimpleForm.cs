namespace OblaLio.Api.V23
{
    public interface IDimpleForm : ISheetMetalForm, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IDimpleForm> Moniker { get; }
        DimpleForm Master { get; }
        IDimpleForm Original { get; }
        IDimpleForm GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IDimpleForm GetOccurrence(Instance instance);
        IDimpleForm GetOccurrence(IDocObject companionOcc);
        double Height { get; }
    }
}
