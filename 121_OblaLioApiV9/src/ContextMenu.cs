using System;
using System.Collections.Generic;
using FormsContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using OblaLio.UICommands;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Represents a context menu that the user interacts with to specify or execute commands.
    /// </summary>
    public class ContextMenu : RemoteObject
    {
        /// <summary>
        /// Holds the live Windows Forms menu, which AddGroup changes in place.
        /// </summary>
        private readonly MenuInfo menuInfo;

        internal ContextMenu(MenuInfo menuInfo)
        {
            this.menuInfo = menuInfo;
        }

        /// <summary>
        /// The ID of the context menu.
        /// </summary>
        public ContextMenuId Id
        {
            // Menus of kinds not listed are shown as GraphicsWindow.
            get { return GetContextMenuId(menuInfo.Id); }
        }

        private static ContextMenuId GetContextMenuId(MenuId menuId)
        {
            switch (menuId)
            {
                // The default case returns the same as GraphicsWindow, so new menu kinds never
                // throw.
                default:
                    return ContextMenuId.GraphicsWindow;
                case MenuId.GraphicsWindow:
                    return ContextMenuId.GraphicsWindow;
                case MenuId.LayersPanel:
                    return ContextMenuId.LayersPanel;
                case MenuId.MarkupPanel:
                    return ContextMenuId.MarkupPanel;
                case MenuId.SelectionPanel:
                    return ContextMenuId.SelectionPanel;
                case MenuId.StructurePanel:
                    return ContextMenuId.StructurePanel;
                case MenuId.GroupsPanel:
                    return ContextMenuId.GroupsPanel;
                // The internal name Tab is exposed as GraphicsTab.
                case MenuId.Tab:
                    return ContextMenuId.GraphicsTab;
                case MenuId.ViewsPanel:
                    return ContextMenuId.ViewsPanel;
            }
        }

        /// <summary>
        /// Adds a separated group of commands to the context menu.
        /// </summary>
        /// <param name="commands">The commands to be added.</param>
        /// <remarks>Any null entries will be ignored.</remarks>
        /// <exception cref="ArgumentNullException">The commands are null.</exception>
        public void AddGroup(ICollection<Command> commands)
        {
            Argument.ObjectIsNotNull("commands", commands);

            // An empty collection adds nothing, not even a separator.
            if (commands.Count == 0) // nothing to add
            {
                return;
            }

            // Runs on the main thread because it edits a Windows Forms control.
            Execute(Access.PermittedWrite, UseThread.Main, delegate {
                FormsContextMenuStrip menu = this.menuInfo.ContextMenu;
                
                // Add the commands
                int i = 0;
                // Items are inserted from index 0, so the group appears at the top of the menu.
                foreach (Command command in commands)
                {
                    if (command != null)
                    {
                        // The index advances only for non-null entries. Example: commands {A,
                        // null, B} give items at 0 and 1 and a separator at 2.
                        UICommandHelper.AddMenuItem(menu, i++, command.Name, null);
                    }
                }
                // The separator is still added when every entry is null, and then it lands at
                // index 0.
                UICommandHelper.AddMenuSeparator(menu, i);
            });
        }
    }
}
