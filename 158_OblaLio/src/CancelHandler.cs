using System;

namespace OblaLio
{

    /// <summary>
    /// Event handler that also receives a CancelStatus; any handler may cancel the proposed operation.
    /// </summary>
    public delegate void CancelHandler<in TEventArgs>(object sender, TEventArgs args, CancelStatus status) where TEventArgs : EventArgs;

}
