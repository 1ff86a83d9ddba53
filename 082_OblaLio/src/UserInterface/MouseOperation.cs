using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Flags, so a tool may accept dragging and click-click together as 3.
    /// </summary>
    [Flags]
    public enum MouseOperation
    {
        None = 0,
        Drag = 1,
        Click = ClickClick,
        ClickClick = 2,
        Translate = 4,
        Dragging = Drag,
        Clicking = Click
    }
}
