using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Enables automatic <see cref="KeepAliveObject"/> sponsoring within the
    /// block.
    /// </summary>
    public class AutoKeepAliveBlock : Disposable
    {
        /// <summary>
        /// Saved so nested blocks restore the outer state in reverse order.
        /// </summary>
        private readonly bool wasAutoKeepAlive;

        /// <summary>
        /// Initializes a new <see cref="AutoKeepAliveBlock"/>.
        /// </summary>
        public AutoKeepAliveBlock()
        {
            wasAutoKeepAlive = Api.AutoKeepAlive;
            Api.AutoKeepAlive = true;
        }
        /// <summary>
        /// Used to clean up the block by restoring <see cref="Api.AutoKeepAlive"/> to its
        /// original state and disconnecting the remoting lease on the block.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Throws when reached from a finalizer, so the block must be disposed with using or
            // Dispose.
            if (!disposing)
                throw new InvalidOperationException("AutoKeepAliveBlock was not explicitly disposed.");
            Api.AutoKeepAlive = wasAutoKeepAlive;
            base.Dispose(true);
        }
    }
}
