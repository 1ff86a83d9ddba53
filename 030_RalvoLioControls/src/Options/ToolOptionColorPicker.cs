using System.Windows.Controls;

namespace RalvoLio.Controls.Options
{
    /// <summary> Represents a control that has a header and a color picker that has the custom option to act as a ToolOption.
    /// </summary>
    public class ToolOptionColorPicker : UserControl
    {
    }
}
