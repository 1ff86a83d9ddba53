/*
 * Code-behind for the progress container, plus empty progress-bar and label types so that styles
 * can target them.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Status
{
    public partial class StatusProgressContainer
    {
        public StatusProgressContainer()
        {
            InitializeComponent();
        }
    }

    public class StatusProgressBar : ProgressBar
    {
    }

    public class StatusProgressLabel : Label
    {
    }
}
