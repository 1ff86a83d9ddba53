using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's scroll bar, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexScrollBar : System.Windows.Controls.Primitives.ScrollBar
    {
        static MelmedexScrollBar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexScrollBar), new FrameworkPropertyMetadata(typeof(MelmedexScrollBar)));
        }
    }
}
