namespace OblaLio.Api.V23
{
    /// <summary>
    /// A vertex of a blocking's decomposition; its parent is the blocking (as IBlockFace and IBlockVolume).
    /// </summary>
    public interface IBlockVertex : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockVertex> Moniker { get; }
        BlockVertex Master { get; }
        IBlockVertex GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockVertex GetOccurrence(Instance instance);
        IBlockVertex GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
    }
}
