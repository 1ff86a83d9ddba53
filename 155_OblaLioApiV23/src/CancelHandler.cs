using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Event handler that also receives the V23 CancelStatus of the operation, through which it
    /// can cancel it (as V19's).
    /// </summary>
    public delegate void CancelHandler<in TEventArgs>(object sender, TEventArgs args, CancelStatus status) where TEventArgs : EventArgs;
}
