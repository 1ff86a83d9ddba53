using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Button whose default command toggles the detail panel of a
    /// MelmedexHexagonClusterMenuDetailItem, so no Command binding is needed in XAML.
    /// </summary>
    public class MelmedexHexagonClusterMenuDetailButton : MelmedexButton
    {
        static MelmedexHexagonClusterMenuDetailButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuDetailButton), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuDetailButton)));
            // The routed command bubbles from the button to the nearest ancestor item that binds
            // it; outside such an item it cannot execute.
            CommandProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuDetailButton), new FrameworkPropertyMetadata(MelmedexHexagonClusterMenuDetailItem.ToggleIsDetailSelectedCommand));
        }
    }
}
