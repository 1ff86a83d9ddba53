// Stand-in for DevComponents.DotNetBar.DocumentDockUIManager (ribbon suite, no registry serves it): docks bars on a
// dock site: a bar docks along the site's edge, or beside another bar; a docked bar's size can be set.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DocumentDockUIManager
    {
        internal DocumentDockUIManager(DockSite container)
        {
            Container = container;
        }

        /// <summary>The dock site this manager docks on.</summary>
        public DockSite Container { get; }

        public void Dock(Bar bar)
        {
            Dock(bar, null, eDockSide.None);
        }

        /// <summary>Docks the bar on the site; beside the reference bar on the given side when one is given.</summary>
        public void Dock(Bar referenceBar, Bar bar, eDockSide side)
        {
            Bar docked = bar ?? referenceBar;
            if (docked == null) return;
            if (docked.Parent != Container) Container.Controls.Add(docked);
            docked.BarState = eBarState.Docked;
            docked.DockSide = bar == null ? SideOf(Container) : side;
            docked.Dock = bar == null ? DockStyle.Fill : ToDockStyle(side);
            if (bar != null) docked.BringToFront();
            Container.PerformLayout();
        }

        public void UnDock(Bar bar)
        {
            if (bar == null || bar.Parent != Container) return;
            Container.Controls.Remove(bar);
            bar.DockSide = eDockSide.None;
            Container.PerformLayout();
        }

        public void SetBarWidth(Bar bar, int width)
        {
            if (bar != null) bar.Width = width;
        }

        public void SetBarHeight(Bar bar, int height)
        {
            if (bar != null) bar.Height = height;
        }

        private static eDockSide SideOf(DockSite site)
        {
            switch (site.Dock)
            {
                case DockStyle.Left: return eDockSide.Left;
                case DockStyle.Right: return eDockSide.Right;
                case DockStyle.Top: return eDockSide.Top;
                case DockStyle.Bottom: return eDockSide.Bottom;
                default: return eDockSide.Document;
            }
        }

        private static DockStyle ToDockStyle(eDockSide side)
        {
            switch (side)
            {
                case eDockSide.Left: return DockStyle.Left;
                case eDockSide.Right: return DockStyle.Right;
                case eDockSide.Top: return DockStyle.Top;
                case eDockSide.Bottom: return DockStyle.Bottom;
                default: return DockStyle.Fill;
            }
        }
    }
}
