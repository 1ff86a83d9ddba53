using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's scroll viewer, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexScrollViewer : ScrollViewer
    {
        static MelmedexScrollViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexScrollViewer), new FrameworkPropertyMetadata(typeof(MelmedexScrollViewer)));
        }
    }
}
