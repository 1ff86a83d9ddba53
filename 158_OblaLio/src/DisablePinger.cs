using System;

namespace OblaLio {
    /// <summary>
    /// Switches the <see cref="Pinger"/> off while it lives: work that must not let the message loop run in
    /// its middle (a body being built) holds one in a using block; they nest.
    /// </summary>
    public sealed class DisablePinger : IDisposable {
        private bool disposed;

        public DisablePinger() {
            Pinger.Disable();
        }

        public void Dispose() {
            if (disposed)
                return;
            disposed = true;
            Pinger.Enable();
        }
    }
}
