using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// A text box to host user input inside a properties control row.
    /// </summary>
    public class PropertiesControlTextBox : TextBox
    {

    }
}
