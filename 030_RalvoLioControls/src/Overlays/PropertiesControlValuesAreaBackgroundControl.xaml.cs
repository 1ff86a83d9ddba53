using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Constitutes a background for the values of the properties control
    /// </summary>
    public class PropertiesControlValuesAreaBackgroundControl : UserControl
    {
    }
}
