/*
 * Declares an empty UserControl subtype whose constructor runs no code at all.
 */
namespace RalvoLio.Controls.Overlays
{
    public class SpacialResultsPhaseControl : System.Windows.Controls.UserControl
    {
        public SpacialResultsPhaseControl()
        {
        }
    }
}
