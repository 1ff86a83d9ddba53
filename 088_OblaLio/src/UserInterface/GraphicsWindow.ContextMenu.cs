namespace OblaLio.UserInterface
{
    /// <summary>
    /// The window's own items in the graphics scene's context menu: its modes, its view commands and
    /// its properties, added for the active window when the menu opens; and the splits the windows
    /// read after the user moved a splitter.
    /// </summary>
    public abstract partial class GraphicsWindow
    {
        private static readonly bool contextMenuItemsHooked = HookContextMenuItems();

        private static bool HookContextMenuItems()
        {
            MenuManager.Instance.ContextMenuOpening += delegate (object sender, MenuEventArgs e)
            {
                if (e.MenuInfo == null || e.MenuInfo.Id != MenuId.GraphicsScene)
                    return;
                var window = InteractionWindow.ActiveWindow as GraphicsWindow;
                if (window == null || window.IsDisposed)
                    return;
                window.AddModeContextMenuItems(e);
                window.AddViewContextMenuItems(e);
                window.AddPropertiesContextMenuItems(e);
            };
            return true;
        }

        /// <summary>
        /// The window's modes (sketch, section, 3D); the base window has none of its own.
        /// </summary>
        protected virtual void AddModeContextMenuItems(MenuEventArgs e)
        {
        }

        /// <summary>
        /// The window's view commands; the base window has none of its own.
        /// </summary>
        protected virtual void AddViewContextMenuItems(MenuEventArgs e)
        {
        }

        /// <summary>
        /// The split of the rows: the share of the height the top panes take.
        /// </summary>
        public float VSplit
        {
            get { return hSplit; }
        }

        /// <summary>
        /// The split of the columns: the share of the width the left panes take.
        /// </summary>
        public float HSplit
        {
            get { return vSplit; }
        }

        /// <summary>
        /// Called after the user dragged a splitter and the views were split anew.
        /// </summary>
        protected virtual void OnViewSplitChanged()
        {
        }

        /// <summary>
        /// The window's properties; the base window has none of its own.
        /// </summary>
        protected virtual void AddPropertiesContextMenuItems(MenuEventArgs e)
        {
        }
    }
}
