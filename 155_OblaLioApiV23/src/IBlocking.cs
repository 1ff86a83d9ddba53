namespace OblaLio.Api.V23
{
    public interface IBlocking : IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlocking> Moniker { get; }
        Blocking Master { get; }
        IBlocking Original { get; }
        IBlocking GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlocking GetOccurrence(Instance instance);
        IBlocking GetOccurrence(IDocObject companionOcc);
        IPart Parent { get; }
        /// <summary>
        /// BlockVertices, BlockEdges, BlockMaterials and BlockVolumes are separate collections;
        /// vertices and volumes report this blocking as their Parent.
        /// </summary>
        System.Collections.Generic.ICollection<IBlockVertex> BlockVertices { get; }
        System.Collections.Generic.ICollection<IBlockEdge> BlockEdges { get; }
        System.Collections.Generic.ICollection<IBlockMaterial> BlockMaterials { get; }
        System.Collections.Generic.ICollection<IBlockVolume> BlockVolumes { get; }
    }
}
