// Stand-in for DevComponents.DotNetBar.RibbonControl (ribbon suite, no registry serves it): the ribbon: a strip of
// tabs (each shows its panel of ribbon bars when selected), the quick access toolbar and the tab groups. On a collapsed
// ribbon a click on a tab shows its panel as a popup (popup mode) until the popup is closed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonControl : ContainerControl
    {
        private bool expanded = true;
        private RibbonTabItem selectedTab;
        private bool popupMode;
        private eBackgroundImagePosition backgroundImagePosition = eBackgroundImagePosition.Stretch;

        public RibbonControl()
        {
            RibbonStrip = new RibbonStrip(this) { Dock = DockStyle.Top, Height = 50 };
            Controls.Add(RibbonStrip);
            Items.ItemsChanged += (s, e) => SelectFirstVisibleTabIfNone();
        }

        public event EventHandler SelectedRibbonTabChanged;
        public event EventHandler ExpandedChanged;
        public event CancelEventHandler BeforeRibbonPanelPopup;
        public event RibbonPopupCloseEventHandler BeforeRibbonPanelPopupClose;
        public event RibbonCustomizeEventHandler BeforeAddItemToQuickAccessToolbar;
        public event RibbonCustomizeEventHandler BeforeRemoveItemFromQuickAccessToolbar;
        public event QatCustomizeDialogEventHandler BeforeQatCustomizeDialog;
        public event EventHandler AfterQatDialogChangesApplied;

        /// <summary>The strip that shows the tabs and the quick access toolbar.</summary>
        public RibbonStrip RibbonStrip { get; }

        /// <summary>The tabs and the other items on the ribbon strip.</summary>
        public SubItemsCollection Items => RibbonStrip.Items;

        /// <summary>The items of the quick access toolbar.</summary>
        public SubItemsCollection QuickToolbarItems => RibbonStrip.QuickToolbarItems;

        public RibbonTabItemGroupCollection TabGroups { get; } = new RibbonTabItemGroupCollection();

        public RibbonLocalization SystemText { get; } = new RibbonLocalization();

        public eDotNetBarStyle Style { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        /// <summary>Where the background image is drawn.</summary>
        public eBackgroundImagePosition BackgroundImagePosition
        {
            get => backgroundImagePosition;
            set
            {
                backgroundImagePosition = value;
                Invalidate();
            }
        }

        /// <summary>Whether the selected tab's panel shows as a popup over the collapsed ribbon.</summary>
        public bool IsPopupMode => popupMode;

        /// <summary>The font of the tabs on the ribbon strip.</summary>
        public Font RibbonStripFont
        {
            get => RibbonStrip.Font;
            set
            {
                RibbonStrip.Font = value;
                RibbonStrip.RecalcLayout();
            }
        }

        public bool AutoUpdatePadding { get; set; } = true;

        public bool CaptionVisible { get; set; }

        public bool KeyTipsEnabled { get; set; } = true;

        public Font KeyTipsFont { get; set; }

        public int TabGroupHeight { get; set; }

        public string TitleText { get; set; }

        public bool QatPositionedBelowRibbon { get; set; }

        /// <summary>Set when the quick access toolbar changed since its layout was read.</summary>
        public bool QatLayoutChanged { get; set; }

        /// <summary>The quick access toolbar as text: the names of its items, comma separated. Setting it puts back the
        /// items of those names that the ribbon holds, in that order.</summary>
        public string QatLayout
        {
            get => string.Join(",", QuickToolbarItems.Cast<BaseItem>().Where(i => i != null && !i.SystemItem).Select(i => i.Name));
            set
            {
                var names = (value ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (BaseItem item in QuickToolbarItems.ToArray())
                {
                    if (item != null && !item.SystemItem) QuickToolbarItems.Remove(item);
                }
                foreach (string name in names)
                {
                    BaseItem item = FindItem(Items, name.Trim());
                    if (item != null) QuickToolbarItems.Add(item.Copy());
                }
                QatLayoutChanged = false;
            }
        }

        /// <summary>Whether the tabs' panels show; a collapsed ribbon shows only its strip.</summary>
        public bool Expanded
        {
            get => expanded;
            set
            {
                if (expanded == value) return;
                if (popupMode) CloseRibbonPanelPopup();
                expanded = value;
                if (selectedTab?.Panel != null) selectedTab.Panel.Visible = value;
                ExpandedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public RibbonTabItem SelectedRibbonTabItem
        {
            get => selectedTab;
            set
            {
                if (selectedTab == value) return;
                if (popupMode) CloseRibbonPanelPopup();
                RibbonTabItem old = selectedTab;
                selectedTab = value;
                if (old != null)
                {
                    old.SetChecked(false);
                    if (old.Panel != null) old.Panel.Visible = false;
                }
                if (value != null)
                {
                    value.SetChecked(true);
                    if (value.Panel != null)
                    {
                        if (value.Panel.Parent != this) Controls.Add(value.Panel);
                        value.Panel.Dock = DockStyle.Fill;
                        value.Panel.Visible = expanded;
                        value.Panel.BringToFront();
                    }
                }
                SelectedRibbonTabChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SelectFirstVisibleRibbonTab()
        {
            SelectedRibbonTabItem = Items.Cast<BaseItem>().OfType<RibbonTabItem>().FirstOrDefault(t => t.Visible);
        }

        public void RecalcLayout()
        {
            RibbonStrip.RecalcLayout();
            PerformLayout();
        }

        /// <summary>Takes over the quick access toolbar the customize panel holds and its placement.</summary>
        public void ApplyQatCustomizePanelChanges(Ribbon.QatCustomizePanel panel)
        {
            if (panel == null) return;
            foreach (BaseItem item in QuickToolbarItems.ToArray())
            {
                if (item != null && !item.SystemItem) QuickToolbarItems.Remove(item);
            }
            foreach (BaseItem item in panel.itemPanelQat.Items.ToArray())
            {
                if (item != null) QuickToolbarItems.Add(item.Copy());
            }
            QatPositionedBelowRibbon = panel.checkQatBelowRibbon.Checked;
            QatLayoutChanged = true;
            AfterQatDialogChangesApplied?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Adds an item to the quick access toolbar unless a BeforeAddItemToQuickAccessToolbar handler cancels.</summary>
        internal void AddToQuickAccessToolbar(BaseItem item)
        {
            BeforeAddItemToQuickAccessToolbar?.Invoke(this, new RibbonCustomizeEventArgs(item));
            QuickToolbarItems.Add(item.Copy());
            QatLayoutChanged = true;
        }

        internal void RemoveFromQuickAccessToolbar(BaseItem item)
        {
            BeforeRemoveItemFromQuickAccessToolbar?.Invoke(this, new RibbonCustomizeEventArgs(item));
            QuickToolbarItems.Remove(item);
            QatLayoutChanged = true;
        }

        /// <summary>Opens the customize dialog of the quick access toolbar unless a handler cancels; true when it may open.</summary>
        internal bool ShowQatCustomizeDialog()
        {
            var args = new QatCustomizeDialogEventArgs();
            BeforeQatCustomizeDialog?.Invoke(this, args);
            return !args.Cancel;
        }

        /// <summary>Shows the selected tab's panel as a popup over a collapsed ribbon unless a handler cancels.</summary>
        internal bool PopupRibbonPanel()
        {
            var args = new CancelEventArgs();
            BeforeRibbonPanelPopup?.Invoke(this, args);
            if (args.Cancel) return false;
            RibbonPanel panel = selectedTab?.Panel;
            if (!expanded && panel != null)
            {
                if (panel.Parent != this) Controls.Add(panel);
                panel.Dock = DockStyle.Fill;
                panel.Visible = true;
                panel.BringToFront();
                popupMode = true;
            }
            return true;
        }

        /// <summary>Closes the panel popup; the panel hides again while the ribbon is collapsed.</summary>
        internal void CloseRibbonPanelPopup()
        {
            BeforeRibbonPanelPopupClose?.Invoke(this, new RibbonPopupCloseEventArgs());
            if (!popupMode) return;
            popupMode = false;
            if (selectedTab?.Panel != null) selectedTab.Panel.Visible = expanded;
        }

        /// <summary>Paints the back color and the background image at its position.</summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Image image = BackgroundImage;
            if (image == null)
            {
                base.OnPaintBackground(e);
                return;
            }
            Rectangle r = ClientRectangle;
            using (var brush = new SolidBrush(BackColor)) e.Graphics.FillRectangle(brush, r);
            Size s = image.Size;
            switch (backgroundImagePosition)
            {
                case eBackgroundImagePosition.Stretch:
                    e.Graphics.DrawImage(image, r);
                    return;
                case eBackgroundImagePosition.Tile:
                    using (var brush = new TextureBrush(image)) e.Graphics.FillRectangle(brush, r);
                    return;
                case eBackgroundImagePosition.Center:
                    e.Graphics.DrawImage(image, new Rectangle(r.X + (r.Width - s.Width) / 2, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height));
                    return;
                case eBackgroundImagePosition.Left:
                    e.Graphics.DrawImage(image, new Rectangle(r.X, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height));
                    return;
                case eBackgroundImagePosition.Right:
                    e.Graphics.DrawImage(image, new Rectangle(r.Right - s.Width, r.Y + (r.Height - s.Height) / 2, s.Width, s.Height));
                    return;
                case eBackgroundImagePosition.TopLeft:
                    e.Graphics.DrawImage(image, new Rectangle(r.X, r.Y, s.Width, s.Height));
                    return;
                case eBackgroundImagePosition.TopRight:
                    e.Graphics.DrawImage(image, new Rectangle(r.Right - s.Width, r.Y, s.Width, s.Height));
                    return;
                case eBackgroundImagePosition.BottomLeft:
                    e.Graphics.DrawImage(image, new Rectangle(r.X, r.Bottom - s.Height, s.Width, s.Height));
                    return;
                case eBackgroundImagePosition.BottomRight:
                    e.Graphics.DrawImage(image, new Rectangle(r.Right - s.Width, r.Bottom - s.Height, s.Width, s.Height));
                    return;
            }
        }

        private void SelectFirstVisibleTabIfNone()
        {
            if (selectedTab == null || !Items.Contains(selectedTab)) SelectFirstVisibleRibbonTab();
        }

        private static BaseItem FindItem(SubItemsCollection items, string name)
        {
            foreach (BaseItem item in items)
            {
                if (item == null) continue;
                if (item.Name == name) return item;
                BaseItem found = FindItem(item.SubItems, name) ?? ((item as RibbonTabItem)?.Panel != null ? FindInPanel((RibbonTabItem)item) : null);
                if (found != null) return found;
            }
            return null;

            BaseItem FindInPanel(RibbonTabItem tab)
            {
                foreach (Control control in tab.Panel.Controls)
                {
                    if (control is ItemControl bar)
                    {
                        BaseItem found = FindItem(bar.Items, name);
                        if (found != null) return found;
                    }
                }
                return null;
            }
        }
    }
}
