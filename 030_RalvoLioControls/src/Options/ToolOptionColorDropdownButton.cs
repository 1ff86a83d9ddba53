using RalvoLio.Controls.Generic;
namespace RalvoLio.Controls.Options
{
    /// <summary> Represents a control for a dropdown button in ToolOptionsColorControl.
    /// </summary>
    public class ToolOptionColorDropdownButton : DropdownButton
    {
    }
}
