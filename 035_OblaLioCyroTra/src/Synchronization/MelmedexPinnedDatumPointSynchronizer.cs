/*
 * Applies datum-point change sets to the pinned datum point data in the supplemental data manager.
 * Deletions are not handled one by one: if the change set holds any deleted point, a single call
 * removes the deleted pinned points in bulk. Added points are created one at a time. Changed
 * points update suppression state or location depending on the hint, and any other hint leaves
 * them untouched.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to Melmedex pinned datum points.
    /// </summary>
    public class MelmedexPinnedDatumPointSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexPinnedDatumPointSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexModelSynchronizationChangeSet<IDatumPoint> datumPointSynchronization))
            {
                return;
            }
            // The deleted list only serves as a trigger and its contents are not passed on, so one
            // deletion or many cost the same single call.
            if (datumPointSynchronization.DeletedEntities.Count > 0)
                _modelManager.SupplementalDataManager.RemoveDeletedPinnedDatumPoints();

            foreach(var datumPoint in datumPointSynchronization.AddedEntities)
            {
                _modelManager.SupplementalDataManager.CreatePinnedDatumPoint(datumPoint);
            }

            foreach (var datumPoint in datumPointSynchronization.ChangedEntities)
            {
                if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.SupplementalDataManager.UpdatePinnedDatumPointSuppressionState(datumPoint);
                }
                if (updateHint == eUpdateHint.TransformChanged)
                {
                    _modelManager.SupplementalDataManager.UpdatePinnedDatumPointLocation(datumPoint);
                }
            }
        }
    }
}
