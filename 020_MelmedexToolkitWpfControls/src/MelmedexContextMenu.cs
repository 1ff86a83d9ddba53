using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The toolkit's context menu, styled by the toolkit's theme.
    /// </summary>
    public class MelmedexContextMenu : ContextMenu
    {
        static MelmedexContextMenu()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexContextMenu), new FrameworkPropertyMetadata(typeof(MelmedexContextMenu)));
        }
    }
}
