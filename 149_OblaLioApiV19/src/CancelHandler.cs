using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Event handler that also receives the V19 CancelStatus of the operation, through which it
    /// can cancel it (as V13's).
    /// </summary>
    public delegate void CancelHandler<in TEventArgs>(object sender, TEventArgs args, CancelStatus status) where TEventArgs : EventArgs;
}
