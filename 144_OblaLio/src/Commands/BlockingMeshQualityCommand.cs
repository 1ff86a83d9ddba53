using OblaLio.BlockModeler;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Rebuilds the block meshes of the window's document so they show the quality settings
    /// (BlockingMeshSettings: ShowQuality, QualityCriterion and the min/max quality) set before the
    /// command runs.
    /// </summary>
    public class BlockingMeshQualityCommand : WindowCommand, ICommand
    {
        public BlockingMeshQualityCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Blocking Mesh Quality"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            foreach (IBlocking blocking in BlockingHelper.GetBlockings(AmiMeshHelper.GetDocument(Window)))
            {
                IHexaBlocking hexaBlocking = blocking.GetHexaBlocking();
                if (hexaBlocking == null)
                    continue;
                hexaBlocking.SetBlockMeshModified();
                hexaBlocking.UpdateBlockMesh();
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
