/*
 * Code-behind for a special results legend. It tells the bound legend view model to switch its
 * background when the mouse enters (true) and switch it back when the mouse leaves (false).
 */
using System.Windows.Controls;
using System.Windows.Input;
using RalvoLio.Controls.Script;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Script;

namespace RalvoLio.Controls.SpecialResults
{
    /// <summary>
    /// Interaction logic for SrLegendControl.xaml
    /// </summary>
    public partial class SrLegendControl : UserControl
    {
        public SrLegendControl()
        {
            InitializeComponent();
        }

        private void Legend_MouseEnter(object sender, MouseEventArgs e)
        {
            // If the DataContext is not a legend view model, hovering has no effect.
            if (!(DataContext is ISrLegendViewModel viewModel))
            {
                return;
            }

            viewModel.SetBackgroundColor(true);
        }

        private void Legend_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!(DataContext is ISrLegendViewModel viewModel))
            {
                return;
            }

            viewModel.SetBackgroundColor(false);
        }
    }
}
