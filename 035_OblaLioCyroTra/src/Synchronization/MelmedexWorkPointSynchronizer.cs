/*
 * Applies sketch-curve change sets as work point updates. Deleted curves remove their work point.
 * Added curves create a work point attribute on the root assembly for the part that owns the
 * curve. Changed curves update name, suppression or location according to the hint. Change sets of
 * other types are ignored.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;
using OblaLio.Sketch;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to Melmedex work points.
    /// </summary>
    public class MelmedexWorkPointSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexWorkPointSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexModelSynchronizationChangeSet<ISketchCurve> synchronizationChangeSet))
            {
                return;
            }

            foreach(var workPoint in synchronizationChangeSet.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.DeleteWorkPoint(workPoint);
            }

            foreach(var workPoint in synchronizationChangeSet.AddedEntities)
            {
                // The owning part is taken two levels up the parent chain. When that object is not
                // a part, the curve is skipped: no attribute is created and no error is raised.
                var part = workPoint.Parent.Parent as IPart;
                if(part != null)
                {
                    _modelManager.SupplementalDataManager.CreateWorkPointAttribute(_modelManager.RootAssembly, part, workPoint);
                }
                
            }

            // Each hint triggers at most one of the three updates, and deletions and additions are
            // processed before any change.
            foreach(var workPoint in synchronizationChangeSet.ChangedEntities)
            {
                if (updateHint == eUpdateHint.NameChanged)
                {
                    _modelManager.SupplementalDataManager.UpdateWorkPointName(workPoint);
                }
                if (updateHint == eUpdateHint.SuppressionChanged)
                {
                    _modelManager.SupplementalDataManager.UpdateWorkPointSuppressionState(workPoint);
                }
                if (updateHint == eUpdateHint.TransformChanged)
                {
                    _modelManager.SupplementalDataManager.UpdateWorkPointLocation(workPoint);
                }
            }
        }
    }
}
