using OblaLio.Api.V19.Modeler;
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;
using OblaLio.CyroTra.Utilities;
using OblaLio.ElroNia.SupplementalDataReferences;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// Abstract class representing a base melmedex model synchronizer. Each individual synchronizer class should extend this base class.
    /// </summary>
    public abstract class MelmedexModelSynchronizer : IMelmedexModelSynchronizer
    {
        #region Fields
        /// <summary>
        /// Set by casting the constructor argument to the concrete type. If the argument is of
        /// another ICyroTra implementation, the field is null.
        /// </summary>
        protected readonly CyroTra _modelManager;
        #endregion

        #region Methods
        /// <summary>
        /// Gets the change set through the interface; each subclass handles its own concrete change
        /// set type.
        /// </summary>
        public abstract void Synchronize(IMelmedexModelSynchronizationChangeSet changeSet, eUpdateHint updateHint);
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs an instance of the <see cref="MelmedexModelSynchronizer"/> class.
        /// </summary>
        /// <param name="modelManager">The model manager that this synchronizer synchronizes with.</param>
        public MelmedexModelSynchronizer(ICyroTra modelManager)
        {
            _modelManager = modelManager as CyroTra;
        }
        #endregion
    }
}
