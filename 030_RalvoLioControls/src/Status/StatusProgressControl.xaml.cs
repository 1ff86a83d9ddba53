/*
 * Code-behind for the status progress view; it only loads its XAML and adds no logic of its own.
 */
using System.Windows.Controls;

namespace RalvoLio.Controls.Status
{
    /// <summary>
    /// Interaction logic for StatusProgressControl.xaml
    /// </summary>
    public partial class StatusProgressControl : UserControl
    {
        public StatusProgressControl()
        {
            InitializeComponent();
        }

       
    }
}
