using System;

namespace OblaLio
{
    /// <summary>
    /// Delegate used to hook up callback of the one-shot execution events..
    /// </summary>
    public delegate void OneShotHandler(object data);
}
