using System.Windows.Forms;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// Docked meshing display panel: the block mesh options group in a dynamic options panel.
    /// </summary>
    internal class MeshingDisplayOptionsDockItem : PanelDockItem
    {
        private readonly DynamicToolOptionsPanel panel;

        public MeshingDisplayOptionsDockItem()
            : base("meshingDisplayOptionsDockItem")
        {
            panel = new DynamicToolOptionsPanel { Dock = DockStyle.Fill };
            BlockMeshGroup = new BlockMeshOptionsPanelGroup(panel);
            Control = panel;
        }

        /// <summary>The block mesh options group the panel shows.</summary>
        public BlockMeshOptionsPanelGroup BlockMeshGroup { get; }

        protected override string TitleText => Resources.MeshingDisplayPanelTitleText;

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                BlockMeshGroup.Dispose();
                panel.Dispose();
            }
        }
    }
}
