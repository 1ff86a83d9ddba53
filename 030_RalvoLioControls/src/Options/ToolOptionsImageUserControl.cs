using System.Windows.Controls;

namespace RalvoLio.Controls.Options
{
    /// <summary> Represents an image control for a ToolOption.
    /// </summary>
    public class ToolOptionsImageUserControl : UserControl
    {
    }
}
