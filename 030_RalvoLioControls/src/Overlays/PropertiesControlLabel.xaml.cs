using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// A label to host the properties control row text that describes its property.
    /// </summary>
    public class PropertiesControlLabel : Label
    {
    }
}
