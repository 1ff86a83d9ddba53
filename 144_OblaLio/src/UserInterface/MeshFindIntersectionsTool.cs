/*
 * A mesh tool that only installs MeshFindIntersectionsHandler as its handler.
 */
using OblaLio.Geometry;
using OblaLio.UICommands;
namespace OblaLio.UserInterface
{
    class MeshFindIntersectionsTool : BaseMeshTool
    {
        public MeshFindIntersectionsTool(IInteractionWindow window) : base(window)
        {
            Handler = new MeshFindIntersectionsHandler(window);
        }
    }
}
