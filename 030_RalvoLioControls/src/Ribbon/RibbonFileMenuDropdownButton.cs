using RalvoLio.Controls.Generic;
namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Represents a control for a dropdown button in RibbonControl.
    /// </summary>
    public class RibbonFileMenuDropdownButton : DropdownButton
    {
    }
}
