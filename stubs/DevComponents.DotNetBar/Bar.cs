// Stand-in for DevComponents.DotNetBar.Bar (ribbon suite, no registry serves it): a tool, status or dock bar: it holds
// items (dock tabs in a dock bar, of which one is selected, shown on its tab strip), can be docked, floating, hidden or
// auto-hidden. A dock tab dragged off the tab strip is torn off into a floating bar of its own.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : ItemControl, ISupportInitialize
    {
        private eBarState barState = eBarState.Docked;
        private int selectedDockTab = -1;

        public Bar() { }

        public Bar(string text)
        {
            Text = text;
        }

        public event BarStateChangedEventHandler BarStateChanged;
        public event BarClosingEventHandler Closing;

        /// <summary>The manager whose bars this bar is one of, or null; it raises the manager's bar events.</summary>
        internal DotNetBarManager Owner { get; set; }

        public eBarType BarType { get; set; }

        public eBarState BarState
        {
            get => barState;
            set
            {
                if (barState == value) return;
                // Hiding the bar closes it, unless a Closing handler cancels.
                if (value == eBarState.Hidden && !RaiseClosing()) return;
                eBarState old = barState;
                barState = value;
                BarStateChanged?.Invoke(this, new BarStateChangedEventArgs());
                if (value == eBarState.Floating && (old == eBarState.Docked || old == eBarState.AutoHide)) Owner?.OnBarUndock(this);
                else if (value == eBarState.Docked && old == eBarState.Floating) Owner?.OnBarDock(this);
            }
        }

        public bool Docked => BarState == eBarState.Docked;

        public bool AutoHide
        {
            get => BarState == eBarState.AutoHide;
            set => BarState = value ? eBarState.AutoHide : eBarState.Docked;
        }

        public bool AutoHideVisible { get; set; }

        public bool AutoSyncBarCaption { get; set; }

        public bool CanAutoHide { get; set; } = true;

        public bool CanCustomize { get; set; } = true;

        public bool CanDockBottom { get; set; } = true;

        public bool CanDockTop { get; set; } = true;

        public bool CanDockLeft { get; set; } = true;

        public bool CanDockRight { get; set; } = true;

        /// <summary>Whether other bars' tabs may be docked onto this bar as tabs.</summary>
        public bool CanDockTab { get; set; } = true;

        public bool CanDockDocument { get; set; }

        public bool CanMaximizeFloating { get; set; } = true;

        public bool CanMove { get; set; } = true;

        public bool CanTearOffTabs { get; set; } = true;

        public bool CanUndock { get; set; } = true;

        public bool HideFloatingInactive { get; set; } = true;

        public bool IsMaximized { get; set; }

        public bool SaveLayoutChanges { get; set; } = true;

        public bool RoundCorners { get; set; } = true;

        public bool Stretch { get; set; }

        public bool WrapItemsDock { get; set; }

        public Color CaptionForeColor { get; set; } = Color.Empty;

        public int CaptionHeight { get; set; }

        public ColorScheme ColorScheme { get; set; } = new ColorScheme();

        public eDockSide DockSide { get; set; }

        public eTabStripAlignment DockTabAlignment { get; set; } = eTabStripAlignment.Bottom;

        /// <summary>The tab strip a dock bar shows its dock tabs on; null for other bars.</summary>
        public TabStrip DockTabControl { get; internal set; }

        public bool DockTabVisible
        {
            get => dockTabVisible;
            set
            {
                dockTabVisible = value;
                if (DockTabControl != null) DockTabControl.Visible = value;
            }
        }
        private bool dockTabVisible = true;

        public eGrabHandleStyle GrabHandleStyle { get; set; }

        public eLayoutType LayoutType
        {
            get => layoutType;
            set
            {
                layoutType = value;
                if (value == eLayoutType.DockContainer && DockTabControl == null)
                {
                    DockTabControl = new TabStrip
                    {
                        Dock = DockTabAlignment == eTabStripAlignment.Top ? DockStyle.Top : DockStyle.Bottom,
                        Visible = DockTabVisible,
                    };
                    DockTabControl.TabCloseClick += tab => CloseDockTab(tab.AttachedItem as DockContainerItem);
                    DockTabControl.TabDraggedOut += tab => TearOffDockTab(tab.AttachedItem as DockContainerItem);
                    Controls.Add(DockTabControl);
                    Items.ItemsChanged += (s, e) => SyncDockTabs();
                    SyncDockTabs();
                }
            }
        }

        /// <summary>A dock bar shows one tab a dock container item, in the order of its items.</summary>
        private void SyncDockTabs()
        {
            if (syncingDockTabs) return;
            syncingDockTabs = true;
            try
            {
                Owner?.OnBeforeDockTabDisplay(this);
            }
            finally
            {
                syncingDockTabs = false;
            }
            DockTabControl.Tabs.Clear();
            foreach (BaseItem item in Items)
            {
                if (item is DockContainerItem) DockTabControl.Tabs.Add(new TabItem { Text = item.Text, AttachedItem = item });
            }
        }
        private eLayoutType layoutType;
        private bool syncingDockTabs;

        /// <summary>Moves a dock tab to a new floating bar of its own, in a floating window at the mouse, and adds that
        /// bar to the manager.</summary>
        internal void TearOffDockTab(DockContainerItem item)
        {
            if (item == null || !CanTearOffTabs || Items.Count < 2 || !Items.Contains(item)) return;
            var bar = new Bar(item.Text) { Name = item.Name, Dock = DockStyle.Fill };
            bar.LayoutType = eLayoutType.DockContainer;
            bar.barState = eBarState.Floating;
            int index = Items.IndexOf(item);
            Items.Remove(item);
            // The tab that showed here shows again: the one after the torn-off tab when that one showed.
            if (selectedDockTab > index) selectedDockTab--;
            else if (selectedDockTab == index) SelectedDockTab = Math.Min(index, Items.Count - 1);
            bar.Items.Add(item);
            Owner?.Bars.Add(bar);
            var window = new FloatingContainer
            {
                Text = item.Text,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                Location = Cursor.Position,
                Size = item.DefaultFloatingSize.IsEmpty ? Size : item.DefaultFloatingSize,
            };
            window.Controls.Add(bar);
            bar.SelectedDockTab = 0;
            window.Show(FindForm());
            Owner?.OnBarTearOff(bar);
        }

        /// <summary>Closes a dock tab unless it may not be closed or a DocumentClosing handler cancels; the tab leaves
        /// the bar when the handler says so, else it is hidden.</summary>
        internal void CloseDockTab(DockContainerItem item)
        {
            if (item == null || item.CanClose == eDockContainerClose.No) return;
            var args = new DockTabClosingEventArgs(item, eEventSource.Mouse);
            Owner?.OnDocumentClosing(this, args);
            if (args.Cancel) return;
            if (args.RemoveDockTab) Items.Remove(item);
            else item.Visible = false;
        }

        public int PaddingBottom { get; set; }

        public int PaddingLeft { get; set; }

        public int PaddingRight { get; set; }

        public int PaddingTop { get; set; }

        /// <summary>The index of the dock tab that shows; its control is the one visible.</summary>
        public int SelectedDockTab
        {
            get => selectedDockTab;
            set
            {
                bool changed = selectedDockTab != value;
                selectedDockTab = value;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i] is DockContainerItem dock)
                    {
                        dock.SetSelected(i == value);
                    }
                }
                if (changed && SelectedDockContainerItem != null)
                {
                    Owner?.OnDockTabChange(this, new DockTabChangeEventArgs { NewTab = SelectedDockContainerItem });
                }
            }
        }

        public DockContainerItem SelectedDockContainerItem =>
            selectedDockTab >= 0 && selectedDockTab < Items.Count ? Items[selectedDockTab] as DockContainerItem : null;

        /// <summary>The item of this name on the bar, or null.</summary>
        public BaseItem GetItem(string name) => Items[name];

        public void RecalcSize() => RecalcLayout();

        /// <summary>Holds the layout while the designer code sets the bar up; EndInit lays it out.</summary>
        public void BeginInit() => BeginUpdate();

        public void EndInit() => EndUpdate();

        /// <summary>Asks the Closing handlers; returns false when one of them cancels.</summary>
        internal bool RaiseClosing()
        {
            var args = new BarClosingEventArgs();
            Closing?.Invoke(this, args);
            Owner?.OnBarClosing(this, args);
            return !args.Cancel;
        }
    }
}
