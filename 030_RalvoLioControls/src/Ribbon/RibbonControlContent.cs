using System.Windows.Controls;

namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Represents the content of a ribbon control.
    /// </summary>
    public class RibbonControlContent : UserControl
    {
    }
}
