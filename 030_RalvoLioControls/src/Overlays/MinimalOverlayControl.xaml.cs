/*
 * Minimal overlay user control whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
	/// <summary>
	/// Minimal overlay
	/// </summary>
	public partial class MinimalOverlayControl : System.Windows.Controls.UserControl
    {
        public MinimalOverlayControl()
        {
            InitializeComponent();
        }
    }
}
