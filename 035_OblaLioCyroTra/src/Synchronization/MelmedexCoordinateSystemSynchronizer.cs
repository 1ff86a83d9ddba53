/*
 * Mirrors coordinate system changes into the supplemental data kept against the root assembly.
 * Synchronize ignores change sets not typed to ICoordinateSystem. It then removes deleted systems
 * and creates added ones. For changed systems it updates the name, transform or suppression state
 * according to the single update hint.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;

namespace OblaLio.CyroTra.Synchronization
{
    public class MelmedexCoordinateSystemSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexCoordinateSystemSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {                        
            MelmedexModelSynchronizationChangeSet<ICoordinateSystem> coordSysChangeSet = changeSet as MelmedexModelSynchronizationChangeSet<ICoordinateSystem>;
            if (coordSysChangeSet == null)
            {
                return;
            }

            // Deletions run before additions, and both run for every hint; only the updates to
            // changed entities depend on the hint.
            foreach(ICoordinateSystem deletedCoordSys in coordSysChangeSet.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.DeleteCoordinateSystem(_modelManager.RootAssembly, deletedCoordSys);
            }

            foreach(ICoordinateSystem addedCoordSys in coordSysChangeSet.AddedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.CreateCoordinateSystem(_modelManager.RootAssembly, addedCoordSys);
            }

            // A hint other than these three leaves changed coordinate systems unprocessed, and
            // since the hint is one value at most one update runs per system.
            foreach(ICoordinateSystem changedCoordSys in coordSysChangeSet.ChangedEntities)
            {
                if (updateHint == eUpdateHint.NameChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.UpdateCoordinateSystemName(changedCoordSys);
                }

                if (updateHint == eUpdateHint.TransformChanged) 
                {
                    _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.UpdateCoordinateSystemTransform(changedCoordSys);
                }

                if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexCoordinateSystemData.UpdateCoordinateSystemSuppressionState(changedCoordSys);
                }
            }            
        }
    }
}
