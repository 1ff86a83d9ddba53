/*
 * Button subclass with its own default style key whose default Command is the flyout-and-detail
 * item's detail toggle.
 */
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Split-button part that toggles the detail side of a
    /// MelmedexHexagonClusterMenuFlyoutAndDetailItem.
    /// </summary>
    public class MelmedexHexagonClusterMenuDetailSplitButton : MelmedexButton
    {
        static MelmedexHexagonClusterMenuDetailSplitButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuDetailSplitButton), new System.Windows.FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuDetailSplitButton)));
            // The routed command travels up the element tree and reaches the binding that an
            // enclosing MelmedexHexagonClusterMenuFlyoutAndDetailItem adds in its constructor; a
            // Command set in XAML or a style replaces this default.
            CommandProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuDetailSplitButton), new System.Windows.FrameworkPropertyMetadata(MelmedexHexagonClusterMenuFlyoutAndDetailItem.ToggleIsDetailSelectedCommand));
        }
    }
}
