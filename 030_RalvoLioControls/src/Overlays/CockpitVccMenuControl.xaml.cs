/*
 * Code-behind whose constructor only loads the control's XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    public partial class CockpitVccMenuControl : UserControl
    {
        public CockpitVccMenuControl()
        {
            InitializeComponent();
        }
    }
}
