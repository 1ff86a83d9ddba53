using System.Windows.Controls;

namespace RalvoLio.Controls.Options
{
    /// <summary> Represents a swatch control for the selected color of a ToolOption.
    /// </summary>
    public class ToolOptionSelectedColorSwatch : UserControl
    {
    }
}
