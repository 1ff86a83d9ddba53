namespace OblaLio.Api.V23
{
    /// <summary>
    /// A face of a blocking's decomposition; its parent is the blocking (as IBlockVertex and IBlockVolume).
    /// </summary>
    public interface IBlockFace : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockFace> Moniker { get; }
        BlockFace Master { get; }
        IBlockFace GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockFace GetOccurrence(Instance instance);
        IBlockFace GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
    }
}
