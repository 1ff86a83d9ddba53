using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Docked mesh quality (metric) panel: the mesh quality options group in a dynamic options panel.
    /// </summary>
    internal class MeshMetricOptionsDockItem : PanelDockItem
    {
        private readonly DynamicToolOptionsPanel panel;
        private readonly AmiMeshQualityOptionsPanelGroup group;

        public MeshMetricOptionsDockItem()
            : base("meshMetricOptionsDockItem")
        {
            panel = new DynamicToolOptionsPanel { Dock = DockStyle.Fill };
            group = new AmiMeshQualityOptionsPanelGroup(panel);
            Control = panel;
        }

        /// <summary>Recomputes the metrics of the blocking (pre-mesh).</summary>
        public void UpdatePreMeshMetrics()
        {
            group.UpdatePreMeshMetrics();
        }

        /// <summary>Recomputes the metric summary of the mesh for the chosen metric.</summary>
        public void UpdateMetrics()
        {
            group.UpdateMetricSummary();
        }

        /// <summary>Gives the mesh its appearance colors back and the panel its default metric.</summary>
        public void Reset()
        {
            group.ResetMeshColoring();
            group.ResetMetricType();
        }

        protected override string TitleText => Resources.AmiMeshMetricOptionPanelHeader;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                group.Dispose();
                panel.Dispose();
            }
        }
    }
}
