namespace OblaLio.Api.V23
{
    public interface ICylindricalBend : IAxialBend, IBend, ISheetMetalFeature, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasBendAngle, IHasBendRadius
    {
        Moniker<ICylindricalBend> Moniker { get; }
        CylindricalBend Master { get; }
        ICylindricalBend Original { get; }
        ICylindricalBend GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICylindricalBend GetOccurrence(Instance instance);
        ICylindricalBend GetOccurrence(IDocObject companionOcc);
    }
}
