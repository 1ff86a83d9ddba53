/*
 * Forwards a share topology deletion change set to the component manager's un-share call, passing
 * the deleted face groups, edge groups and beam vertex connections. Unlike the creation path, no
 * root assembly is passed. The update hint is unused, and other change set types are ignored.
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
    public class MelmedexShareTopologyDeletionSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexShareTopologyDeletionSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexShareTopologyDeletionSynchronizationChangeSet shareTopologyChangeSet))
            {
                return;
            }

            // No Any check guards this call, so it runs even when every collection is empty.
            _modelManager.ComponentManager.UnShareTopology(shareTopologyChangeSet.DeletedFaceSharedTopologyGroup, 
                shareTopologyChangeSet.DeletedEdgeSharedTopologyGroup, shareTopologyChangeSet.DeletedSharedBeamVertexConnections);

        }
    }
}
