/*
 * Mesh tool whose only behaviour is installing a MeshPreviewHandler for its window.
 */
namespace OblaLio.UserInterface
{
    internal class MeshPreviewTool : BaseMeshTool
    {
        public MeshPreviewTool(IInteractionWindow window) : base(window)
        {
            this.Handler = new MeshPreviewHandler(window);
        }
    }
}
