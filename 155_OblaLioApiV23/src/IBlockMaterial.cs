namespace OblaLio.Api.V23
{
    /// <summary>
    /// A material of a blocking: the block volumes it fills, under a name.
    /// </summary>
    public interface IBlockMaterial : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockMaterial> Moniker { get; }
        BlockMaterial Master { get; }
        IBlockMaterial Original { get; }
        IBlockMaterial GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockMaterial GetOccurrence(Instance instance);
        IBlockMaterial GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
        System.Collections.Generic.ICollection<IBlockVolume> BlockVolumes { get; }
        string Name { get; set; }
    }
}
