using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Shows the blockings of the window's document as asked: projected shape, block edges (wire),
    /// shaded block volumes and vertices; when asked, the block entities are recreated, the
    /// projected edge shapes rebuilt and the block mesh updated before the blocks' visibility is
    /// refreshed.
    /// </summary>
    public class BlockingVisibilityCommand : WindowCommand, ICommand
    {
        private readonly bool useProjectedShape;
        private readonly bool showWire;
        private readonly bool showShaded;
        private readonly bool showVertices;
        private readonly bool recreateBlockMesh;
        private readonly bool rebuildBlockMesh;
        private readonly bool updateBlockMesh;

        /// <summary>The vertices keep their current visibility; no block mesh work.</summary>
        public BlockingVisibilityCommand(IInteractionWindow window, bool useProjectedShape, bool showWire, bool showShaded)
            : this(window, useProjectedShape, showWire, showShaded, BlockingVisibility.ShowVertices, false, false, false)
        {
        }

        public BlockingVisibilityCommand(IInteractionWindow window, bool useProjectedShape, bool showWire, bool showShaded, bool showVertices,
            bool recreateBlockMesh, bool rebuildBlockMesh, bool updateBlockMesh)
            : base(window)
        {
            this.useProjectedShape = useProjectedShape;
            this.showWire = showWire;
            this.showShaded = showShaded;
            this.showVertices = showVertices;
            this.recreateBlockMesh = recreateBlockMesh;
            this.rebuildBlockMesh = rebuildBlockMesh;
            this.updateBlockMesh = updateBlockMesh;
        }

        public string Name
        {
            get { return "Blocking Visibility"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            BlockingVisibility.UseProjectedShape = useProjectedShape;
            BlockingVisibility.ShowWire = showWire;
            BlockingVisibility.ShowVertices = showVertices;
            BlockingVisibility.SetShowBlockVolumes(false, showShaded);

            foreach (IBlocking blocking in BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(Window)))
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    continue;
                if (recreateBlockMesh)
                {
                    hexaBlocking.ResetBlockEntities();
                    blocking.UpdateBlockEntities();
                }
                if (rebuildBlockMesh)
                    hexaBlocking.UpdateProjectedEdgeShape(true);
                if (updateBlockMesh)
                    hexaBlocking.UpdateBlockMesh();
                hexaBlocking.UpdateBlockEntsVisibility();
            }
            Window.UpdateScenes();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
