/*
 * Declares checks for saving a scene or its results as GLB, and a fetch that takes a
 * ResultsGlbInfo.
 */
namespace OblaLio.UserInterface
{
    public interface IResultsGlbHandler
    {
        bool CanSaveSceneAsGlb(GraphicsScene scene);
        bool CanSaveResultsAsGlb(GraphicsScene scene);
        bool GetResultstGlb(ResultsGlbInfo info);
    }
}
