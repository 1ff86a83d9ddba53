// Stand-in for DevComponents.DotNetBar.Bar (ribbon suite, no registry serves it): a tool, status or dock bar: it holds
// items (dock tabs in a dock bar, of which one is selected), can be docked, floating, hidden or auto-hidden.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class Bar : ItemControl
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

        public eBarType BarType { get; set; }

        public eBarState BarState
        {
            get => barState;
            set
            {
                if (barState == value) return;
                barState = value;
                BarStateChanged?.Invoke(this, new BarStateChangedEventArgs());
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

        public bool DockTabVisible { get; set; } = true;

        public eGrabHandleStyle GrabHandleStyle { get; set; }

        public eLayoutType LayoutType
        {
            get => layoutType;
            set
            {
                layoutType = value;
                if (value == eLayoutType.DockContainer && DockTabControl == null)
                {
                    DockTabControl = new TabStrip();
                    Items.ItemsChanged += (s, e) => SyncDockTabs();
                    SyncDockTabs();
                }
            }
        }

        /// <summary>A dock bar shows one tab a dock container item, in the order of its items.</summary>
        private void SyncDockTabs()
        {
            DockTabControl.Tabs.Clear();
            foreach (BaseItem item in Items)
            {
                if (item is DockContainerItem) DockTabControl.Tabs.Add(new TabItem { Text = item.Text, AttachedItem = item });
            }
        }
        private eLayoutType layoutType;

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
                selectedDockTab = value;
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i] is DockContainerItem dock)
                    {
                        dock.SetSelected(i == value);
                    }
                }
            }
        }

        public DockContainerItem SelectedDockContainerItem =>
            selectedDockTab >= 0 && selectedDockTab < Items.Count ? Items[selectedDockTab] as DockContainerItem : null;

        /// <summary>The item of this name on the bar, or null.</summary>
        public BaseItem GetItem(string name) => Items[name];

        public void RecalcSize() => RecalcLayout();

        /// <summary>Asks the Closing handlers; returns false when one of them cancels.</summary>
        internal bool RaiseClosing()
        {
            var args = new BarClosingEventArgs();
            Closing?.Invoke(this, args);
            return !args.Cancel;
        }
    }
}
