using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;
using OblaLio.CyroTra.Utilities;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// This class is used to synchronize nominal faces between OblaLio and the CyroTra.
    /// </summary>
    public class MelmedexNominalFaceSynchronizer : MelmedexModelSynchronizer
    {
        /// <summary>
        /// Setup the synchronizer with the given model mananager.
        /// </summary>
        /// <param name="modelManager"></param>
        public MelmedexNominalFaceSynchronizer(ICyroTra modelManager)
            : base(modelManager)
        {
        }

        /// <summary>
        /// Synchronize the given change set of components.
        /// </summary>
        /// <param name="changeSet"></param>
        /// <param name="updateHint">The kind of data being updated</param>
        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            // Change sets of any other entity type fall through to the return and are ignored.
            MelmedexModelSynchronizationChangeSet<INominalFace> specificChangeSet = changeSet as MelmedexModelSynchronizationChangeSet<INominalFace>;

            if (specificChangeSet == null)
                return;

            // Faces carry only colour data here, so every other update hint does nothing.
            if (updateHint == eUpdateHint.ColorChanged)
            {
                //  We have changed
                foreach (INominalFace face in specificChangeSet.ChangedEntities)
                {
                    // Added and deleted faces are not handled here; only faces whose colour
                    // changed are written.
                    _modelManager.SupplementalDataManager.MelmedexColorData.UpdateFaceColorAttribute(face);
                }
            }
        }
    }
}
