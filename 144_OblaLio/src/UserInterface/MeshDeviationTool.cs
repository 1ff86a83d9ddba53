/*
 * Mesh tool whose only behaviour is installing a MeshDeviationHandler for its window.
 */
namespace OblaLio.UserInterface
{
    internal class MeshDeviationTool : BaseMeshTool
    {
        public MeshDeviationTool(IInteractionWindow window) : base(window)
        {
            this.Handler = new MeshDeviationHandler(window);
        }
    }
}
