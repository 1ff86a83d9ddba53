using System;

namespace DraveVia
{
    /// <summary>
    /// Called by the solver as it updates, with the application data d registered beside it.
    /// </summary>
    internal delegate void UpdateFunction(IntPtr d);
}
