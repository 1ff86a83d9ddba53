// Stand-in for DevComponents.DotNetBar.TabStrip (ribbon suite, no registry serves it): a strip of tabs side by side;
// a click on a tab selects it, and the selected tab's attached control is the one that shows; a click on a tab's close
// button, or a tab dragged off the strip, is reported to the strip's owner.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabStrip : Control
    {
        private const int CloseBoxSize = 14;
        private TabItem selectedTab;
        private TabItem pressedTab;

        public TabStrip()
        {
            Height = 24;
            Tabs.Changed += (s, e) =>
            {
                if (selectedTab == null || !Tabs.Contains(selectedTab)) SelectedTab = Tabs.Count > 0 ? Tabs[0] : null;
                Invalidate();
            };
        }

        public TabsCollection Tabs { get; } = new TabsCollection();

        public TabColorScheme ColorScheme { get; set; } = new TabColorScheme();

        public eTabStripStyle Style { get; set; }

        public eTabLayoutType TabLayoutType { get; set; }

        public bool AntiAlias { get; set; }

        public bool ShowMdiChildIcon { get; set; }

        public bool CloseButtonOnTabsVisible { get; set; }

        public bool CloseButtonOnTabsAlwaysDisplayed { get; set; }

        public eTabCloseButtonPosition CloseButtonPosition { get; set; } = eTabCloseButtonPosition.Right;

        public Image TabCloseButtonNormal { get; set; }

        public Image TabCloseButtonHot { get; set; }

        /// <summary>Raised with the tab whose close button was clicked.</summary>
        internal event Action<TabItem> TabCloseClick;

        /// <summary>Raised with the tab the mouse dragged off the strip.</summary>
        internal event Action<TabItem> TabDraggedOut;

        public TabItem SelectedTab
        {
            get => selectedTab;
            set
            {
                if (selectedTab == value) return;
                selectedTab = value;
                foreach (TabItem tab in Tabs)
                {
                    if (tab.AttachedControl != null) tab.AttachedControl.Visible = tab == value;
                }
                Invalidate();
            }
        }

        public int SelectedTabIndex
        {
            get => selectedTab == null ? -1 : Tabs.IndexOf(selectedTab);
            set => SelectedTab = value >= 0 && value < Tabs.Count ? Tabs[value] : null;
        }

        private void LayoutTabs(Graphics g)
        {
            int x = 0;
            foreach (TabItem tab in Tabs)
            {
                int w = TextRenderer.MeasureText(g, tab.Text, Font).Width + 12 + (CloseButtonOnTabsVisible ? CloseBoxSize + 2 : 0);
                tab.DisplayRectangle = new Rectangle(x, 0, w, Height);
                x += w;
            }
        }

        private bool ShowsCloseButton(TabItem tab) => CloseButtonOnTabsVisible && (CloseButtonOnTabsAlwaysDisplayed || tab == selectedTab);

        /// <summary>The close button's square at the tab's left or right end.</summary>
        private Rectangle CloseBox(TabItem tab)
        {
            Rectangle r = tab.DisplayRectangle;
            int x = CloseButtonPosition == eTabCloseButtonPosition.Left ? r.Left + 2 : r.Right - CloseBoxSize - 2;
            return new Rectangle(x, r.Top + (r.Height - CloseBoxSize) / 2, CloseBoxSize, CloseBoxSize);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            LayoutTabs(e.Graphics);
            foreach (TabItem tab in Tabs)
            {
                Rectangle r = tab.DisplayRectangle;
                Color back = tab == selectedTab ? ColorScheme.TabItemSelectedBackground : ColorScheme.TabItemBackground;
                if (!back.IsEmpty)
                {
                    using (var brush = new SolidBrush(back)) e.Graphics.FillRectangle(brush, r);
                }
                Color text = tab == selectedTab ? ColorScheme.TabItemSelectedText : ColorScheme.TabItemText;
                TextRenderer.DrawText(e.Graphics, tab.Text, Font, r, text.IsEmpty ? ForeColor : text, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                if (ShowsCloseButton(tab))
                {
                    Rectangle box = CloseBox(tab);
                    if (TabCloseButtonNormal != null) e.Graphics.DrawImage(TabCloseButtonNormal, box);
                    else
                    {
                        using (var pen = new Pen(text.IsEmpty ? ForeColor : text))
                        {
                            box.Inflate(-3, -3);
                            e.Graphics.DrawLine(pen, box.Left, box.Top, box.Right, box.Bottom);
                            e.Graphics.DrawLine(pen, box.Left, box.Bottom, box.Right, box.Top);
                        }
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics()) LayoutTabs(g);
            foreach (TabItem tab in Tabs)
            {
                if (ShowsCloseButton(tab) && CloseBox(tab).Contains(e.Location))
                {
                    TabCloseClick?.Invoke(tab);
                    break;
                }
                if (tab.DisplayRectangle.Contains(e.Location))
                {
                    SelectedTab = tab;
                    pressedTab = tab;
                    break;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (pressedTab != null && e.Button == MouseButtons.Left && !ClientRectangle.Contains(e.Location))
            {
                TabItem tab = pressedTab;
                pressedTab = null;
                TabDraggedOut?.Invoke(tab);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            pressedTab = null;
        }
    }
}
