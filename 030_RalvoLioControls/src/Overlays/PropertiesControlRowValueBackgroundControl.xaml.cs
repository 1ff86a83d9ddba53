using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Class constitutes a background for the row values of the properties control
    /// </summary>
    public class PropertiesControlRowValueBackgroundControl : UserControl
    {
    }
}
