using System.Windows;
using System.Windows.Controls;
using RalvoLio.ViewModels;

namespace RalvoLio.Controls.Command
{
    /// <summary>
    /// A context menu whose items are <see cref="ICommandViewModel"/>s: each is shown as a menu item with the
    /// command's text and icon, and clicking it executes the command.
    /// </summary>
    public class CommandContextMenu : ContextMenu
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MenuItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MenuItem || item is Separator;
        }

        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);
            if (element is MenuItem menuItem && item is ICommandViewModel command)
            {
                menuItem.Header = command.Text;
                menuItem.Icon = new CommandContextMenuIcon { DataContext = command };
                menuItem.Command = command;
                menuItem.IsChecked = command.Checked;
                menuItem.Visibility = command.Visible ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
