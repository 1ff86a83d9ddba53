/*
 * Mirrors plane changes into the root assembly's supplemental plane data. Deleted planes are
 * removed first, then added planes are created. Changed planes are updated for name, transform or
 * suppression, according to the hint. Change sets holding anything other than planar evaluations
 * return at once.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to Melmedex Planes.
    /// </summary>
    public class MelmedexPlaneSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexPlaneSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if(!(changeSet is MelmedexModelSynchronizationChangeSet<IPlanarEvaluation> planarSynchronization))
            {
                return;
            }

            foreach (var plane in planarSynchronization.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexPlaneData.DeletePlane(_modelManager.RootAssembly, plane);
            }

            foreach (var plane in planarSynchronization.AddedEntities)
            {
                
                _modelManager.SupplementalDataManager.MelmedexPlaneData.CreatePlane(_modelManager.RootAssembly, plane);
            }

            // Only the step matching the hint runs. A hint outside these three, such as a color
            // change, leaves changed planes as they are.
            foreach (var plane in planarSynchronization.ChangedEntities)
            {
                if (updateHint == eUpdateHint.NameChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexPlaneData.UpdatePlaneName(plane);
                }
                if (updateHint == eUpdateHint.TransformChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexPlaneData.UpdatePlaneTransform(plane);
                }
                if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.SupplementalDataManager.MelmedexPlaneData.UpdatePlaneSuppressionState(plane);
                }
            }
        }
    }
}
