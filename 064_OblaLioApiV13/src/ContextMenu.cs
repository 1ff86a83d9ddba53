using System.Collections.Generic;
using System.Linq;

namespace OblaLio.Api.V13
{
    /// <summary>
    /// Context passed with the CollectingContextMenu event for API and GUI command extensions that allows the context menu
    /// to be modified.
    /// </summary>
    [System.Serializable]
    public class ContextMenuEventArgs : System.EventArgs
    {
        private readonly ContextMenu contextMenu;
        internal ContextMenuEventArgs(MenuEventArgs subject)
        {
            // Each event gets one ContextMenu wrapper, and the property always returns that same
            // instance.
            this.contextMenu = new ContextMenu(subject);
        }

        /// <summary>
        /// Gets the encapsulated OblaLio.Api.V13.ContextMenu that this method can modify.
        /// </summary>
        public ContextMenu ContextMenu
        {
            get { return this.contextMenu; }
        }
    }

    /// <summary>
    /// Context menu. Allows API commands to modify the context menu that has been presented to the user.
    /// </summary>
    public class ContextMenu : RemoteObject
    {
        private readonly MenuEventArgs subject;

        internal ContextMenu(MenuEventArgs subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Gets the id of the menu.
        /// </summary>
        public ContextMenuId Id
        {
            get { return ContextMenu.GetContextMenuId(this.subject.MenuInfo.Id); }
        }

        /// <summary>
        /// Any menu id not listed here is reported as GraphicsWindow, so a new host menu shows up
        /// as the graphics window menu rather than failing.
        /// </summary>
        private static ContextMenuId GetContextMenuId(MenuId menuId)
        {
            switch (menuId)
            {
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

                case MenuId.GraphicsTab:
                    return ContextMenuId.GraphicsTab;

                case MenuId.ViewsPanel:
                    return ContextMenuId.ViewsPanel;
            }

            return ContextMenuId.GraphicsWindow;
        }

        /// <summary>
        /// Adds a new group of zero or more API commands to the menu.
        /// List items are separated by separator lines, and each list item is converted to the command name.
        /// </summary>
        /// <param name="commands">the collection of commands to be added</param>
        public void AddGroup(ICollection<OblaLio.Api.V13.Command> commands)
        {
            Argument.ObjectIsNotNull("commands", commands);
            // An empty collection returns before anything is sent to the host, so no empty group
            // is added.
            if (commands.Count == 0)
                return;

            // Menu changes always run on the main thread; the host receives only command names, so
            // the commands must already be registered by those names.
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => this.subject.AddGroup(commands.Select(command => command.Name).ToArray()));
        }

        /// <summary>
        /// Appends a new item to the context menu
        /// </summary>
        /// <param name="command">the API command to be added</param>
        public void AddItem(OblaLio.Api.V13.Command command)
        {
            Argument.ObjectIsNotNull("command", command);
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => this.subject.AddItem(command.Name));
        }

        /// <summary>
        /// Appends a new separator to the context menu
        /// </summary>
        public void AddSeparator()
        {
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => this.subject.AddSeparator());
        }

        /// <summary>
        /// Appends a submenu to the context menu
        /// </summary>
        /// <param name="rootCommand">the command that will be used to create this submenu</param>
        /// <param name="subMenu">the submenu to be added to the context menu</param>
        public void AddSubMenu(OblaLio.Api.V13.Command rootCommand, ContextSubMenu subMenu)
        {
            Argument.ObjectIsNotNull("rootCommand", rootCommand);
            Argument.ObjectIsNotNull("subMenu", subMenu);

            // The submenu items are read when the call runs, so later changes to subMenu are not
            // included.
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => this.subject.AddSubmenu(rootCommand.Name, subMenu.Items));
        }

        /// <summary>
        /// Modifies the context menu to remove all 'Object' commands
        /// </summary>
        public void RemoveObjectCommands()
        {
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => this.subject.SuppressObjectCommands());
        }

        /// <summary>
        /// Modifies the context menu to remove all 'Clipboard' commands
        /// </summary>
        public void RemoveClipboardCommands()
        {
            RemoteObject.Execute(
                RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main,
                () => this.subject.SuppressClipboardCommands());
        }
    }
}
