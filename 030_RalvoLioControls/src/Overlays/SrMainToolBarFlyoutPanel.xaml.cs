/*
 * Empty UserControl subtype; its constructor runs no code, not even InitializeComponent.
 */
namespace RalvoLio.Controls.Overlays
{
    public class SrMainToolbarFlyoutPanel : System.Windows.Controls.UserControl
    {
        public SrMainToolbarFlyoutPanel()
        {
        }
    }
}
