using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Melmedex.Toolkit.Wpf.Controls.HexMenu
{
    /// <summary>
    /// Represents a selectable flyout item of a MelmedexHexagonCluster.
    /// </summary>
    /// <seealso cref="Melmedex.Toolkit.Wpf.Controls.HexMenu.MelmedexHexagonClusterMenuItem" />
    public class MelmedexHexagonClusterMenuFlyoutItem
        : MelmedexHexagonClusterMenuItem
    {
        /// <summary>
        /// Command to Toggle the IsSelected property.
        /// </summary>
        public static readonly RoutedCommand ToggleIsSelectedCommand;

        /// <summary>
        /// Runs once per type, before any instance exists, so the command and metadata overrides
        /// are in place for the first item created.
        /// </summary>
        static MelmedexHexagonClusterMenuFlyoutItem()
        {
            // One shared RoutedCommand for all instances; each instance attaches its own handler
            // in the constructor.
            ToggleIsSelectedCommand = new RoutedCommand("ToggleIsSelected", typeof(MelmedexHexagonClusterMenuFlyoutItem));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutItem), new FrameworkPropertyMetadata(typeof(MelmedexHexagonClusterMenuFlyoutItem)));
            // Restates false as the IsSelected default for this type only, without touching the
            // base class's registration.
            IsSelectedProperty.OverrideMetadata(typeof(MelmedexHexagonClusterMenuFlyoutItem), new FrameworkPropertyMetadata(false));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexHexagonClusterMenuFlyoutItem" /> class.
        /// </summary>
        public MelmedexHexagonClusterMenuFlyoutItem()
        {
            // Binding per instance means the command only toggles the item it reaches while
            // routing from the command source up the tree.
            CommandBindings.Add(new CommandBinding(ToggleIsSelectedCommand, ToggleIsSelectedCommandExecuted));
        }

        private void ToggleIsSelectedCommandExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Flips the current effective value; an item with a binding on IsSelected pushes the
            // flip through that binding.
            IsSelected = !IsSelected;
        }
    }
}
