using System.Threading;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Carries a cancellation token of the UI thread's UpdateAsync call across to the add-in's
    /// domain: a callback registered here runs when the token is cancelled.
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
