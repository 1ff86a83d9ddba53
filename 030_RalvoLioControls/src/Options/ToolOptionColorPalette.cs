using System.Windows.Controls;

namespace RalvoLio.Controls.Options
{
    /// <summary> Represents a color palette control for a ToolOption.
    /// </summary>
    public class ToolOptionColorPalette : UserControl
    {
    }
}
