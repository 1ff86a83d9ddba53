/*
 * User control for the main toolbar flyout; its constructor only loads the XAML-defined content,
 * and the code adds no further behaviour.
 */
using System.ComponentModel.Design;
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Interaction logic for SrMainToolbarFlyoutControl.xaml
    /// </summary>
    public partial class SrMainToolbarFlyoutControl : System.Windows.Controls.UserControl
    {
        public SrMainToolbarFlyoutControl()
        {
            InitializeComponent();
        }
    }
}
