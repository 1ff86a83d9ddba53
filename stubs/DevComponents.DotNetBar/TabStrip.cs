// Stand-in for DevComponents.DotNetBar.TabStrip (ribbon suite, no registry serves it): a strip of tabs side by side;
// a click on a tab selects it, and the selected tab's attached control is the one that shows.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabStrip : Control
    {
        private TabItem selectedTab;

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
                int w = TextRenderer.MeasureText(g, tab.Text, Font).Width + 12;
                tab.DisplayRectangle = new Rectangle(x, 0, w, Height);
                x += w;
            }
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
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics()) LayoutTabs(g);
            foreach (TabItem tab in Tabs)
            {
                if (tab.DisplayRectangle.Contains(e.Location))
                {
                    SelectedTab = tab;
                    break;
                }
            }
        }
    }
}
