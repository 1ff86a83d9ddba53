/*
 * Declares GLB scene saving into a stream, and a handler with can-save checks per scene.
 */
using System.IO;

namespace OblaLio.UserInterface
{
    public interface IDesignWindow
    {
        #region Public Methods
        /// <summary>
        /// Optional defaults are compiled into each caller, so changing one here only affects
        /// callers that are rebuilt.
        /// </summary>
        bool SaveSceneAsGlb(Stream stream, bool addEdges = false, bool embedTextures = true, bool addNamedViews = true, bool addCamera = true);

        #endregion Public Methods
    }
    public interface IGlbExportHandler
    {
        #region Public Methods
        bool CanSaveSceneAsGlb(GraphicsScene scene);

        bool CanSaveResultsAsGlb(GraphicsScene scene);

        bool GetResultstGlb(ResultsGlbInfo info);
        #endregion Public Methods
    }
}
