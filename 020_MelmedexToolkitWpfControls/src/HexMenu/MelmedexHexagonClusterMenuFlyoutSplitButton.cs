using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Melmedex.Toolkit.Wpf.Extensions;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Represents a SplitButton for a MelmedexHexagonClusterMenuFlyoutItem.
    /// </summary>
    /// <seealso cref="MelmedexButton" />
    public class MelmedexHexagonClusterMenuFlyoutSplitButton
        : MelmedexButton
    {
        /// <summary>
        /// The type-level overrides set a default style and a default command for every split
        /// button of this class.
        /// </summary>
        static MelmedexHexagonClusterMenuFlyoutSplitButton()
        {
            // Without this override the button would keep the base class's default style key and
            // its theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutSplitButton), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuFlyoutSplitButton)));
            // Gives every split button ToggleIsSelectedCommand by default, so a click routes to
            // the nearest ancestor that binds that command; a local Command value still replaces
            // it.
            CommandProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutSplitButton), new FrameworkPropertyMetadata(MelmedexHexagonClusterMenuFlyoutAndDetailItem.ToggleIsSelectedCommand));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexHexagonClusterMenuFlyoutSplitButton" /> class.
        /// </summary>
        public MelmedexHexagonClusterMenuFlyoutSplitButton()
        {
        }
    }
}
