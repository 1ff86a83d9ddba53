namespace OblaLio.Api.V23
{
    /// <summary>
    /// A point that splits a block edge; its parent is that edge.
    /// </summary>
    public interface IBlockEdgePoint : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockEdgePoint> Moniker { get; }
        BlockEdgePoint Master { get; }
        IBlockEdgePoint Original { get; }
        IBlockEdgePoint GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockEdgePoint GetOccurrence(Instance instance);
        IBlockEdgePoint GetOccurrence(IDocObject companionOcc);
        IBlockEdge Parent { get; }
    }
}
