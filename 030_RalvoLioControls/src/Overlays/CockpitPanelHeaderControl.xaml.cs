/*
 * UserControl subclass with an empty constructor; it loads no markup and adds no members.
 */
using RalvoLio.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    public class CockpitPanelHeaderControl : UserControl
    {
        public CockpitPanelHeaderControl()
        {
        }
    }
}
