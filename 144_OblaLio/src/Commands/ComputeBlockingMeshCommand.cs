using System.Collections.Generic;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Computes the block mesh of blockings (of the window's document whose mesh is not up to date, when none are
    /// given): each is marked modified and remeshed by the block modeler, cut by the active clip planes; a blocking
    /// whose mesh fails fails the command. When asked, the region mesh is then made from the block meshes, with an
    /// undo step for it when the undo handles it.
    /// </summary>
    public class ComputeBlockingMeshCommand : WindowCommand, ICommand
    {
        private readonly ICollection<IBlocking> blockings;
        private readonly bool createRegionMesh;
        private readonly bool handleUndoRegionMesh;
        private readonly bool updateDisplay;

        public ComputeBlockingMeshCommand(IInteractionWindow window, ICollection<IBlocking> blockings, bool createRegionMesh, bool handleUndoRegionMesh, bool updateDisplay = true)
            : base(window)
        {
            this.blockings = blockings != null ? blockings.ToList() : new List<IBlocking>();
            this.createRegionMesh = createRegionMesh;
            this.handleUndoRegionMesh = handleUndoRegionMesh;
            this.updateDisplay = updateDisplay;
        }

        public string Name
        {
            get { return "Compute Blocking Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IDocument document = AmiMeshHelper.GetDocument(Window);
            List<IBlocking> live = blockings.Where(b => b != null && !b.IsDeleted).Select(b => Occurrence.GetMaster(b)).Distinct().ToList();
            if (live.Count == 0)
                live = BlockingHelper.GetBlockings(document).Where(b => !b.MeshComputedFully()).ToList();
            if (live.Count == 0)
                throw CommandException.Create(Name);
            foreach (IBlocking blocking in live)
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    throw CommandException.Create(Name, blocking);
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh(BlockingHelper.GetActiveClipPlanes());
                if (!hexaBlocking.BlockMeshValid())
                    throw CommandException.Create(Name, blocking);
                if (createRegionMesh)
                {
                    hexaBlocking.SetRegionMeshConfig(false);
                    if (handleUndoRegionMesh)
                        hexaBlocking.AddUndoAction();
                }
            }
            if (createRegionMesh)
                BlockingHelper.SetRegionMeshOnBlockings(document, live, true, updateDisplay);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
