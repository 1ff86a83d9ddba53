using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Progress
{
    /// <summary>
    /// The toolkit's progress bar, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexProgressBar : ProgressBar
    {
        static MelmedexProgressBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexProgressBar), new FrameworkPropertyMetadata(typeof(MelmedexProgressBar)));
        }
    }
}
