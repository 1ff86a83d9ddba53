using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Constitutes a row (basically an item) shown in the property grid .
    /// The most primitive unit of the Object mode / New design mode properties control.
    /// </summary>
    public class PropertiesControlRow: UserControl
    {
    }
}
