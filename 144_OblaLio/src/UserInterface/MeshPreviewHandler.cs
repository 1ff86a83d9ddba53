using System.Linq;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The mesh preview: the meshes picked (in the scene or the tree) are kept as the tool's targets and shown
    /// highlighted; clicking one again drops it, clicking empty space drops them all.
    /// </summary>
    internal class MeshPreviewHandler : BaseMeshClickHandler
    {
        public MeshPreviewHandler(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// The highlighting of the targets is done by the base on each pick; the preview holds as long as
        /// a picked mesh is alive.
        /// </summary>
        public override bool ExecuteCommand()
        {
            return AliveTargets.OfType<IMesh>().Any();
        }
    }
}
