using System;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Turns <see cref="Api.AutoKeepAlive"/> on for the block and restores it on Dispose, so
    /// wrappers made inside the block are kept alive.
    /// </summary>
    internal class AutoKeepAliveBlock : IDisposable
    {
        /// <summary>
        /// Saved so nested blocks restore the outer state in reverse order.
        /// </summary>
        private readonly bool wasAutoKeepAlive;

        public AutoKeepAliveBlock()
        {
            wasAutoKeepAlive = Api.AutoKeepAlive;
            Api.AutoKeepAlive = true;
        }

        public void Dispose()
        {
            Api.AutoKeepAlive = wasAutoKeepAlive;
        }
    }
}
