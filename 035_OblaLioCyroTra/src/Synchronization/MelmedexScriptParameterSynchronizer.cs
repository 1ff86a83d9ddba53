/*
 * Applies script-parameter change sets to the root assembly's driven script parameters. Deletions
 * go through the named selection data's group deletion, and additions create a driven script
 * parameter. Changes update the name under a NameChanged hint and the value under every other
 * hint. Other change set types are ignored.
 */
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// The object for applying changes in synchronization to Melmedex script parameters.
    /// </summary>
    public class MelmedexScriptParameterSynchronizer : MelmedexModelSynchronizer
    {
        public MelmedexScriptParameterSynchronizer(ICyroTra modelManager) : base(modelManager)
        {
        }

        public override void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint)
        {
            if (!(changeSet is MelmedexModelSynchronizationChangeSet<INamedScriptParameter> scriptParameterSynchronization))
            {
                return;
            }

            foreach(var parameter in scriptParameterSynchronization.DeletedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexNamedSelectionData.DeleteGroup(parameter);
            }

            foreach(var parameter in scriptParameterSynchronization.AddedEntities)
            {
                _modelManager.SupplementalDataManager.MelmedexParameterData.CreateDrivenScriptParameter(_modelManager.RootAssembly, parameter);
            }

            foreach(var parameter in scriptParameterSynchronization.ChangedEntities)
            {
                // The default branch makes the value update the fallback for every hint except
                // NameChanged, so each changed parameter gets exactly one of the two updates.
                switch (updateHint)
                {
                    case eUpdateHint.NameChanged:
                        _modelManager.SupplementalDataManager.MelmedexParameterData.UpdateDrivenScriptParameterName(_modelManager.RootAssembly, parameter);
                        break;
                    default:
                        _modelManager.SupplementalDataManager.MelmedexParameterData.UpdateDrivenScriptParameterValue(_modelManager.RootAssembly, parameter);
                        break;
                }
            }
        }
    }
}
