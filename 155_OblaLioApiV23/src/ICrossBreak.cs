namespace OblaLio.Api.V23
{
    public interface ICrossBreak : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<ICrossBreak> Moniker { get; }
        CrossBreak Master { get; }
        ICrossBreak Original { get; }
        ICrossBreak GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        ICrossBreak GetOccurrence(Instance instance);
        ICrossBreak GetOccurrence(IDocObject companionOcc);
        IDesignFace Substrate { get; }
    }
}
