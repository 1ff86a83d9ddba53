namespace OblaLio.Api.V23
{
    public interface IConicalBend : IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle
    {
        Moniker<IConicalBend> Moniker { get; }
        ConicalBend Master { get; }
        IConicalBend Original { get; }
        IConicalBend GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IConicalBend GetOccurrence(Instance instance);
        IConicalBend GetOccurrence(IDocObject companionOcc);
    }
}
