/*
 * Empty UserControl subtype; its constructor runs no code, not even InitializeComponent.
 */
namespace RalvoLio.Controls.Overlays
{
    public class SrMainToolbarFlyoutDetailPanel : System.Windows.Controls.UserControl
    {
        public SrMainToolbarFlyoutDetailPanel()
        {
        }
    }
}
