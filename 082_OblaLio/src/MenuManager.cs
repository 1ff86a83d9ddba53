using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using OblaLio.Collections;
using OblaLio.UICommands;
using System.Reflection;
using static OblaLio.MenuEventArgs;

namespace OblaLio
{
    /// <summary>
    /// Used to customize the main context menu.
    /// </summary>
    public class MenuManager : DisposableWithNotify
    {
        /// <summary>
        /// Keyed by menu id; AddContextMenu registers a given id once and ignores any later menu
        /// passed with the same id.
        /// </summary>
        private readonly Dictionary<MenuId, MenuInfo> menus;
        private readonly ExtensionManager<object, IObjectContextMenu> manager;
        /// <summary>
        /// Gets or sets a value indicated whether to show tooltips. Default
        /// is <c>true</c>.
        /// </summary>
        public bool ShowToolTips { get; set; } = true;

        private CustomMenuRenderer customMenuRenderer;
        private bool contextMenuOpen;
        /// <summary>
        /// Stays null until SetHiddenCommands is called, and null means nothing is hidden and the
        /// open menu is not compacted.
        /// </summary>
        private HashSet<string> hiddenCommands;

        /// <summary>
        /// Private so that Instance, through Singleton, is the only way to reach the manager.
        /// </summary>
        private MenuManager()
        {
            menus = new Dictionary<MenuId, MenuInfo>();
            manager = new ExtensionManager<object, IObjectContextMenu>();
        }

        /// <summary>
        /// Gets an instance of the <see cref="MenuManager"/> class.
        /// </summary>
        public static MenuManager Instance => Singleton<MenuManager>.Instance;

        /// <summary>
        /// Raised before the context menu is shown before the menu has been created or populated.
        /// </summary>
        public event MenuEventHandler ContextMenuSetup;

        /// <summary>
        /// Raised after the context menu has been populated and before modifying existing items.
        /// </summary>
        public event MenuEventHandler ContextMenuOpening;

        /// <summary>
        /// Raised is after the context menu has finished oppening and building before it shows.
        /// </summary>
        public event MenuEventHandler ContextMenuInitialized;

        /// <summary>
        /// Gets a value indicating if the context menu is currently open.
        /// </summary>
        public bool IsContextMenuOpen => contextMenuOpen;

        /// <summary>
        /// Sets custom colors for the main context menu.
        /// </summary>
        /// <param name="colors">The colors to use.</param>
        /// <remarks>A future version of this API may no longer require you to specify the colors of the native
        /// ribbon menu, but it currently incorrectly shows some of the options in bolder text unless they
        /// are specified.</remarks>
        public void SetSceneMenuColor(ColorHelper.MenuColors colors)
        {
            // Applied to each menu as it opens, so it takes effect from the next open and leaves a
            // menu that is already showing unchanged.
            customMenuRenderer = new CustomMenuRenderer(colors);
            MinimalColors.DiscoMenuColors = colors;
        }

        /// <summary>
        /// The list of hidden commands. The commands can still be added to a
        /// context menu but they will be set to not visible.
        /// </summary>
        /// <param name="hiddenCommands">Comand names that should be hidden.</param>
        public void SetHiddenCommands(IEnumerable<string> hiddenCommands)
        {
            // Replaces the whole set rather than adding to it. An empty sequence still leaves a
            // non-null set, so separators are still compacted on open.
            this.hiddenCommands = new HashSet<string>(hiddenCommands);
        }

        /// <summary>
        /// Returns false when no hidden set has been given, so callers need no null check.
        /// </summary>
        public bool IsHiddenCommand(string commandName)
        {
            if (hiddenCommands == null)
                return false;

            return hiddenCommands.Contains(commandName);
        }

        /// <summary>
        /// Processes the opening of a context menu.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnContextMenuOpening(MenuEventArgs e)
        {
            // Setup, Opening and Initialized share one args object, so a handler can cancel and
            // stop every later stage, including the insertion of extras.
            ContextMenuSetup?.Invoke(this, e);
            if (e.Cancel) return;

            ContextMenuOpening?.Invoke(this, e);
            if (e.Cancel) return;

            ContextMenuInitialized?.Invoke(this, e);
            if (e.Cancel) return;

            //add the extras!
            if (e.ExtraSections.Any())
            {
                // Extra sections always go in at the top of the menu. Each section moves the
                // shared index past what it inserted, so sections keep the order in which they
                // were added.
                int index = 0;
                foreach (var section in e.ExtraSections)
                {
                    // Passed by ref so the next section starts just after the items this one
                    // added.
                    section.Insert(e.MenuInfo.ContextMenu, ref index);
                }

                //add final separator if necessary
                if (!(e.MenuInfo.ContextMenu.Items[index - 1] is ToolStripSeparator))
                    e.InsertMenuSeparator(index++);
            }

            // Compaction is tied to a hidden set being present, because hiding items is what
            // leaves separators next to each other or at the edges.
            if (hiddenCommands != null)
                CompressMenu(e.MenuInfo.ContextMenu);

            // Stays true until the menu closes, and stays false when a handler cancels, because of
            // the early returns above.
            contextMenuOpen = true;
        }

        /// <summary>
        /// Hidden items keep their slots in the list, so this removes separators that would show at
        /// the top, at the bottom, or back to back once those items are skipped.
        /// </summary>
        private void CompressMenu(ContextMenuStrip menu)
        {
            //remove leading separator
            int firstItem = GetFirstVisibleItem(menu);
            // A return of -1 means no item is available, so nothing is removed at the top.
            if (firstItem != -1)
            {
                if (menu.Items[firstItem] is ToolStripSeparator)
                    menu.Items.RemoveAt(firstItem);
            }

            //remove trailing separator
            if (menu.Items.Count > 0)
                RemoveSeparatorsUntilVisibleItem(menu, menu.Items.Count - 1);

            // Walks backwards so removals only shift items that have already been visited. The
            // helper returns the index of the visible item it stopped on, so the loop resumes just
            // above that item. Index 1 and below are left alone because the leading separator was
            // handled above.
            for (int i = menu.Items.Count - 1; i > 1; i--)
            {
                if (menu.Items[i] is ToolStripSeparator)
                {
                    i = RemoveSeparatorsUntilVisibleItem(menu, i - 1);
                }
            }
        }

        /// <summary>
        /// Uses Available rather than Visible, since Visible reads false while the menu is not yet
        /// shown.
        /// </summary>
        private int GetFirstVisibleItem(ContextMenuStrip menu)
        {
            for (int i = 0; i < menu.Items.Count; i++)
            {
                if (menu.Items[i].Available)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Helper to remove sepearator prior to or at the start index until the first visible item is found. 
        /// </summary>
        /// <remarks>This should only be used when removing invisible items. </remarks>
        /// <param name="menu"></param>
        /// <param name="startIndex"></param>
        /// <returns>Index to the first visible item from the start index.</returns>
        private int RemoveSeparatorsUntilVisibleItem(ContextMenuStrip menu, int startIndex)
        {
            for (int i = startIndex; i >= 0; i--)
            {
                var item = menu.Items[i];
                if (item is ToolStripSeparator)
                {
                    menu.Items.RemoveAt(i);
                    continue;
                }
                if (item.Available)
                    return i;
            }
            // Reached when no available item lies at or below startIndex. Returning 0 ends the
            // caller's backward loop.
            return 0;

        }

        /// <summary>
        /// Raised after the context menu has opened.
        /// </summary>
        public event MenuEventHandler ContextMenuOpened;

        /// <summary>
        /// Processes the opened context menu menu.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnContextMenuOpened(MenuEventArgs e)
        {
            ContextMenuOpened?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when the context menu is about to close.
        /// </summary>
        public event MenuEventHandler ContextMenuClosing;

        /// <summary>
        /// Processes the closing of a context menu.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnContextMenuClosing(MenuEventArgs e)
        {
            ContextMenuClosing?.Invoke(this, e);
        }

        /// <summary>
        /// Raised when the context menu is closed.
        /// </summary>
        public event MenuEventHandler ContextMenuClosed;

        /// <summary>
        /// Processes the closed context menu.
        /// </summary>
        /// <param name="e">Event data.</param>
        protected virtual void OnContextMenuClosed(MenuEventArgs e)
        {
            ContextMenuClosed?.Invoke(this, e);
            contextMenuOpen = false;
        }

        /// <summary>
        /// Registers an event handler without risk of leaking memory.
        /// </summary>
        /// <param name="subscriber">The subscribing object.</param>
        /// <param name="handler">The handler to register.</param>
        /// <remarks>
        /// The handler will automatically be removed when the <paramref name="subscriber"/>
        /// is disposed. If the <paramref name="subscriber"/> does not expose a
        /// <c>Disposed</c> event, no subscription will be registered.
        /// </remarks>
        public void HandleContextMenuSetup(IDisposable subscriber, MenuEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            // Found by reflection because IDisposable declares no Disposed event. Only an event
            // typed exactly as EventHandler is accepted; otherwise the handler is silently not
            // subscribed.
            var disposedEvent = subscriber.GetType().GetEvent("Disposed");
            if (disposedEvent != null &&
                disposedEvent.EventHandlerType == typeof(EventHandler))
            {
                ContextMenuSetup += handler;
                // The unsubscribe lambda holds the handler and this singleton. It is attached to
                // the subscriber, so disposing the subscriber releases the handler.
                disposedEvent.AddEventHandler(subscriber, new EventHandler((a, b) => ContextMenuSetup -= handler));
            }
        }

        /// <summary>
        /// Registers an event handler without risk of leaking memory.
        /// </summary>
        /// <param name="subscriber">The subscribing object.</param>
        /// <param name="handler">The handler to register.</param>
        /// <remarks>
        /// The handler will automatically be removed when the <paramref name="subscriber"/>
        /// is disposed. If the <paramref name="subscriber"/> does not expose a
        /// <c>Disposed</c> event, no subscription will be registered.
        /// </remarks>
        public void HandleContextMenuOpening(IDisposable subscriber, MenuEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            var disposedEvent = subscriber.GetType().GetEvent("Disposed");
            if (disposedEvent != null &&
                disposedEvent.EventHandlerType == typeof(EventHandler))
            {
                ContextMenuOpening += handler;
                disposedEvent.AddEventHandler(subscriber, new EventHandler((a, b) => ContextMenuOpening -= handler));
            }
        }

        /// <summary>
        /// Registers an event handler without risk of leaking memory.
        /// </summary>
        /// <param name="subscriber">The subscribing object.</param>
        /// <param name="handler">The handler to register.</param>
        /// <remarks>
        /// The handler will automatically be removed when the <paramref name="subscriber"/>
        /// is disposed. If the <paramref name="subscriber"/> does not expose a
        /// <c>Disposed</c> event, no subscription will be registered.
        /// </remarks>
        public void HandleContextMenuInitialized(IDisposable subscriber, MenuEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            var disposedEvent = subscriber.GetType().GetEvent("Disposed");
            if (disposedEvent != null &&
                disposedEvent.EventHandlerType == typeof(EventHandler))
            {
                ContextMenuInitialized += handler;
                disposedEvent.AddEventHandler(subscriber, new EventHandler((a, b) => ContextMenuInitialized -= handler));
            }
        }

        /// <summary>
        /// Registers an event handler without risk of leaking memory.
        /// </summary>
        /// <param name="subscriber">The subscribing object.</param>
        /// <param name="handler">The handler to register.</param>
        /// <remarks>
        /// The handler will automatically be removed when the <paramref name="subscriber"/>
        /// is disposed. If the <paramref name="subscriber"/> does not expose a
        /// <c>Disposed</c> event, no subscription will be registered.
        /// </remarks>
        public void HandleContextMenuOpened(IDisposable subscriber, MenuEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            var disposedEvent = subscriber.GetType().GetEvent("Disposed");
            if (disposedEvent != null &&
                disposedEvent.EventHandlerType == typeof(EventHandler))
            {
                ContextMenuOpened += handler;
                disposedEvent.AddEventHandler(subscriber, new EventHandler((a, b) => ContextMenuOpened -= handler));
            }
        }

        /// <summary>
        /// Registers an event handler without risk of leaking memory.
        /// </summary>
        /// <param name="subscriber">The subscribing object.</param>
        /// <param name="handler">The handler to register.</param>
        /// <remarks>
        /// The handler will automatically be removed when the <paramref name="subscriber"/>
        /// is disposed. If the <paramref name="subscriber"/> does not expose a
        /// <c>Disposed</c> event, no subscription will be registered.
        /// </remarks>
        public void HandleContextMenuClosing(IDisposable subscriber, MenuEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            var disposedEvent = subscriber.GetType().GetEvent("Disposed");
            if (disposedEvent != null &&
                disposedEvent.EventHandlerType == typeof(EventHandler))
            {
                ContextMenuClosing += handler;
                disposedEvent.AddEventHandler(subscriber, new EventHandler((a, b) => ContextMenuClosing -= handler));
            }
        }

        /// <summary>
        /// Registers an event handler without risk of leaking memory.
        /// </summary>
        /// <param name="subscriber">The subscribing object.</param>
        /// <param name="handler">The handler to register.</param>
        /// <remarks>
        /// The handler will automatically be removed when the <paramref name="subscriber"/>
        /// is disposed. If the <paramref name="subscriber"/> does not expose a
        /// <c>Disposed</c> event, no subscription will be registered.
        /// </remarks>
        public void HandleContextMenuClosed(IDisposable subscriber, MenuEventHandler handler)
        {
            Argument.IsNotNull(nameof(subscriber), subscriber);
            Argument.IsNotNull(nameof(handler), handler);

            var disposedEvent = subscriber.GetType().GetEvent("Disposed");
            if (disposedEvent != null &&
                disposedEvent.EventHandlerType == typeof(EventHandler))
            {
                ContextMenuClosed += handler;
                disposedEvent.AddEventHandler(subscriber, new EventHandler((a, b) => ContextMenuClosed -= handler));
            }
        }

        /// <summary>
        /// Adds a context menu.
        /// </summary>
        /// <param name="contextMenu">The context menu being registered.</param>
        /// <param name="menuId">An id that identifies the menu type so it can be correctly expanded.</param>
        /// <returns>Returns the context menu registered allowing use as <see cref="ContextMenuStrip"/> chain.</returns>
        public ContextMenuStrip AddContextMenu(ContextMenuStrip contextMenu, MenuId menuId)
        {
            // A second registration with the same id returns the menu untouched. That menu gets no
            // Tag and no event wiring.
            if (menus.ContainsKey(menuId))
                return contextMenu;

            MenuInfo menuInfo = new MenuInfo(contextMenu, menuId);
            // The event handlers read MenuInfo back from Tag, so a menu must be registered here
            // before it raises any events.
            contextMenu.Tag = menuInfo;
            contextMenu.Opening += contextMenu_Opening;
            contextMenu.Closing += contextMenu_Closing;
            contextMenu.Closed += contextMenu_Closed;
            contextMenu.Opened += contextMenu_Opened;
            // Detaches only the four handlers; the entry in menus is kept after the strip is
            // disposed.
            contextMenu.Disposed += (a, b) =>
            {
                contextMenu.Opening -= contextMenu_Opening;
                contextMenu.Closing -= contextMenu_Closing;
                contextMenu.Closed -= contextMenu_Closed;
                contextMenu.Opened -= contextMenu_Opened;
            };
            menus.Add(menuId, menuInfo);

            return contextMenu;
        }

        void contextMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            MenuInfo menuInfo = (sender as ContextMenuStrip).Tag as MenuInfo;
            MenuEventArgs menuEvent = new MenuEventArgs(e, menuInfo);
            OnContextMenuClosing(menuEvent);
            // Copies the result back so a ContextMenuClosing handler can keep the menu open.
            e.Cancel = menuEvent.Cancel;
        }

        void contextMenu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
             ContextMenuStrip menu = sender as ContextMenuStrip;
            // Posted instead of run inline, so the items still exist while the Closed handlers
            // below run and while a clicked item finishes its work. They are disposed and cleared
            // afterwards.
            InvokeHelper.BeginInvoke(new MethodInvoker(() => ResetMenu(menu)));

            MenuInfo menuInfo = menu.Tag as MenuInfo;

            OnContextMenuClosed(new MenuEventArgs(new CancelEventArgs(false), menuInfo));
        }

        void contextMenu_Opening(object sender, CancelEventArgs e)
        {
            // must force update here.  Without this, things like drawing selection from a GPU view do not
            // show the correct rendering in the context menu.
            System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);

            // When the radial menu handles the rocker gesture, the context menu is cancelled
            // before any menu events are raised.
            if (UserSettings.Default.RadialMenuSettings.Enabled &&
                UserSettings.Default.RadialMenuSettings.ShowOnRocker &&
                ApplicationHelper.Instance.MainForm is IRadialMenu radMenu &&
                radMenu.TryShowRadialMenuUsingRockerGesture())
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;

            ContextMenuStrip menu = sender as ContextMenuStrip;
            MenuInfo menuInfo = menu.Tag as MenuInfo;
            MenuEventArgs menuEvent = new MenuEventArgs(e, menuInfo);
            // Left alone when no custom colors were set, so the strip keeps its current renderer.
            if (customMenuRenderer != null) menu.Renderer = customMenuRenderer;

            // remove tooltips i preference?
            menu.ShowItemToolTips = ShowToolTips;

            OnContextMenuOpening(menuEvent);

            // Runs after OnContextMenuOpening so tooltips on items added by handlers and extra
            // sections are cleared too, including those in submenus.
            if (!ShowToolTips)
            {
                RemoveToolTipsRecurse(menu.Items);
            }

            e.Cancel = menuEvent.Cancel;
        }

        static void RemoveToolTipsRecurse(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.ToolTipText = null;
                if (item is ToolStripMenuItem subMenu)
                {
                    RemoveToolTipsRecurse(subMenu.DropDownItems);
                }
            }
        }

        void contextMenu_Opened(object sender, EventArgs e)
        {
            ContextMenuStrip menu = sender as ContextMenuStrip;
            MenuInfo menuInfo = menu.Tag as MenuInfo;

            OnContextMenuOpened(new MenuEventArgs(new CancelEventArgs(false), menuInfo));
        }

        /// <summary>
        /// Resets the context menu by disposing and removing all items.
        /// </summary>
        /// <param name="menu">The menu to reset.</param>
        public static void ResetMenu(ToolStrip menu)
        {
            // Every item is disposed before the collection is cleared. Clear alone would detach
            // them without disposing them.
            menu.ResumeLayout(false);
            for (int i = menu.Items.Count - 1; i >= 0; i--)
                menu.Items[i].Dispose();
            menu.Items.Clear();
        }

        /// <summary>
        /// Gets a context menu given a context menu type id.
        /// </summary>
        /// <param name="menuId">The context menu id.</param>
        /// <returns>Context menu represented by the <paramref name="menuId"/>.</returns>
        public ContextMenuStrip GetMenu(MenuId menuId)
        {
            if (menus.TryGetValue(menuId, out MenuInfo menuInfo))
                return menuInfo.ContextMenu;
            else
                return null;
        }

        /// <summary>
        /// Registers an <see cref="IObjectContextMenu"/> as an extension to the context menu system.
        /// </summary>
        /// <param name="menu">The context menu extension to add.</param>
        public void AddExtension(IObjectContextMenu menu)
        {
            manager.AddExtension(menu);
        }

        /// <summary>
        /// Gets an extension given the specified object.
        /// </summary>
        /// <param name="obj">The object to extend.</param>
        /// <returns>Returns an <see cref="IObjectContextMenu"/> instance when available.</returns>
        public IObjectContextMenu GetExtension(object obj)
        {
            return manager.GetExtension(obj);
        }

        /// <summary>
        /// Gets an extension given a type.
        /// </summary>
        /// <param name="type">The type being sought.</param>
        /// <returns>Returns an <see cref="IObjectContextMenu"/> instance when available.</returns>
        public IObjectContextMenu GetExtension(Type type)
        {
            return manager.GetExtension(type);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Information about an extended context menu.
    /// </summary>
    public class MenuInfo
    {
        private ContextMenuStrip contextMenu;
        private MenuId menuId;
        private object tag;

        public MenuInfo(ContextMenuStrip contextMenu, MenuId menuId)
        {
            this.contextMenu = contextMenu;
            this.menuId = menuId;
            this.contextMenu.Name = menuId.ToString();
        }

        /// <summary>
        /// gets or sets the menu id
        /// </summary>
        public MenuId Id
        {
            get { return menuId; }
            set { menuId = value; }
        }

        /// <summary>
        /// gets or sets the context menu
        /// </summary>
        public ContextMenuStrip ContextMenu
        {
            get { return contextMenu; }
            set { contextMenu = value; }
        }

        /// <summary>
        /// gets or set a custom addin defined tag
        /// </summary>
        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }
    }

    /// <summary>
    /// used for context menu events
    /// </summary>
    /// <seealso cref="MenuEventHandler"/>
    public class MenuEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Built with the parameterless constructor, so its MenuInfo is null and the insert and
        /// append helpers cannot be used on it.
        /// </summary>
        public static readonly MenuEventArgs Empty = new MenuEventArgs();

        /// <summary>
        /// Constructs a new instance of the <see cref="MenuEventArgs"/> class.
        /// </summary>
        public MenuEventArgs()
        { }

        /// <summary>
        /// Constructs a new instance of the <see cref="MenuEventArgs"/> class.
        /// </summary>
        /// <param name="eventArgs">The <see cref="CancelEventArgs"/> whose <see cref="CancelEventArgs.Cancel"/>
        /// state is taken as the initial state of this instance.</param>
        /// <param name="menuInfo">The <see cref="MenuInfo"/> for which this event details.</param>
        public MenuEventArgs(CancelEventArgs eventArgs, MenuInfo menuInfo)
            : base(eventArgs.Cancel)
        {
            // Only the Cancel state is copied. Setting Cancel here does not reach the original
            // args, so callers must copy it back.
            this.menuInfo = menuInfo;
        }

        /// <summary>
        /// Gets or sets the target applying to the context menu.
        /// </summary>
        public object Target { get; set; }

        private bool showObjectCommands = true;
        private bool showClipboardCommands = true;
        private readonly List<IExtraMenuSection> extraSections = new List<IExtraMenuSection>();
        private readonly MenuInfo menuInfo = default;

        public void SuppressObjectCommands()
        {
            showObjectCommands = false;
        }

        public bool ShowObjectCommands
        {
            // A viewer license always hides object commands, even when they have not been
            // suppressed.
            get { return showObjectCommands && !License.Instance.IsViewer; }
        }

        public void SuppressClipboardCommands()
        {
            showClipboardCommands = false;
        }

        public bool ShowClipboardCommands
        {
            get { return showClipboardCommands && !License.Instance.IsViewer; }
        }

        public void AddGroup(ICollection<string> commandNames)
        {
            // An empty group is dropped, since it would only add a separator.
            if (commandNames.Any())
                extraSections.Add(new GroupMenuSection(commandNames));
        }

        public void AddItem(string commandName)
        {
            // Extras are only placed into the menu after all three opening events have run, and
            // only when none of them cancels.
            extraSections.Add(new ItemSection(commandName));
        }

        public void AddSeparator()
        {
            extraSections.Add(new SeparatorSection());
        }

        public void AddSubmenu(string rootCommandName, ICollection<string> commandNames)
        {
            if (commandNames.Any())
                extraSections.Add(new SubmenuSection(rootCommandName, commandNames));
        }

        public ICollection<IExtraMenuSection> ExtraSections => extraSections;

        public MenuInfo MenuInfo => menuInfo;

        /// <summary>
        /// Inserts a menu item for the specified command into the menu.
        /// </summary>
        /// <param name="index">The index where the item gets inserted.</param>
        /// <param name="commandName">The command name.</param>
        /// <returns>Returns the menu item that has been added. Use this instance for further customization.</returns>
        public ToolStripMenuItem InsertMenuItem(int index, string commandName)
        {
            // Hidden commands are still inserted, only made invisible, so CompressMenu can later
            // tidy the separators around them.
            var item = UICommandHelper.AddMenuItem(MenuInfo.ContextMenu, index, commandName, null);
            if (MenuManager.Instance.IsHiddenCommand(commandName))
                item.Visible = false;
            return item;
        }

        /// <summary>
        /// Appends a menu item for the specified command at the end of the menu.
        /// </summary>
        /// <param name="commandName">The command name.</param>
        public void AppendMenuItem(string commandName)
        {
            InsertMenuItem(MenuInfo.ContextMenu.Items.Count, commandName);
        }

        /// <summary>
        /// Inserts a submenu into the menu.
        /// </summary>
        /// <param name="index">The index where the item gets inserted.</param>
        /// <param name="subMenu">The submenu to insert.</param>
        public void InsertSubMenu(int index, ToolStripMenuItem subMenu)
        {
            MenuInfo.ContextMenu.Items.Insert(index, subMenu);
        }

        /// <summary>
        /// Appends a submenu at the end of the menu.
        /// </summary>
        /// <param name="subMenu">The submenu to insert.</param>
        public void AppendSubMenu(ToolStripMenuItem subMenu)
        {
            InsertSubMenu(MenuInfo.ContextMenu.Items.Count, subMenu);
        }

        /// <summary>
        /// Inserts a menu separator.
        /// </summary>
        /// <param name="index">The index where the item gets inserted.</param>
        public void InsertMenuSeparator(int index)
        {
            UICommandHelper.AddMenuSeparator(MenuInfo.ContextMenu, index);
        }

        /// <summary>
        /// Appends a menu separator at the end of the menu.
        /// </summary>
        public void AppendMenuSeparator()
        {
            InsertMenuSeparator(MenuInfo.ContextMenu.Items.Count);
        }

        public interface IExtraMenuSection
        {
            void Insert(ContextMenuStrip menu, ref int index);
        }

        class GroupMenuSection : IExtraMenuSection
        {
            private ICollection<string> commandNames;

            public GroupMenuSection(ICollection<string> commandNames)
            {
                this.commandNames = commandNames;
            }

            /// <summary>
            /// A group always ends with its own separator. Items added here skip the hidden-command
            /// check in InsertMenuItem.
            /// </summary>
            public void Insert(ContextMenuStrip menu, ref int index)
            {
                foreach (string commandName in commandNames)
                {
                    UICommandHelper.AddMenuItem(menu, index++, commandName, null);
                }

                UICommandHelper.AddMenuSeparator(menu, index++);
            }
        }

        class SubmenuSection : IExtraMenuSection
        {
            private string rootCommandName;
            private string[] commandNames;

            public SubmenuSection(string rootCommandName, IEnumerable<string> commandNames)
            {
                this.rootCommandName = rootCommandName;
                // Copied, so changes the caller later makes to the collection do not affect this
                // section.
                this.commandNames = commandNames.ToArray();
            }

            public void Insert(ContextMenuStrip menu, ref int index)
            {
                var topMenu = UICommandHelper.AddMenuItem(menu, index++, this.rootCommandName, null);

                for (int i = 0; i < commandNames.Length; i++)
                {
                    // Only a null in the last slot is skipped. A null anywhere else is still
                    // passed on to AddMenuItem.
                    if (commandNames[i] != null || i != commandNames.Length - 1)
                    {
                        UICommandHelper.AddMenuItem(topMenu, i, commandNames[i], null);
                    }
                }
            }
        }

        class SeparatorSection : IExtraMenuSection
        {
            public void Insert(ContextMenuStrip menu, ref int index)
            {
                UICommandHelper.AddMenuSeparator(menu, index++);
            }
        }

        class ItemSection : IExtraMenuSection
        {
            private string commandName;

            public ItemSection(string commandName)
            {
                this.commandName = commandName;
            }

            public void Insert(ContextMenuStrip menu, ref int index)
            {
                UICommandHelper.AddMenuItem(menu, index++, commandName, null);
            }
        }
    }
}
