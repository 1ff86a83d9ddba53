using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// The special results overlay's panel bar on its right side (the main tool bar is on its left); its look comes
    /// from styles keyed on its type.
    /// </summary>
    public class SrPanelBarControl : UserControl
    {
    }
}
