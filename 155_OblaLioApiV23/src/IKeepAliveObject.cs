using System.Runtime.Remoting.Lifetime;

using ScriptFoundation.Source;

namespace OblaLio.Api.V23 {
    /// <summary>
    /// A .NET Remoting lease that keeps the remote object alive while it is in use.
    /// </summary>
    public interface IKeepAliveObject {
        [ScriptIntellisenseUsage(UsageFilter.Internal)]
        ILease LifetimeLease { get; }
    }

	/// <summary>
	/// A wrapper that exposes the lease of the object it wraps.
	/// </summary>
	internal interface IKeepAliveWrapper : IKeepAliveObject {
        IKeepAliveObject Subject { get; }
    }
}
