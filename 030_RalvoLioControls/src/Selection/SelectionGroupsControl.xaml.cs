/*
 * Code-behind for the selection groups list. Its three command handlers each pass a group action
 * to the view model found in the Tag of the CommandProxy that fired.
 */
using System.Windows.Controls;
using RalvoLio.Controls.Command;
using RalvoLio.ViewModels;
using RalvoLio.ViewModels.Selection;

namespace RalvoLio.Controls.Selection
{
    /// <summary>
    /// Interaction logic for SelectionGroupsControl.xaml
    /// </summary>
    public partial class SelectionGroupsControl : UserControl
    {
        public SelectionGroupsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each handler acts only when the sender is a CommandProxy whose Tag is a selection group
        /// view model; any other sender is silently ignored.
        /// </summary>
        private void header_OnExecute(ICommandViewModel sender)
        {
            if (sender is CommandProxy proxy && proxy.Tag is ISelectionGroupViewModel group)
            {
                group.Select();
            }
        }

        private void save_OnExecute(ICommandViewModel sender)
        {
            if (sender is CommandProxy proxy && proxy.Tag is ISelectionGroupViewModel group)
            {
                group.Save();
            }
        }

        private void remove_OnExecute(ICommandViewModel sender)
        {
            if (sender is CommandProxy proxy && proxy.Tag is ISelectionGroupViewModel group)
            {
                group.Remove();
            }
        }
    }
}
