using System.Windows.Controls;

namespace RalvoLio.Controls.Ribbon
{
    /// <summary> Represents the header of a ribbon control.
    /// </summary>
    public class RibbonControlHeader : UserControl
    {
    }
}
