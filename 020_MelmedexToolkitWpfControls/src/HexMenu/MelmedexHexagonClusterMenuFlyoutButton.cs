/*
 * Button subclass with its own default style key whose default Command is the flyout item's
 * ToggleIsSelectedCommand.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Button whose default command toggles a MelmedexHexagonClusterMenuFlyoutItem's flyout.
    /// </summary>
    public class MelmedexHexagonClusterMenuFlyoutButton : MelmedexButton
    {
        static MelmedexHexagonClusterMenuFlyoutButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutButton), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuFlyoutButton)));
            // Set as a metadata default, so a Command assigned in XAML, a style or a binding takes
            // precedence; the routed command is handled by an enclosing element that binds it.
            CommandProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutButton), new FrameworkPropertyMetadata(MelmedexHexagonClusterMenuFlyoutItem.ToggleIsSelectedCommand));
        }
    }
}
