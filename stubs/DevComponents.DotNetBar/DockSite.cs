// Stand-in for DevComponents.DotNetBar.DockSite (ribbon suite, no registry serves it): the control at an edge (or the
// middle) of a form where bars dock; its document manager docks and undocks bars.
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class DockSite : Control
    {
        private DocumentDockUIManager manager;

        public DockSite() { }

        public DockSite(DockStyle dock)
        {
            Dock = dock;
        }

        public bool OptimizeLayoutRedraw { get; set; }

        /// <summary>The manager that docks bars on this site.</summary>
        public DocumentDockUIManager GetDocumentUIManager() => manager ?? (manager = new DocumentDockUIManager(this));

        public void RecalcLayout() => PerformLayout();
    }
}
