using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Passed to a view rotation handler's MouseDown when the rotation starts from a touch: the handler
    /// then finds its centre by a fresh hit test instead of the cached hover hit, which the touch
    /// moves outrun.
    /// </summary>
    public class ViewRotationHandlerIgnoreCurrentHit : EventArgs
    {
    }
}
