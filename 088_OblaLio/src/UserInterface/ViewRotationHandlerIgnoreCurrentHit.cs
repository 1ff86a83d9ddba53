using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The arguments of a rotation's mouse down that asks the turntable rotation to find its center
    /// by a fresh hit test at the cursor, not from the window's current hit (which can lag behind a
    /// fast mouse).
    /// </summary>
    internal class ViewRotationHandlerIgnoreCurrentHit : EventArgs
    {
    }
}
