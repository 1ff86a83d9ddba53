/*
 * Routes one batch of added, changed and deleted evaluations to a set of per-kind synchronizers.
 * Synchoronize first has GetChangeSetData sort every entity into a ChangeSetData bucket, using the
 * first interface it matches. It then calls each synchronizer whose bucket is non-empty, in a
 * fixed order: parts first, shared-topology deletion next, shared-topology creation last. Between
 * these, ProcessNSDependentBodies can add mesh bodies to the mesh bucket before the mesh
 * synchronizer reads it. The static CyroTra.IsObjectSynchDisabled flag is read once per call and
 * turns off the object-level steps, while the body, face, spot weld, layer and shared-topology
 * steps still run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.ElroNia;
using OblaLio.ElroNia.Synchronization;
using OblaLio.ElroNia.SupplementalDataReferences;
using OblaLio.CyroTra.Utilities;
using OblaLio.Sketch;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19;
using OblaLio.Collections;

namespace OblaLio.CyroTra.Synchronization
{
    /// <summary>
    /// Holds one synchronizer per entity kind, all built in the constructor around the same model
    /// manager, and keeps no state between Synchoronize calls beyond them.
    /// </summary>
    public class MelmedexModelSynchronizationManager : IMelmedexModelSynchronizationManager
    {
        #region Fields
        /// <summary>
        /// Kept for ProcessNSDependentBodies, which needs its ConnectivityManager reference
        /// dictionary and its Document to resolve mesh body monikers.
        /// </summary>
        private readonly ICyroTra _modelManager;
        /// <summary>
        /// Each synchronizer field below is written once in the constructor and receives only the
        /// bucket of ChangeSetData that matches its kind.
        /// </summary>
        private readonly IMelmedexModelSynchronizer _partSynchronizer;
        private readonly IMelmedexModelSynchronizer _nominalBodySynchronizer;
        private readonly IMelmedexModelSynchronizer _meshBodySynchronizer;
        private readonly IMelmedexModelSynchronizer _beamBodySynchronizer;
        private readonly IMelmedexModelSynchronizer _coordinateSystemSynchronizer;
        private readonly IMelmedexModelSynchronizer _planeSynchronizer;
        private readonly IMelmedexModelSynchronizer _namedSelectionSynchronizer;
        private readonly IMelmedexModelSynchronizer _parameterSynchronizer;
        private readonly IMelmedexModelSynchronizer _scriptParameterSynchronizer;
        private readonly IMelmedexModelSynchronizer _nominalFaceSynchronizer;
        /// <summary>
        /// Receives SketchCurveChanges, not a bucket of work points, in Synchoronize.
        /// </summary>
        private readonly IMelmedexModelSynchronizer _workPointSynchronizer;
        private readonly IMelmedexModelSynchronizer _pinnedDatumPointSynchronizer;
        private readonly IMelmedexModelSynchronizer _spotWeldSynchronizer;
        private readonly IMelmedexModelSynchronizer _layerSynchronizer;
        /// <summary>
        /// Creation and deletion of shared topology are kept apart because Synchoronize runs
        /// deletion near the start and creation at the very end.
        /// </summary>
        private readonly IMelmedexModelSynchronizer _shareTopologyCreationSynchronizer;
        private readonly IMelmedexModelSynchronizer _shareTopologyDeletionSynchronizer;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs an instance of the <see cref="MelmedexModelSynchronizationManager"/> class.
        /// </summary>
        /// <param name="modelManager">The model manager that this synchronization manager synchronize with.</param>
        public MelmedexModelSynchronizationManager(ICyroTra modelManager)
        {
            // Every synchronizer is created eagerly here, so each manager instance owns its own
            // set for its whole lifetime.
            _modelManager = modelManager;
            _partSynchronizer = new MelmedexPartSynchronizer(modelManager);
            _nominalBodySynchronizer = new MelmedexNominalBodySynchronizer(modelManager);
            _meshBodySynchronizer = new MelmedexMeshBodySynchronizer(modelManager);
            _beamBodySynchronizer = new MelmedexBeamBodySynchronizer(modelManager);
            _coordinateSystemSynchronizer = new MelmedexCoordinateSystemSynchronizer(modelManager);
            _planeSynchronizer = new MelmedexPlaneSynchronizer(modelManager);
            _namedSelectionSynchronizer = new MelmedexNamedSelectionSynchronizer(modelManager);
            _parameterSynchronizer = new MelmedexParameterSynchronizer(modelManager);
            _scriptParameterSynchronizer = new MelmedexScriptParameterSynchronizer(modelManager);
            _nominalFaceSynchronizer = new MelmedexNominalFaceSynchronizer(modelManager);
            _workPointSynchronizer = new MelmedexWorkPointSynchronizer(modelManager);
            _pinnedDatumPointSynchronizer = new MelmedexPinnedDatumPointSynchronizer(modelManager);
            _spotWeldSynchronizer = new MelmedexSpotWeldSynchronizer(modelManager);
            _layerSynchronizer = new MelmedexLayerSynchronizer(modelManager);
            // _modelManager was assigned from modelManager above, so these two receive the same
            // reference as the others.
            _shareTopologyCreationSynchronizer = new MelmedexShareTopologyCreationSynchronizer(_modelManager);
            _shareTopologyDeletionSynchronizer = new MelmedexShareTopologyDeletionSynchronizer(_modelManager);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Calls each synchronizer's Synchronize at most once, except the named selection
        /// synchronizer, which ProcessNSDependentBodies can also call. Each call gets its typed
        /// bucket and the caller's updateHint. Moving a step changes what later steps see, because
        /// ProcessNSDependentBodies changes the mesh bucket in place.
        /// </summary>
        public void Synchoronize(List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities, eUpdateHint updateHint)
        {
            // Sorting happens before any synchronizer runs, so every step sees the full batch. A
            // deleted named selection lands in both NamedSelectionChanges and ParameterChanges.
            var changeSet = GetChangeSetData(addedEntities, changedEntities, deletedEntities);
            // The flag is read once and this local copy gates every later step. A change to the
            // static value during this call does not alter which steps run.
            bool isObjSynchDisabled = CyroTra.IsObjectSynchDisabled;

            // With the ChildModelChange hint, the method returns right after the parts are
            // synchronized, and every other bucket is ignored even when it is non-empty. If there
            // are no part changes, that hint does not stop the later steps.
            if (changeSet.PartChanges.Any())
            {
                _partSynchronizer.Synchronize(changeSet.PartChanges, updateHint);
                if (updateHint == eUpdateHint.ChildModelChange) return;
            }
            
            // Shared topology deletion synchronization must be before the named selection synchronization because
            // the CreateSharedTopologyGroup method in ISketchExEnumerationDefCarrier is changed from AddSelection() 
            // to UpdateSelection(). If the work plane is changed after the SharedTopologyGroup create, the flipped 
            // shared defeature would not show in the work plane and would cause crash when deleted
            if (changeSet.SharedGroupDeletionChanges.Any())
            {
                // This step runs even when object synchronization is disabled, and it runs before
                // ProcessNSDependentBodies and the named selection synchronizer.
                _shareTopologyDeletionSynchronizer.Synchronize(changeSet.SharedGroupDeletionChanges, updateHint);
            }

            // Because it is not reliable to get the sketches that are referencing the mesh bodies from the AddIn, 
            // most commands (loads, connector and so forth) perform the necessary updates within Mechanical.
            // This means the Melmedex part (mesh body) will not be marked as dirty and will not be internally synchronized
            // with changeSet from addIn. This is the case of one way (from MM to Geometry) synchronization for 
            // workbench beta version.
            // 2D Contacts already calls the UpdateSketch function, which calls the GetLinkedNamedSelection function.
            // This function connects the corresponding mesh body with the named selection associated with the contact
            // and updates the body - calls the updateAllEntityBodies function.

            // In some cases, newly added Named selections would cause dependency on an existing mesh body
            // If this is the case, move the part or refresh the geometry will cause crash
            if (!isObjSynchDisabled)
            {
                // This must stay ahead of the mesh body synchronizer, because it appends bodies to
                // changeSet.MeshBodyChanges.ChangedEntities. With an empty NamedSelectionChanges
                // it still calls the named selection synchronizer with an empty change set, unless
                // the hint is Refresh.
                ProcessNSDependentBodies(changeSet.NamedSelectionChanges, changeSet.MeshBodyChanges, updateHint);
            }

            // Nominal, mesh and beam bodies are synchronized whatever the disabled flag says.
            if (changeSet.NominalBodyChanges.Any())
                _nominalBodySynchronizer.Synchronize(changeSet.NominalBodyChanges, updateHint);
            // This can be true even when the input held no mesh bodies, since
            // ProcessNSDependentBodies may have added some above.
            if (changeSet.MeshBodyChanges.Any())
                _meshBodySynchronizer.Synchronize(changeSet.MeshBodyChanges, updateHint);
            if (changeSet.BeamBodyChanges.Any())
                _beamBodySynchronizer.Synchronize(changeSet.BeamBodyChanges, updateHint);
            // Coordinate systems, planes, named selections, parameters and script parameters are
            // skipped together when object synchronization is disabled.
            if (!isObjSynchDisabled)
            {
                if (changeSet.CoordinateSystemChanges.Any())
                    _coordinateSystemSynchronizer.Synchronize(changeSet.CoordinateSystemChanges, updateHint);
                if (changeSet.PlaneChanges.Any())
                    _planeSynchronizer.Synchronize(changeSet.PlaneChanges, updateHint);
                // The bucket holds added and changed named selections whose ToolProxy is null,
                // plus every deleted named selection. It is the second call to this synchronizer
                // in the same pass if ProcessNSDependentBodies already ran.
                if (changeSet.NamedSelectionChanges.Any())
                   _namedSelectionSynchronizer.Synchronize(changeSet.NamedSelectionChanges, updateHint);
                // The bucket holds added and changed named selections that have a ToolProxy, plus
                // every deleted named selection, so deletions reach both synchronizers.
                if (changeSet.ParameterChanges.Any())
                    _parameterSynchronizer.Synchronize(changeSet.ParameterChanges, updateHint);
                if (changeSet.ScriptParameterChanges.Any())
                   _scriptParameterSynchronizer.Synchronize(changeSet.ScriptParameterChanges, updateHint);
            }
            // Nominal faces run whatever the disabled flag says, after the bodies they belong to.
            if (changeSet.NominalFaceChanges.Any())
                _nominalFaceSynchronizer.Synchronize(changeSet.NominalFaceChanges, updateHint);
            if (!isObjSynchDisabled)
            {
                // Sketch curve changes are handled by the work point synchronizer. Both this step
                // and the datum point step are gated by the disabled flag.
                if (changeSet.SketchCurveChanges.Any())
                    _workPointSynchronizer.Synchronize(changeSet.SketchCurveChanges, updateHint);
                if (changeSet.DatumPointChanges.Any())
                    _pinnedDatumPointSynchronizer.Synchronize(changeSet.DatumPointChanges, updateHint);
            }
            // Spot welds and layers are not gated by the disabled flag.
            if (changeSet.SpotWeldChanges.Any())
                _spotWeldSynchronizer.Synchronize(changeSet.SpotWeldChanges, updateHint);
            if (changeSet.LayerChanges.Any())
                _layerSynchronizer.Synchronize(changeSet.LayerChanges, updateHint);
            // Shared-topology creation runs last, after every body, face and named selection
            // update of this batch.
            if (changeSet.SharedGroupCreationChanges.Any())
            {
                _shareTopologyCreationSynchronizer.Synchronize(changeSet.SharedGroupCreationChanges, updateHint);
            }
        }
        
        // If changedEntities does not contain mesh bodies that contains the mesh nodes associates with changed and
        // added named selections, add them. This ends the dependence on mesh bodies and allow Mechanical to 
        // continue its work. At the end of every loading file, moving geometry, and refresh, call this function to
        // ensure no dependency and crash.
        private void ProcessNSDependentBodies(MelmedexModelSynchronizationChangeSet<INamedSelection> nsChanges, MelmedexModelSynchronizationChangeSet<IMesh> meshChanges, eUpdateHint updateHint)
        {
            // meshBodies gathers each affected mesh body once. newNSChanges gathers only the named
            // selections that are resynchronized below: added ones that hold mesh points, and
            // deleted ones that have a reference entry. Changed named selections contribute bodies
            // but are never put in it.
            List<IMesh> meshBodies = new List<IMesh>();
            MelmedexModelSynchronizationChangeSet<INamedSelection> newNSChanges = new MelmedexModelSynchronizationChangeSet<INamedSelection>();

            // Get the mesh bodies of the added named selections
            foreach (INamedSelection namedSelection in nsChanges.AddedEntities)
            {
                // Only IMeshPoint items count, and the body is taken from their Parent. An added
                // selection with three mesh points on one body adds that body once and the
                // selection once, because of AddUnique.
                foreach (IEvaluation eval in namedSelection.PrimarySelection)
                {
                    IMeshPoint mp = eval as IMeshPoint;
                    if (mp != null)
                    {
                        meshBodies.AddUnique(mp.Parent);
                        newNSChanges.AddedEntities.AddUnique(namedSelection);
                    }
                }
            }

            // Get the mesh bodies of the changed named selections
            foreach (INamedSelection namedSelection in nsChanges.ChangedEntities)
            {
                // Changed selections are scanned the same way, but they are not re-sent to the
                // named selection synchronizer.
                foreach (IEvaluation eval in namedSelection.PrimarySelection)
                {
                    IMeshPoint mp = eval as IMeshPoint;
                    if (mp != null)
                    {
                        meshBodies.AddUnique(mp.Parent);
                    }
                }
            }

            // Get the mesh bodies of the to be deleted named selections
            foreach (INamedSelection namedSelection in nsChanges.DeletedEntities)
            {
                // The bodies of a deleted selection come from the connectivity reference
                // dictionary, looked up by its Moniker, not from its PrimarySelection. A selection
                // with no entry adds nothing.
                IMelmedexNamedSelectionReference nsDictEntry =
                        _modelManager.ConnectivityManager.NamedSelectionReferencesDictionary
                                                         .GetNamedSelectionReference(namedSelection.Moniker);
                if (nsDictEntry != null)
                {
                    foreach (IMoniker meshMoniker in nsDictEntry.MeshBodyMonikers)
                    {
                        // A moniker that resolves to null is skipped. The direct cast throws
                        // InvalidCastException if it resolves to something that is not an IMesh.
                        IMesh meshBody = (IMesh)MonikerUtilities.MonikerResolve(meshMoniker, _modelManager.Document);
                        if (meshBody != null)
                        {
                            meshBodies.AddUnique(meshBody);
                        }
                    }
                    // The deleted selection is queued whenever it has an entry, even if none of
                    // its mesh monikers resolved.
                    newNSChanges.DeletedEntities.AddUnique(namedSelection);
                }
            }

            // Add the mesh bodies to the changed entites of meshBodyChanges
            foreach (IMesh meshBody in meshBodies)
            {
                // Do not add it if the mesh body is in any other categories
                if (!meshChanges.AddedEntities.Contains(meshBody) &&
                    !meshChanges.ChangedEntities.Contains(meshBody) &&
                    !meshChanges.DeletedEntities.Contains(meshBody))
                {
                    // This appends to the caller's changeSet.MeshBodyChanges, since meshChanges is
                    // that same object. For example, a body already listed as deleted is not added
                    // here, while a body listed nowhere becomes a changed mesh body.
                    meshChanges.ChangedEntities.Add(meshBody);
                }
            }

            // Update the named selection
            if (updateHint != eUpdateHint.Refresh)
            {
                // Refresh skips the resynchronization. For any other hint the queued selections
                // are sent with Move, whatever hint the caller passed, and the change set carries
                // only added and deleted entries.
                _namedSelectionSynchronizer.Synchronize(newNSChanges, eUpdateHint.Move);
            }
        }

        /// <summary>
        /// Entities are sorted list by list, added first, then changed, then deleted, keeping order
        /// within each list. An entity that appears in two lists lands in two buckets. A null list
        /// throws when its foreach starts.
        /// </summary>
        private ChangeSetData GetChangeSetData(List<IEvaluation> addedEntities, List<IEvaluation> changedEntities, List<IEvaluation> deletedEntities)
        {
            var retVal = new ChangeSetData();
            foreach (IEvaluation addedEntity in addedEntities)
                SortChangedEntityData(retVal, addedEntity, ESortType.Added);
            foreach (IEvaluation changedEntity in changedEntities)
                SortChangedEntityData(retVal, changedEntity, ESortType.Changed);
            foreach (IEvaluation deletedEntity in deletedEntities)
                SortChangedEntityData(retVal, deletedEntity, ESortType.Deleted);
            return retVal;
        }
        
        /// <summary>
        /// Checks run in this order and stop at the first interface matched, so an object that
        /// implements several of them goes to the earliest matching bucket only. An object matching
        /// none is dropped without notice.
        /// </summary>
        private void SortChangedEntityData(ChangeSetData changes, IEvaluation evaluation, ESortType sortType)
        {
            var part = evaluation as IPart;
            if (part != null) { SortPartEntityData(changes, part, sortType); return; }

            var nominalBody = evaluation as INominalBody;
            if (nominalBody != null) { SortNominalBodyEntityData(changes, nominalBody, sortType); return; }

            var sharedFaceGroup = evaluation as ISharedTopologyFaceGroup;
            if (sharedFaceGroup != null) { SortSharedFaceGroupEntityData(changes, sharedFaceGroup, sortType); return; }

            var sharedEdgeGroup = evaluation as ISharedTopologyEdgeGroup;
            if (sharedEdgeGroup != null) { SortSharedEdgeGroupEntityData(changes, sharedEdgeGroup, sortType); return; }

            var sharedBEamVertexConnection = evaluation as ISharedBeamVertexConnection;
            if (sharedBEamVertexConnection != null) { SortSharedBeamVertexConnectionData(changes, sharedBEamVertexConnection, sortType); return; }

            var meshBody = evaluation as IMesh;
            if (meshBody != null) { SortMeshBodyEntityData(changes, meshBody, sortType); return; }

            var beamBody = evaluation as IBeam;
            if (beamBody != null) { SortBeamBodyEntityData(changes, beamBody, sortType); return; }

            var coordinateSystem = evaluation as ICoordinateSystem;
            if (coordinateSystem != null) { SortCoordinateSystemEntityData(changes, coordinateSystem, sortType); return; }

            var plane = evaluation as IPlanarEvaluation;
            if (plane != null) { SortPlaneEntityData(changes, plane, sortType); return; }

            var namedSelection = evaluation as INamedSelection;
            if (namedSelection != null)
            {
                // Both sorters are called. For Added or Changed, ToolProxy lets exactly one of
                // them keep the selection; for Deleted, both keep it.
                SortNamedSelectionEntityData(changes, namedSelection, sortType);
                SortParameterEntityData(changes, namedSelection, sortType);
                return;
            }

            var namedScriptParameter = evaluation as INamedScriptParameter;
            if (namedScriptParameter != null) { SortScriptParameterEntityData(changes, namedScriptParameter, sortType); return; }
            var nominalFace = evaluation as INominalFace;
            if (nominalFace != null) { SortNominalFaceEntityData(changes, nominalFace, sortType); return; }

            var sketchCurve = evaluation as ISketchCurve;
            if (sketchCurve != null) { SortSketchCurveEntityData(changes, sketchCurve, sortType); return; }

            var datumPoint = evaluation as IDatumPoint;
            if (datumPoint != null) { SortDatumPointEntityData(changes, datumPoint, sortType); return; }

            var spotWeld = evaluation as ISpotWeld;
            if (spotWeld != null) { SortSpotWeldEntityData(changes, spotWeld, sortType); return; }

            var layer = evaluation as ILayer;
            // This is the last check, so a layer needs no return. Anything that fails every check
            // reaches here and is ignored.
            if (layer != null) SortLayerEntityData(changes, layer, sortType);
        }

        /// <summary>
        /// The if/else-if plus the separate Deleted test puts each sort type in exactly one list.
        /// The other per-kind sorters below follow the same pattern.
        /// </summary>
        private void SortPartEntityData(ChangeSetData changes, IPart part, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.PartChanges.AddedEntities.Add(part);
            else if (sortType == ESortType.Changed)
                changes.PartChanges.ChangedEntities.Add(part);

            if (sortType == ESortType.Deleted)
                changes.PartChanges.DeletedEntities.Add(part);
        }

        /// <summary>
        /// The nominal body change set uses its own list names, not the generic AddedEntities,
        /// ChangedEntities and DeletedEntities.
        /// </summary>
        private void SortNominalBodyEntityData(ChangeSetData changes, INominalBody nominalBody, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.NominalBodyChanges.AddedNominalBodies.Add(nominalBody);
            else if (sortType == ESortType.Changed)
                changes.NominalBodyChanges.ChangedNominalBodies.Add(nominalBody);

            if (sortType == ESortType.Deleted)
                changes.NominalBodyChanges.DeletedNominalBodies.Add(nominalBody);
        }

        /// <summary>
        /// Shared face groups have no Changed case. Added ones go to the creation set, deleted ones
        /// to the deletion set, and changed ones are dropped.
        /// </summary>
        private void SortSharedFaceGroupEntityData(ChangeSetData changes, ISharedTopologyFaceGroup sharedFaceGroup, ESortType sortType)
        {
            if (sortType == ESortType.Added)
            {
                changes.SharedGroupCreationChanges.AddedFaceSharedTopologyGroup.Add(sharedFaceGroup);
            }
            else if (sortType == ESortType.Deleted)
            {
                changes.SharedGroupDeletionChanges.DeletedFaceSharedTopologyGroup.Add(sharedFaceGroup);
            }
        }

        /// <summary>
        /// Same split as face groups: additions go to the creation set, deletions to the deletion
        /// set, and changes are ignored.
        /// </summary>
        private void SortSharedEdgeGroupEntityData(ChangeSetData changes, ISharedTopologyEdgeGroup sharedEdgeGroup, ESortType sortType)
        {
            if (sortType == ESortType.Added)
            {
                changes.SharedGroupCreationChanges.AddedEdgeSharedTopologyGroup.Add(sharedEdgeGroup);
            }
            else if (sortType == ESortType.Deleted)
            {
                changes.SharedGroupDeletionChanges.DeletedEdgeSharedTopologyGroup.Add(sharedEdgeGroup);
            }
        }

        /// <summary>
        /// Beam vertex connections follow the same split, so both shared-topology synchronizers
        /// receive all three kinds of shared item.
        /// </summary>
        private void SortSharedBeamVertexConnectionData(ChangeSetData changes, ISharedBeamVertexConnection sharedBeamVertexConnection, ESortType sortType)
        {
            if (sortType == ESortType.Added)
            {
                changes.SharedGroupCreationChanges.AddedSharedBeamVertexConnections.Add(sharedBeamVertexConnection);
            }
            else if (sortType == ESortType.Deleted)
            {
                changes.SharedGroupDeletionChanges.DeletedSharedBeamVertexConnections.Add(sharedBeamVertexConnection);
            }
        }

        /// <summary>
        /// Mesh bodies sorted here are the starting content that ProcessNSDependentBodies may add
        /// to before the mesh synchronizer runs.
        /// </summary>
        private void SortMeshBodyEntityData(ChangeSetData changes, IMesh meshBody, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.MeshBodyChanges.AddedEntities.Add(meshBody);
            else if (sortType == ESortType.Changed)
                changes.MeshBodyChanges.ChangedEntities.Add(meshBody);

            if (sortType == ESortType.Deleted)
                changes.MeshBodyChanges.DeletedEntities.Add(meshBody);
        }

        private void SortBeamBodyEntityData(ChangeSetData changes, IBeam beamBody, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.BeamBodyChanges.AddedEntities.Add(beamBody);
            else if (sortType == ESortType.Changed)
                changes.BeamBodyChanges.ChangedEntities.Add(beamBody);

            if (sortType == ESortType.Deleted)
                changes.BeamBodyChanges.DeletedEntities.Add(beamBody);
        }

        private void SortCoordinateSystemEntityData(ChangeSetData changes, ICoordinateSystem coordinateSystem, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.CoordinateSystemChanges.AddedEntities.Add(coordinateSystem);
            else if (sortType == ESortType.Changed)
                changes.CoordinateSystemChanges.ChangedEntities.Add(coordinateSystem);

            if (sortType == ESortType.Deleted)
                changes.CoordinateSystemChanges.DeletedEntities.Add(coordinateSystem);
        }

        private void SortPlaneEntityData(ChangeSetData changes, IPlanarEvaluation plane, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.PlaneChanges.AddedEntities.Add(plane);
            else if (sortType == ESortType.Changed)
                changes.PlaneChanges.ChangedEntities.Add(plane);

            if (sortType == ESortType.Deleted)
                changes.PlaneChanges.DeletedEntities.Add(plane);
        }

        private void SortNamedSelectionEntityData(ChangeSetData changes, INamedSelection namedSelection, ESortType sortType)
        {
            // Only send legit, non-parameter type named selections forward. Any that got deleted will have to skip this filter.
            if (sortType != ESortType.Deleted && namedSelection.ToolProxy != null) return;
            if (sortType == ESortType.Added)
                changes.NamedSelectionChanges.AddedEntities.Add(namedSelection);
            else if (sortType == ESortType.Changed)
                changes.NamedSelectionChanges.ChangedEntities.Add(namedSelection);

            if (sortType == ESortType.Deleted)
                changes.NamedSelectionChanges.DeletedEntities.Add(namedSelection);
        }

        private void SortParameterEntityData(ChangeSetData changes, INamedSelection namedSelection, ESortType sortType)
        {
            // Only send Parameters forward.
            if (sortType != ESortType.Deleted && namedSelection.ToolProxy == null) return;

            if (sortType == ESortType.Added)
                changes.ParameterChanges.AddedEntities.Add(namedSelection);
            else if (sortType == ESortType.Changed)
                changes.ParameterChanges.ChangedEntities.Add(namedSelection);

            if (sortType == ESortType.Deleted)
                changes.ParameterChanges.DeletedEntities.Add(namedSelection);
        }

        /// <summary>
        /// Script parameters have their own interface and bucket, separate from the ToolProxy-based
        /// parameters above.
        /// </summary>
        private void SortScriptParameterEntityData(ChangeSetData changes, INamedScriptParameter namedScriptParameter, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.ScriptParameterChanges.AddedEntities.Add(namedScriptParameter);
            else if (sortType == ESortType.Changed)
                changes.ScriptParameterChanges.ChangedEntities.Add(namedScriptParameter);

            if (sortType == ESortType.Deleted)
                changes.ScriptParameterChanges.DeletedEntities.Add(namedScriptParameter);
        }

        private void SortNominalFaceEntityData(ChangeSetData changes, INominalFace nominalFace, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.NominalFaceChanges.AddedEntities.Add(nominalFace);
            else if (sortType == ESortType.Changed)
                changes.NominalFaceChanges.ChangedEntities.Add(nominalFace);

            if (sortType == ESortType.Deleted)
                changes.NominalFaceChanges.DeletedEntities.Add(nominalFace);
        }

        /// <summary>
        /// The sketch curves collected here become the input of the work point synchronizer in
        /// Synchoronize.
        /// </summary>
        private void SortSketchCurveEntityData(ChangeSetData changes, ISketchCurve sketchCurve, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.SketchCurveChanges.AddedEntities.Add(sketchCurve);
            else if (sortType == ESortType.Changed)
                changes.SketchCurveChanges.ChangedEntities.Add(sketchCurve);

            if (sortType == ESortType.Deleted)
                changes.SketchCurveChanges.DeletedEntities.Add(sketchCurve);
        }

        private void SortDatumPointEntityData(ChangeSetData changes, IDatumPoint datumPoint, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.DatumPointChanges.AddedEntities.Add(datumPoint);
            else if (sortType == ESortType.Changed)
                changes.DatumPointChanges.ChangedEntities.Add(datumPoint);

            if (sortType == ESortType.Deleted)
                changes.DatumPointChanges.DeletedEntities.Add(datumPoint);
        }

        private void SortSpotWeldEntityData(ChangeSetData changes, ISpotWeld spotWeld, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.SpotWeldChanges.AddedEntities.Add(spotWeld);
            else if (sortType == ESortType.Changed)
                changes.SpotWeldChanges.ChangedEntities.Add(spotWeld);

            if (sortType == ESortType.Deleted)
                changes.SpotWeldChanges.DeletedEntities.Add(spotWeld);
        }

        private void SortLayerEntityData(ChangeSetData changes, ILayer layer, ESortType sortType)
        {
            if (sortType == ESortType.Added)
                changes.LayerChanges.AddedEntities.Add(layer);
            else if (sortType == ESortType.Changed)
                changes.LayerChanges.ChangedEntities.Add(layer);

            if (sortType == ESortType.Deleted)
                changes.LayerChanges.DeletedEntities.Add(layer);
        }
        #endregion

        /// <summary>
        /// Chooses which of the three lists of a bucket an entity goes into. Shared-topology items
        /// have no list for Changed.
        /// </summary>
        private enum ESortType
        {
            Added,
            Changed,
            Deleted
        }

        /// <summary>
        /// Holds one bucket per entity kind for a single Synchoronize call. The fields are
        /// readonly, but their lists are filled during sorting and, for MeshBodyChanges, extended
        /// afterwards.
        /// </summary>
        private class ChangeSetData
        {
            #region Fields
            public readonly MelmedexModelSynchronizationChangeSet<IPart> PartChanges;
            public readonly MelmedexNominalBodySynchronizationChangeSet NominalBodyChanges;
            public readonly MelmedexModelSynchronizationChangeSet<IMesh> MeshBodyChanges;
            public readonly MelmedexModelSynchronizationChangeSet<IBeam> BeamBodyChanges;
            public readonly MelmedexModelSynchronizationChangeSet<ICoordinateSystem> CoordinateSystemChanges;
            public readonly MelmedexModelSynchronizationChangeSet<IPlanarEvaluation> PlaneChanges;
            public readonly MelmedexModelSynchronizationChangeSet<INamedSelection> NamedSelectionChanges;
            /// <summary>
            /// Typed on INamedSelection because parameters are named selections that have a
            /// ToolProxy.
            /// </summary>
            public readonly MelmedexModelSynchronizationChangeSet<INamedSelection> ParameterChanges;
            public readonly MelmedexModelSynchronizationChangeSet<INamedScriptParameter> ScriptParameterChanges;
            public readonly MelmedexModelSynchronizationChangeSet<INominalFace> NominalFaceChanges;
            public readonly MelmedexModelSynchronizationChangeSet<ISketchCurve> SketchCurveChanges;
            public readonly MelmedexModelSynchronizationChangeSet<IDatumPoint> DatumPointChanges;
            public readonly MelmedexModelSynchronizationChangeSet<ISpotWeld> SpotWeldChanges;
            public readonly MelmedexModelSynchronizationChangeSet<ILayer> LayerChanges;
            /// <summary>
            /// The creation and deletion sets are separate types, each holding face groups, edge
            /// groups and beam vertex connections.
            /// </summary>
            public readonly MelmedexShareTopologyCreationSynchronizationChangeSet SharedGroupCreationChanges;
            public readonly MelmedexShareTopologyDeletionSynchronizationChangeSet SharedGroupDeletionChanges;
            #endregion

            #region Constructors
            /// <summary>
            /// Every bucket starts empty rather than null, so the Any() checks in Synchoronize and
            /// the lists in ProcessNSDependentBodies can be used without null tests.
            /// </summary>
            public ChangeSetData()
            {
                PartChanges = new MelmedexModelSynchronizationChangeSet<IPart>();
                NominalBodyChanges = new MelmedexNominalBodySynchronizationChangeSet();
                MeshBodyChanges = new MelmedexModelSynchronizationChangeSet<IMesh>();
                BeamBodyChanges = new MelmedexModelSynchronizationChangeSet<IBeam>();
                CoordinateSystemChanges = new MelmedexModelSynchronizationChangeSet<ICoordinateSystem>();
                PlaneChanges = new MelmedexModelSynchronizationChangeSet<IPlanarEvaluation>();
                NamedSelectionChanges = new MelmedexModelSynchronizationChangeSet<INamedSelection>();
                ParameterChanges = new MelmedexModelSynchronizationChangeSet<INamedSelection>();
                ScriptParameterChanges = new MelmedexModelSynchronizationChangeSet<INamedScriptParameter>();
                NominalFaceChanges = new MelmedexModelSynchronizationChangeSet<INominalFace>();
                SketchCurveChanges = new MelmedexModelSynchronizationChangeSet<ISketchCurve>();
                DatumPointChanges = new MelmedexModelSynchronizationChangeSet<IDatumPoint>();
                SpotWeldChanges = new MelmedexModelSynchronizationChangeSet<ISpotWeld>();
                LayerChanges = new MelmedexModelSynchronizationChangeSet<ILayer>();
                SharedGroupCreationChanges = new MelmedexShareTopologyCreationSynchronizationChangeSet();
                SharedGroupDeletionChanges = new MelmedexShareTopologyDeletionSynchronizationChangeSet();
            }
            #endregion
        }
    }
}
