using System;
using OblaLio.UICommands;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// Represents the menu information that is passed to a handler of the ContextMenu.PopUp event.
    /// </summary>
    [Serializable]
    public class ContextMenuEventArgs : EventArgs
    {
        private readonly ContextMenu contextMenu;

        internal ContextMenuEventArgs(MenuEventArgs subject)
        {
            // Keeps only the menu info; the other parts of the event data are not kept.
            this.contextMenu = new ContextMenu(subject.MenuInfo);
        }

        /// <summary>
        /// The context menu object.
        /// </summary>
        public ContextMenu ContextMenu
        {
            get { return this.contextMenu; }
        }
    }
}
