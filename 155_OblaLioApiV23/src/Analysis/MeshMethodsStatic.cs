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
    }
}
