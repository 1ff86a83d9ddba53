using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;


namespace OblaLio
{
    /// <summary>
    /// Undo action for an analysis mesh data container.
    /// </summary>
    public class AnalysisMeshDataContainerUndoAction : IDeferrableUndoAction
    {
        /// <summary>
        /// Held only as a reference; CanBeUndone, Apply and HandleUndoFailure all return early when
        /// it is null or IsDeleted, so a container deleted after this action was recorded turns
        /// every later operation into a no-op.
        /// </summary>
        private IAnalysisMeshDataContainer meshDataContainer;


        // For undo, the keys are the entities (IPart, INominalBody, INominalFace, IBeam) whose
        // part settings are to be removed, and the values are the corresponding part settings that
        // were added.
        // The current part settings for these entities are stored in removedPartMappings.
        // When the undo action is applied, these values will be stored in removedPartMappings.
        // removedPartMappings stores the current part settings for these entities; these will be the part
        // settings applied after the undo is performed.
        //
        // For redo, the keys are the entities (IPart, INominalBody, INominalFace, IBeam) whose part
        // settings are to be applied, and the values are the corresponding part settings that were
        // removed.
        // The part settings stored in removedPartMappings for these entities are those that will be
        // applied if the redo is performed.
        // After the redo is performed, these part settings will be removed.
        // When the undo action for the redo operation is applied, the part settings stored in addedPartMappings
        // will be stored in removedPartMappings without affecting addedPartMappings.
        private Dictionary<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>> addedPartMappings;
        /// <summary>
        /// Each removed map is the counterpart of the added map of the same kind; GetRedoAction
        /// swaps each pair, so any new kind of mapping needs an added and a removed field, a
        /// constructor argument pair and a branch in Apply.
        /// </summary>
        private Dictionary<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>> removedPartMappings;
        private Dictionary<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>> addedBodyMappings;
        private Dictionary<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>> removedBodyMappings;
        private Dictionary<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>> addedFaceMappings;
        private Dictionary<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>> removedFaceMappings;
        private Dictionary<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>> addedBeamMappings;
        private Dictionary<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>> removedBeamMappings;


        /// <summary>
        /// Constructor for the AnalysisMeshDataContainerUndoAction class.
        /// 
        /// Note that the redo action for a redo operation has addedPartMappings and 
        /// removedPartMappings swapped, so that when this action is applied,
        /// the part settings stored in addedPartMappings will be restored and the data
        /// stored in removedPartMappings will be saved for reapplication. The same logic
        /// applies to the body, face, and beam mappings.
        /// </summary>
        /// <param name="meshDataContainer">Data container for which undo or redo will be performed.</param>
        public AnalysisMeshDataContainerUndoAction(IAnalysisMeshDataContainer meshDataContainer,
                ICollection<KeyValuePair<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>>> addedPartMappings,
                ICollection<KeyValuePair<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>>> removedPartMappings,
                ICollection<KeyValuePair<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>>> addedBodyMappings,
                ICollection<KeyValuePair<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>>> removedBodyMappings,
                ICollection<KeyValuePair<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>>> addedFaceMappings,
                ICollection<KeyValuePair<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>>> removedFaceMappings,
                ICollection<KeyValuePair<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>>> addedBeamMappings,
                ICollection<KeyValuePair<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>>> removedBeamMappings)
        {
            // The mappings are copied into fields this class owns, so the redo action built from
            // these same fields never shares dictionaries with this one, and later changes to the
            // caller's collections do not alter what will be restored.
            this.meshDataContainer = meshDataContainer;
            DictionaryHelper.CopyDictionaryOnto(addedPartMappings, ref this.addedPartMappings);
            DictionaryHelper.CopyDictionaryOnto(removedPartMappings, ref this.removedPartMappings);
            DictionaryHelper.CopyDictionaryOnto(addedBodyMappings, ref this.addedBodyMappings);
            DictionaryHelper.CopyDictionaryOnto(removedBodyMappings, ref this.removedBodyMappings);
            DictionaryHelper.CopyDictionaryOnto(addedFaceMappings, ref this.addedFaceMappings);
            DictionaryHelper.CopyDictionaryOnto(removedFaceMappings, ref this.removedFaceMappings);
            DictionaryHelper.CopyDictionaryOnto(addedBeamMappings, ref this.addedBeamMappings);
            DictionaryHelper.CopyDictionaryOnto(removedBeamMappings, ref this.removedBeamMappings);
        }

        #region IDeferrableUndoAction Members
    
        #region IUndoAction Members

        /// <summary>
        /// Indicates whether undo for this action is permitted.
        /// </summary>
        public bool CanBeUndone
        {
            get
            {
                // A deleted container cannot take back settings, so undo is refused instead of
                // letting Apply silently do nothing.
                if (this.meshDataContainer == null || this.meshDataContainer.IsDeleted)
                {
                    return false;
                }
                // This dereferences Parent, Definition and Document without null checks, so a
                // container that is not deleted is expected to still have a parent in a document.
                IEvalContext evalContext = DocManager.Instance.GetContext(meshDataContainer.Parent.Definition.Document);
                // Apply can only write back through the IAnalysisMeshDataContainerUndoRedo
                // interface, and monikers can only be resolved in an eval context; without either,
                // undo is refused.
                if ((meshDataContainer is IAnalysisMeshDataContainerUndoRedo) == false ||
                     evalContext == null)
                {
                    return false;
                }
                // Only the removed mappings are validated: these are the settings Apply will put
                // back. Each entity and its settings must still resolve, and the settings must
                // still list the entity, otherwise restoring the pairing would refer to an entity
                // no longer in that settings object.
                foreach (KeyValuePair<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>> mapping in this.removedPartMappings)
                {
                    IPart part = mapping.Key.Resolve(evalContext);
                    IAnalysisMeshPartSettings partSettings = mapping.Value.Resolve(evalContext);
                    if (part == null || partSettings == null)
                    {
                        return false;
                    }
                    // Example: if a part was later taken out of its settings' Parts, this check
                    // fails and the whole undo is refused, even if every other mapping is valid.
                    if (partSettings.Parts.Contains(part) == false)
                    {
                        return false;
                    }
                }
                // Same rule as for parts: the body and its settings must resolve, and the settings
                // must still contain the body.
                foreach (KeyValuePair<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>> mapping in this.removedBodyMappings)
                {
                    INominalBody body = mapping.Key.Resolve(evalContext);
                    IAnalysisMeshBodySettings bodySettings = mapping.Value.Resolve(evalContext);
                    if (body == null || bodySettings == null)
                    {
                        return false;
                    }
                    if (bodySettings.Bodies.Contains(body) == false)
                    {
                        return false;
                    }
                }
                // Same rule for faces, checked against the settings' Faces collection.
                foreach (KeyValuePair<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>> mapping in this.removedFaceMappings)
                {
                    INominalFace face = mapping.Key.Resolve(evalContext);
                    IAnalysisMeshFaceSettings faceSettings = mapping.Value.Resolve(evalContext);
                    if (face == null || faceSettings == null)
                    {
                        return false;
                    }
                    if (faceSettings.Faces.Contains(face) == false)
                    {
                        return false;
                    }
                }
                // Same rule for beams, checked against the settings' Beams collection.
                foreach (KeyValuePair<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>> mapping in this.removedBeamMappings)
                {
                    IBeam beam = mapping.Key.Resolve(evalContext);
                    IAnalysisMeshBeamBodySettings beamSettings = mapping.Value.Resolve(evalContext);
                    if (beam == null || beamSettings == null)
                    {
                        return false;
                    }
                    if (beamSettings.Beams.Contains(beam) == false)
                    {
                        return false;
                    }
                }
                // Reached also when every removed map is empty, so an action that only added
                // settings can always be undone while the container is valid.
                return true;
            }
        }

        /// <summary>
        /// Called by Document.Undo() if CanBeUndone returns true, but Apply() fails unexpectedly.
        /// Can attempt to recover.
        /// </summary>
        public void HandleUndoFailure()
        {
            // No recovery is possible without a live container that supports the undo/redo
            // interface; the failure is then ignored.
            if (this.meshDataContainer == null || this.meshDataContainer.IsDeleted)
            {
                return;
            }
            IAnalysisMeshDataContainerUndoRedo meshDataContainerUndoRedo =
                    this.meshDataContainer as IAnalysisMeshDataContainerUndoRedo;
            if (meshDataContainerUndoRedo == null)
            {
                return;
            }
            // The roles are reversed on purpose: entities in the removed maps are the ones this
            // action was adding back, and entities in the added maps are the ones it was taking
            // away, so they are reported in that order to the container.
            List<IMoniker<IPart>> addedPartMonikers = new List<IMoniker<IPart>>(removedPartMappings.Keys);
            List<IMoniker<IPart>> removedPartMonikers = new List<IMoniker<IPart>>(addedPartMappings.Keys);
            List<IMoniker<INominalBody>> addedBodyMonikers = new List<IMoniker<INominalBody>>(removedBodyMappings.Keys);
            List<IMoniker<INominalBody>> removedBodyMonikers = new List<IMoniker<INominalBody>>(addedBodyMappings.Keys);
            List<IMoniker<INominalFace>> addedFaceMonikers = new List<IMoniker<INominalFace>>(removedFaceMappings.Keys);
            List<IMoniker<INominalFace>> removedFaceMonikers = new List<IMoniker<INominalFace>>(addedFaceMappings.Keys);
            List<IMoniker<IBeam>> addedBeamMonikers = new List<IMoniker<IBeam>>(removedBeamMappings.Keys);
            List<IMoniker<IBeam>> removedBeamMonikers = new List<IMoniker<IBeam>>(addedBeamMappings.Keys);
            // Only entity monikers are passed; the settings monikers are not needed to report
            // which items were affected by the failed action.
            meshDataContainerUndoRedo.AddMonikersForFailedUndoOrRedoAction(addedPartMonikers, removedPartMonikers,
                    addedBodyMonikers, removedBodyMonikers, addedFaceMonikers, removedFaceMonikers,
                    addedBeamMonikers, removedBeamMonikers);
        }

        /// <summary>
        /// Gets a new IUndoAction that may be applied to perform a redo of this action. This method should not
        /// alter this object.
        /// </summary>
        /// <returns>Redo action created.</returns>
        public IUndoAction GetRedoAction()
        {
            // When applied, the part settings stored in removedPartMappings will be reapplied
            // to their respective entity and the data stored in addedPartMappings will be saved for reapplication.
            //
            // Similarly for the body, face, and beam mappings.
            return new AnalysisMeshDataContainerUndoAction(this.meshDataContainer,
                    this.removedPartMappings, this.addedPartMappings,
                    this.removedBodyMappings, this.addedBodyMappings,
                    this.removedFaceMappings, this.addedFaceMappings,
                    this.removedBeamMappings, this.addedBeamMappings);
        }

        #endregion

        /// <summary>
        /// Performs the undo action.
        /// </summary>
        public void Apply()
        {
            // Apply returns quietly in the same cases where CanBeUndone would return false, so it
            // is safe to call even if the state changed after the check.
            if (this.meshDataContainer == null || this.meshDataContainer.IsDeleted)
            {
                return;
            }
            IEvalContext evalContext = DocManager.Instance.GetContext(meshDataContainer.Parent.Definition.Document);
            IAnalysisMeshDataContainerUndoRedo meshDataContainerUndoRedo =
                    this.meshDataContainer as IAnalysisMeshDataContainerUndoRedo;
            if (meshDataContainerUndoRedo == null || evalContext == null)
            {
                return;
            }
            // Each kind is skipped when both of its maps are empty, so the container's map for
            // that kind is left untouched rather than updated with two empty dictionaries.
            if (addedPartMappings.Any() || removedPartMappings.Any())
            {
                Dictionary<IMoniker<IPart>, IAnalysisMeshPartSettings> temporaryAddedPartMappings =
                        new Dictionary<IMoniker<IPart>, IAnalysisMeshPartSettings>();
                foreach (KeyValuePair<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>> pair in addedPartMappings)
                {
                    // For items in addedPartMappings, the keys are IMoniker<IPart> and the values are 
                    // IMoniker<IAnalysisMeshPartSettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshPartSettings.
                    IPart part = pair.Key.Resolve(evalContext);
                    // Any pair whose entity or settings no longer resolves is dropped rather than
                    // failing the whole apply; the remaining pairs are still applied.
                    IAnalysisMeshPartSettings partSettings = pair.Value.Resolve(evalContext);
                    if (part != null && partSettings != null)
                    {
                        // The settings are mapped to the occurrence equivalent to the resolved
                        // part, so the stored value matches the part's own occurrence context.
                        temporaryAddedPartMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(part, partSettings);
                    }
                }
                Dictionary<IMoniker<IPart>, IAnalysisMeshPartSettings> temporaryRemovedPartMappings =
                        new Dictionary<IMoniker<IPart>, IAnalysisMeshPartSettings>();
                foreach (KeyValuePair<IMoniker<IPart>, IMoniker<IAnalysisMeshPartSettings>> pair in removedPartMappings)
                {
                    // For items in removedPartMappings, the keys are IMoniker<IPart> and the values are 
                    // IMoniker<IAnalysisMeshPartSettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshPartSettings.
                    IPart part = pair.Key.Resolve(evalContext);
                    IAnalysisMeshPartSettings partSettings = pair.Value.Resolve(evalContext);
                    if (part != null && partSettings != null)
                    {
                        temporaryRemovedPartMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(part, partSettings);
                    }
                }
                // The removed mappings go first because they are the settings to restore, and the
                // added ones are passed as the settings to take away; swapping them would redo
                // instead of undo.
                meshDataContainerUndoRedo.UpdatePartSettingsMapForUndoRedo(temporaryRemovedPartMappings, temporaryAddedPartMappings);
            }

            if (addedBodyMappings.Any() || removedBodyMappings.Any())
            {
                Dictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings> temporaryAddedBodyMappings =
                        new Dictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings>();
                foreach (KeyValuePair<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>> pair in addedBodyMappings)
                {
                    // For items in addedBodyMappings, the keys are IMoniker<INominalBody> and the values are 
                    // IMoniker<IAnalysisMeshBodySettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshBodySettings.
                    INominalBody body = pair.Key.Resolve(evalContext);
                    IAnalysisMeshBodySettings bodySettings = pair.Value.Resolve(evalContext);
                    if (body != null && bodySettings != null)
                    {
                        // Bodies follow the same rule as parts: the settings are stored as the
                        // occurrence equivalent to the resolved body.
                        temporaryAddedBodyMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(body, bodySettings);
                    }
                }
                Dictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings> temporaryRemovedBodyMappings =
                        new Dictionary<IMoniker<INominalBody>, IAnalysisMeshBodySettings>();
                foreach (KeyValuePair<IMoniker<INominalBody>, IMoniker<IAnalysisMeshBodySettings>> pair in removedBodyMappings)
                {
                    // For items in removedBodyMappings, the keys are IMoniker<INominalBody> and the values are 
                    // IMoniker<IAnalysisMeshBodySettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshBodySettings.
                    INominalBody body = pair.Key.Resolve(evalContext);
                    IAnalysisMeshBodySettings bodySettings = pair.Value.Resolve(evalContext);
                    if (body != null && bodySettings != null)
                    {
                        temporaryRemovedBodyMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(body, bodySettings);
                    }
                }
                // Restore-then-remove order, as for parts.
                meshDataContainerUndoRedo.UpdateBodySettingsMapForUndoRedo(temporaryRemovedBodyMappings, temporaryAddedBodyMappings);
            }

            if (addedFaceMappings.Any() || removedFaceMappings.Any())
            {
                Dictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings> temporaryAddedFaceMappings =
                        new Dictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings>();
                foreach (KeyValuePair<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>> pair in addedFaceMappings)
                {
                    // For items in addedFaceMappings, the keys are IMoniker<INominalFace> and the values are 
                    // IMoniker<IAnalysisMeshFaceSettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshFaceSettings.
                    INominalFace face = pair.Key.Resolve(evalContext);
                    IAnalysisMeshFaceSettings faceSettings = pair.Value.Resolve(evalContext);
                    if (face != null && faceSettings != null)
                    {
                        // Faces follow the same rule: the settings are stored as the occurrence
                        // equivalent to the resolved face.
                        temporaryAddedFaceMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(face, faceSettings);
                    }
                }
                Dictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings> temporaryRemovedFaceMappings =
                        new Dictionary<IMoniker<INominalFace>, IAnalysisMeshFaceSettings>();
                foreach (KeyValuePair<IMoniker<INominalFace>, IMoniker<IAnalysisMeshFaceSettings>> pair in removedFaceMappings)
                {
                    // For items in removedFaceMappings, the keys are IMoniker<INominalFace> and the values are 
                    // IMoniker<IAnalysisMeshFaceSettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshFaceSettings.
                    INominalFace face = pair.Key.Resolve(evalContext);
                    IAnalysisMeshFaceSettings faceSettings = pair.Value.Resolve(evalContext);
                    if (face != null && faceSettings != null)
                    {
                        temporaryRemovedFaceMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(face, faceSettings);
                    }
                }
                // Restore-then-remove order, as for parts.
                meshDataContainerUndoRedo.UpdateFaceSettingsMapForUndoRedo(temporaryRemovedFaceMappings, temporaryAddedFaceMappings);
            }

            if (addedBeamMappings.Any() || removedBeamMappings.Any())
            {
                Dictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings> temporaryAddedBeamMappings =
                        new Dictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings>();
                foreach (KeyValuePair<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>> pair in addedBeamMappings)
                {
                    // For items in addedBeamMappings, the keys are IMoniker<IBeam> and the values are 
                    // IMoniker<IAnalysisMeshBeamBodySettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshBeamBodySettings.
                    IBeam beam = pair.Key.Resolve(evalContext);
                    IAnalysisMeshBeamBodySettings beamSettings = pair.Value.Resolve(evalContext);
                    if (beam != null && beamSettings != null)
                    {
                        // Beams follow the same rule: the settings are stored as the occurrence
                        // equivalent to the resolved beam.
                        temporaryAddedBeamMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(beam, beamSettings);
                    }
                }
                Dictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings> temporaryRemovedBeamMappings =
                        new Dictionary<IMoniker<IBeam>, IAnalysisMeshBeamBodySettings>();
                foreach (KeyValuePair<IMoniker<IBeam>, IMoniker<IAnalysisMeshBeamBodySettings>> pair in removedBeamMappings)
                {
                    // For items in removedBeamMappings, the keys are IMoniker<IBeam> and the values are 
                    // IMoniker<IAnalysisMeshBeamBodySettings>.
                    // These are passed to the meshDataContainerUndoRedo object keyed by the same monikers,
                    // with the values resolved to IAnalysisMeshBeamBodySettings.
                    IBeam beam = pair.Key.Resolve(evalContext);
                    IAnalysisMeshBeamBodySettings beamSettings = pair.Value.Resolve(evalContext);
                    if (beam != null && beamSettings != null)
                    {
                        temporaryRemovedBeamMappings[pair.Key] = Occurrence.GetEquivalentOccurrence(beam, beamSettings);
                    }
                }
                // Restore-then-remove order, as for parts.
                meshDataContainerUndoRedo.UpdateBeamSettingsMapForUndoRedo(temporaryRemovedBeamMappings, temporaryAddedBeamMappings);
            }
        }

        #endregion
    }
}
