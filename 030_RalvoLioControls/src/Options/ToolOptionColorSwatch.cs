using System.Windows.Controls;

namespace RalvoLio.Controls.Options
{
    /// <summary> Represents a color swatch control for a ToolOption.
    /// </summary>
    public class ToolOptionColorSwatch : UserControl
    {
    }
}
