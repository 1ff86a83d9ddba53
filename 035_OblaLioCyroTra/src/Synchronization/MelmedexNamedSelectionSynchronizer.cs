/*
 * Applies a named-selection change set to the supplemental named selection data. Deleted groups
 * are removed first. Added selections are either cached, for a NamedSelectionScoping hint, or
 * created. Changed selections get a name update for a NameChanged hint, or a selection update for
 * any other hint. While creating or updating, it records whether any touched selection contains
 * mesh points; if one does, every cached selection holding mesh points that this change set did
 * not already handle is created again. Change sets of any other type are ignored.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;
using System.Linq;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to Melmedex Named Selections.
    /// </summary>
    public class MelmedexNamedSelectionSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexNamedSelectionSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if(!(changeSet is MelmedexModelSynchronizationChangeSet<INamedSelection> namedSelectionSynchronization))
            {
                return;
            }

            // Set only in the create and selection-update branches. The scoping-cache and
            // name-only branches never set it, so a pure rename or scoping pass never reaches the
            // recreation loop below.
            bool selectionPointsExistInModel = false;

            foreach(var namedSelection in namedSelectionSynchronization.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.DeleteGroup(namedSelection);
            }

            foreach (var namedSelection in namedSelectionSynchronization.AddedEntities)
            {
                switch (updateHint)
                {
                    case eUpdateHint.NamedSelectionScoping:
                        // Scoping only caches the selection: nothing is created and the mesh-point
                        // flag is not checked.
                        _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CacheNamedSelection(namedSelection);
                        break;
                    default:
                        _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CreateNamedSelection(namedSelection);
                        // Once a mesh point has been found, the scan is skipped for the remaining
                        // selections.
                        if(!selectionPointsExistInModel)
                            selectionPointsExistInModel = namedSelection.PrimarySelection.OfType<IMeshPoint>().Any();
                        break;
                }
            }

            foreach (var namedSelection in namedSelectionSynchronization.ChangedEntities)
            {
                switch (updateHint)
                {
                    case eUpdateHint.NameChanged:
                        _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.UpdateNamedSelectionName(namedSelection);
                        break;
                    default:
                        _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.UpdateNamedSelectionSelections(namedSelection);
                        if (!selectionPointsExistInModel)
                            selectionPointsExistInModel = namedSelection.PrimarySelection.OfType<IMeshPoint>().Any();
                        break;
                }
            }

            if(selectionPointsExistInModel) //For selection point attributes, to show AAS markers we have to recreate all selection points if any selection point is in the model
            {
                // The Contains checks leave out selections already created or updated above, so
                // none is created twice in one call. For example, with cached A (has mesh points)
                // and B (no mesh points) and added C, only A is recreated here.
                foreach (var namedSelection in _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CachedNamedSelections())
                {
                    if(namedSelection.PrimarySelection.OfType<IMeshPoint>().Count() != 0 && 
                       !namedSelectionSynchronization.AddedEntities.Contains(namedSelection) &&
                       !namedSelectionSynchronization.ChangedEntities.Contains(namedSelection))
                    {
                        _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.CreateNamedSelection(namedSelection);
                    }
                }
            }
        }
    }
}
