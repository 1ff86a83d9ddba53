namespace OblaLio.Api.V23
{
    /// <summary>
    /// An edge of a blocking's decomposition, with the points that split it; its parent is the blocking.
    /// </summary>
    public interface IBlockEdge : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockEdge> Moniker { get; }
        BlockEdge Master { get; }
        IBlockEdge Original { get; }
        IBlockEdge GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockEdge GetOccurrence(Instance instance);
        IBlockEdge GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
        System.Collections.Generic.ICollection<IBlockEdgePoint> EdgeSplitPoints { get; }
    }
}
