/*
 * Applies a change set whose entities are named selections to the root assembly's driven
 * parameters. Added entries create a driven parameter. Changed entries update the name under a
 * NameChanged hint and the value under any other hint. Deleted entries go through the named
 * selection data's group deletion. Change sets of other types are ignored.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to Melmedex parameters.
    /// </summary>
    public class MelmedexParameterSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexParameterSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexModelSynchronizationChangeSet<INamedSelection> namedSelectionSynchronization))
            {
                return;
            }

            foreach(var namedSelection in namedSelectionSynchronization.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.DeleteGroup(namedSelection);
            }

            foreach(var parameter in namedSelectionSynchronization.AddedEntities)
            {
                // Every driven parameter is attached to the root assembly.
                _modelManager.SupplementalDataManager.MelmedexParameterData.CreateDrivenParameter(_modelManager.RootAssembly, parameter);
            }

            foreach (var parameter in namedSelectionSynchronization.ChangedEntities)
            {
                // Any hint other than NameChanged, unrelated ones included, counts as a value
                // update, so a change never gets both updates in one call.
                switch (updateHint)
                {
                    case eUpdateHint.NameChanged:
                        _modelManager.SupplementalDataManager.MelmedexParameterData.UpdateDrivenParameterName(_modelManager.RootAssembly, parameter);
                        break;
                    default:
                        _modelManager.SupplementalDataManager.MelmedexParameterData.UpdateDrivenParameterValue(_modelManager.RootAssembly, parameter);
                        break;
                }
            }
        }
    }
}
