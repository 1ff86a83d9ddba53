
namespace OblaLio.Api.V23
{
    public interface IBlockVolume : IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        Moniker<IBlockVolume> Moniker { get; }
        BlockVolume Master { get; }
        IBlockVolume Original { get; }
        IBlockVolume GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
        IBlockVolume GetOccurrence(Instance instance);
        IBlockVolume GetOccurrence(IDocObject companionOcc);
        IBlocking Parent { get; }
    }
}
