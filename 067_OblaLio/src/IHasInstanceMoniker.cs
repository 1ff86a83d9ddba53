/*
 * A moniker that also exposes an IMoniker<IInstance>.
 */
namespace OblaLio
{
    public interface IHasInstanceMoniker : IMoniker
    {
        IMoniker<IInstance> InstanceMoniker { get; }
    }
}
