/*
 * Forwards a share topology creation change set to the component manager in one call, passing the
 * root assembly and the added face groups, edge groups and beam vertex connections. The update
 * hint is not used, and any other change set type is ignored.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.Synchronization;
using OblaLio.CyroTra.Utilities;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying share topology changes in synchronization.
    /// </summary>
    public class MelmedexShareTopologyCreationSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexShareTopologyCreationSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexShareTopologyCreationSynchronizationChangeSet shareTopologyChangeSet))
            {
                return;
            }

            // No Any check guards this call, so it runs even when all three collections are empty.
            _modelManager.ComponentManager.ShareTopology(_modelManager.RootAssembly, shareTopologyChangeSet.AddedFaceSharedTopologyGroup, 
                shareTopologyChangeSet.AddedEdgeSharedTopologyGroup, shareTopologyChangeSet.AddedSharedBeamVertexConnections);

        }
    }
}
