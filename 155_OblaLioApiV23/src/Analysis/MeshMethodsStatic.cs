using OblaLio.UICommands;

namespace OblaLio.Api.V23.Analysis
{
    /// <summary>
    /// Does the work behind MeshMethods (as V19's MeshMethodsStatic).
    /// </summary>
    internal class MeshMethodsStatic : RemoteStatic
    {
        /// <summary>
        /// When meshing is loaded on demand, runs the command that loads it; otherwise it is loaded
        /// already and nothing is done.
        /// </summary>
        public void InitializeDelayedLoadedMeshing()
        {
            if (!IncubatorOptions.MelmedexMeshingIntegrationDelayedLoad)
            {
                return;
            }

            if (UICommandManager.Instance.GetUICommand("Ami.EnableMeshing") is not null)
            {
                UICommandManager.Instance.ExecuteUICommand("Ami.EnableMeshing");
            }
        }

        /// <summary>
        /// Saves the active window's document as a compressed Fluent mesh (as V19's SaveFluentMesh).
        /// </summary>
        public int SaveFluentMesh(string path)
        {
            return OblaLio.Commands.BlockingHelper.SaveMesh((OblaLio.Document)Window.Unwrap("window", Window.ActiveWindow).Document, path, "Fluent", true);
        }
    }
}
