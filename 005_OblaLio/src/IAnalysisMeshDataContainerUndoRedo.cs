using System.Collections.Generic;
using System.Linq;

namespace OblaLio
{
    // Undo/Redo API

    /// <summary>
    /// Provides addin access to methods that modify the mesh inputs.
    /// </summary>
    public interface IAnalysisMeshDataContainerUndoRedo
    {
        /// <summary>
        /// Add undo action for the mesh data container.
        /// </summary>
        void AddAnalysisMeshDataContainerUndoAction();

        /// <summary>
        /// Updates the part settings definitions for an undo or redo action.
        /// </summary>
        /// <param name="mappingsToAdd">Params to be added in one of the maps.</param>
        /// <param name="mappingsToRemove">Params to be removed in one of the maps.</param>
        void UpdatePartSettingsMapForUndoRedo(IDictionary<IMoniker<IPart>, IAnalysisMeshPartSettings> mappingsToAdd, IDictionary<IMoniker<IPart>, IAnalysisMeshPartSettings> mappingsToRemove);
        /// <summary>
        /// Updates the body settings definitions for an undo or redo action.
        /// </summary>
        /// <param name="mappingsToAdd">Params to be added in one of the maps.</param>
        /// <param name="mappingsToRemove">Params to be removed in one of the maps.</param>
        void UpdateBodySettingsMapForUndoRedo(IDictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings> mappingsToAdd, IDictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings> mappingsToRemove);
        /// <summary>
        /// Updates the face settings definitions for an undo or redo action.
        /// </summary>
        /// <param name="mappingsToAdd">Params to be added in one of the maps.</param>
        /// <param name="mappingsToRemove">Params to be removed in one of the maps.</param>
        void UpdateFaceSettingsMapForUndoRedo(IDictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings> mappingsToAdd, IDictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings> mappingsToRemove);
        /// <summary>
        /// Updates the beam settings definitions for an undo or redo action.
        /// </summary>
        /// <param name="mappingsToAdd">Params to be added in one of the maps.</param>
        /// <param name="mappingsToRemove">Params to be removed in one of the maps.</param>
        void UpdateBeamSettingsMapForUndoRedo(IDictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings> mappingsToAdd, IDictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings> mappingsToRemove);
        /// <summary>
        /// Check to see if an undo or redo action failed.
        /// </summary>
        bool DidUndoOrRedoFail { get; }
        /// <summary>
        /// Adds failed monikers of failed undo/redo phase to a set.
        /// </summary>
        void AddMonikersForFailedUndoOrRedoAction(ICollection<IMoniker<IPart>> addParts, ICollection<IMoniker<IPart>> removeParts, ICollection<IMoniker<INominalBody>> addBodies, ICollection<IMoniker<INominalBody>> removeBodies,
                    ICollection<IMoniker<INominalFace>> addFaces, ICollection<IMoniker<INominalFace>> removeFaces, ICollection<IMoniker<IBeam>> addBeams, ICollection<IMoniker<IBeam>> removeBeams);

        /// <summary>
        /// Try to recover from state in which undo or redo failed.
        /// </summary>
        void TryRecoverFromUndoRedoFailure();
        /// <summary>
        /// Save data that needs to be stored for undo or redo, and should only be processed on success of undo or redo.
        /// </summary>
        void ProcessStoredEntries();
    }

}
