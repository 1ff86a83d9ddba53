// Stand-in for DevComponents.DotNetBar.TabControl (ribbon suite, no registry serves it): a tab strip over the panels
// of its tabs; the selected tab's panel fills the rest.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class TabControl : Control, ISupportInitialize
    {
        private readonly TabStrip strip = new TabStrip { Dock = DockStyle.Top };

        public TabControl()
        {
            Controls.Add(strip);
            strip.Tabs.Changed += (s, e) =>
            {
                foreach (TabItem tab in strip.Tabs)
                {
                    if (tab.AttachedControl != null && tab.AttachedControl.Parent != this)
                    {
                        Controls.Add(tab.AttachedControl);
                        tab.AttachedControl.BringToFront();
                    }
                }
            };
        }

        public TabsCollection Tabs => strip.Tabs;

        public bool CanReorderTabs { get; set; }

        public eTabLayoutType TabLayoutType { get; set; }

        public int SelectedTabIndex
        {
            get => strip.SelectedTabIndex;
            set => strip.SelectedTabIndex = value;
        }

        public void BeginInit() => SuspendLayout();

        /// <summary>Puts each tab's panel in and shows the selected one.</summary>
        public void EndInit()
        {
            foreach (TabItem tab in Tabs)
            {
                if (tab.AttachedControl != null && tab.AttachedControl.Parent != this) Controls.Add(tab.AttachedControl);
            }
            if (strip.SelectedTab == null && Tabs.Count > 0) strip.SelectedTab = Tabs[0];
            ResumeLayout();
        }
    }
}
