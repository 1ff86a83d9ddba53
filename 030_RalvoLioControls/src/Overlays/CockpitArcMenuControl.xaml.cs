/*
 * Code-behind for a markup-defined control; the constructor only loads its XAML through
 * InitializeComponent.
 */
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    public partial class CockpitArcMenuControl : UserControl
    {
        public CockpitArcMenuControl()
        {
            InitializeComponent();
        }
    }
}
