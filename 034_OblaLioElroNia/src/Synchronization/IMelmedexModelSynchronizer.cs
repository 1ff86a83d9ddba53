using System.Collections.Generic;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.ElroNia.Synchronization
{
    /// <summary>
    /// Interface to Synchronize Melmedex models
    /// </summary>
    public interface IMelmedexModelSynchronizer
    {
        /// <summary>
        /// Access to synchronize Melmedex models
        /// </summary>
        /// <param name="changeSet">Object consists of changes</param>
        /// <param name="updateHint">Update type</param>
        void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint);
    }

    /// <summary>
    /// Takes raw entity evaluation lists and turns them into model synchronization, alongside the
    /// change-set based synchronizer.
    /// </summary>
    public interface IMelmedexModelSynchronizationManager
    {
        /// <summary>
        /// Added, changed and deleted entities arrive as three separate lists, and the update hint
        /// applies to all three together.
        /// </summary>
        void Synchoronize(List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities, eUpdateHint updateHint);
    }
}
