using System.Threading;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Wraps a local token so a remote callback can be registered on it.
    /// </summary>
    internal class RemoteCancellationToken :
        KeepAliveObject
    {
        private readonly CancellationToken token;

        public RemoteCancellationToken(CancellationToken token)
        {
            this.token = token;
        }

        public void Register(TaskShim callback)
        {
            // The callback shim is kept alive because the token may fire long after registration.
            Api.KeepAlive(callback, true);
            token.Register(callback.Execute);
        }
    }
}
