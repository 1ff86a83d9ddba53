/*
 * Empty UserControl subclass; it is not partial and loads no markup itself.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    public class CockpitOptionsControl : UserControl
    {
        public CockpitOptionsControl()
        {
        }
    }
}
