using System.Runtime.Remoting.Lifetime;

namespace OblaLio.Api.V22
{
    /// <summary>
    /// An API object whose remoting lease an add-in in another application domain can see and
    /// keep alive (as V13's is written).
    /// </summary>
    public interface IKeepAliveObject
    {
        ILease LifetimeLease { get; }
    }
}
