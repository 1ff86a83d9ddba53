using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's window, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexWindow : Window
    {
        static MelmedexWindow()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexWindow), new FrameworkPropertyMetadata(typeof(MelmedexWindow)));
        }
    }
}
