using RalvoLio.Controls.Generic;
using RalvoLio.ViewModels;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace RalvoLio.Controls.Overlays
{
    /// <summary>
    /// Interaction logic for SrGlobalBarControl.xaml.
    /// </summary>
    public partial class SrGlobalBarControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SrGlobalBarControl"/> class.
        /// </summary>
        public SrGlobalBarControl()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Grid hosting the pulsating effect of the play button.
    /// </summary>
    /// <remarks>
    /// WPF does not play nicely with VisualBrush and we need to fake a
    /// grid control to link its size to the play button's size.
    /// </remarks>
    public class PlayButtonPulsatingGridControl : Grid
    {
    }
}
