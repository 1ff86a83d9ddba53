/*
 * Applies spot-weld change sets to the spot weld attributes in supplemental data. Deleted welds
 * have their attribute cleared and added welds get a new attribute. Changed welds update
 * suppression state or locations depending on the hint. Deletions run before additions, and other
 * change set types are ignored.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.ElroNia.Synchronization;
using OblaLio.CyroTra.Utilities;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to spot welds.
    /// </summary>
    public class MelmedexSpotWeldSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexSpotWeldSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexModelSynchronizationChangeSet<ISpotWeld> spotWeldSynchronization))
            {
                return;
            }

            foreach(var spotWeld in spotWeldSynchronization.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexSpotWeldData.ClearSpotWeldAttribute(spotWeld);
            }

            foreach(var spotWeld in spotWeldSynchronization.AddedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexSpotWeldData.CreateSpotWeldAttribute(spotWeld);
            }

            // A change under any hint other than SuppressionChanged or TransformChanged leaves the
            // weld's attribute as it is.
            foreach(var spotWeld in spotWeldSynchronization.ChangedEntities)
            {
                if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexSpotWeldData.UpdateSpotWeldSuppressionState(spotWeld);
                }
                if (updateHint == eUpdateHint.TransformChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexSpotWeldData.UpdateSpotWeldLocations(spotWeld);
                }
            }
        }
    }
}
