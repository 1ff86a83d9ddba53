using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using BriveVik.MeshModeler;
using Melmedex.Common.Interop.AnsMeshingDriver;
using Melmedex.Common.Interop.HydraMesh;
using OblaLio.Collections;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using LorlaLin;

namespace OblaLio.LorlaLin
{
    /// <summary>
    /// The document's mesh modeler: keeps the meshing state of every topology the document hands
    /// it (needs meshed, meshed, failed, dirty, suppressed), the topology waiting to be processed,
    /// the undo keys of the mesh operations and the results of the last update, and reads and
    /// writes the mesher's files. The mesher engine itself (the meshing driver, its meshing state
    /// engine and region mesh, reached over COM) is not present here: its objects stay null, the
    /// driver is never initialized and an update meshes nothing, so every body asked for is
    /// reported as not started and keeps its needs-meshed state.
    /// </summary>
    public class LorlaLin : ILorlaLin
    {
        const string MeshingStateEngineFile = "MeshingStateEngine.bin";
        const string HydraMeshFile = "HydraMesh.hyd";

        readonly ICyroTra modelManager;
        readonly MeshingResults results = new MeshingResults();
        readonly IMelmedexGlobalMeshOptions globalMeshOptions = new MelmedexGlobalMeshOptions();

        // The meshing state of each topology the modeler knows, with its dirty and suppressed marks.
        readonly Dictionary<IMelmedexTopologyReference, _MeshingProcessState> states = new Dictionary<IMelmedexTopologyReference, _MeshingProcessState>();
        readonly HashSet<IMelmedexTopologyReference> dirtyTopology = new HashSet<IMelmedexTopologyReference>();
        readonly HashSet<IMelmedexTopologyReference> suppressedTopology = new HashSet<IMelmedexTopologyReference>();
        readonly Dictionary<IMelmedexTopologyReference, IMelmedexMeshSettingsParameters> topologySettings = new Dictionary<IMelmedexTopologyReference, IMelmedexMeshSettingsParameters>();

        // The states as they stood at each mesh key, for RollbackMesh.
        readonly Dictionary<uint, Dictionary<IMelmedexTopologyReference, _MeshingProcessState>> savedOperations = new Dictionary<uint, Dictionary<IMelmedexTopologyReference, _MeshingProcessState>>();

        readonly List<IMelmedexPartReference> updatedPartRefs = new List<IMelmedexPartReference>();
        readonly List<IEvaluation> cachedTopos = new List<IEvaluation>();
        readonly List<IMelmedexTopologyReference> toposToDelete = new List<IMelmedexTopologyReference>();
        readonly Dictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> bodyRefsByPartRefToUpdateGraphics = new Dictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>>();

        uint currentMeshKey;

        public LorlaLin(ICyroTra modelManager)
        {
            this.modelManager = modelManager;
            MeshingDone = true;
        }

        /// <summary>
        /// A modeler for a loaded document: the mesher's saved files are read from loadDir.
        /// </summary>
        public LorlaLin(string loadDir, ICyroTra modelManager)
            : this(modelManager)
        {
            Read(loadDir);
        }

        public void InitializeTopologyForMesh(IMelmedexTopologyReference topoToMeshId, bool isSolid, IMelmedexMeshSettingsParameters globalMeshSettings, IMelmedexMeshSettingsParameters topoSettings)
        {
            if (topoToMeshId == null)
                return;
            states[topoToMeshId] = _MeshingProcessState.NeedsMeshed;
            topologySettings[topoToMeshId] = topoSettings ?? globalMeshSettings;
            NeedUpdateMesh = true;
        }

        /// <summary>
        /// Takes the changed and deleted topology and the settings and controls of this update.
        /// With no mesher present nothing gets meshed: the bodies stay needs-meshed and come back as
        /// not started.
        /// </summary>
        public IMeshingResults UpdateMesh(ICollection<IMelmedexTopologyReference> modifiedVertices,
            ICollection<IMelmedexTopologyReference> deletedVertices, double assemblyDiagonal,
            IMelmedexMeshSettingsParameters globalMeshSettings,
            IDictionary<IMelmedexTopologyReference, IMelmedexMeshSettingsParameters> bodiesToSettings,
            IDictionary<IMelmedexTopologyReference, IMelmedexMeshSettingsParameters> facesToSettings,
            IDictionary<IMelmedexMeshEdgeControlParameters, ICollection<IMelmedexTopologyReference>> edgesToControls,
            IDictionary<IMelmedexMeshFaceControlParameters, ICollection<IMelmedexTopologyReference>> facesToControls,
            IDictionary<IMelmedexMeshBodyControlParameters, ICollection<IMelmedexTopologyReference>> bodiesToControls,
            IDictionary<IMelmedexMeshFaceStyleControlParameters, IMapMeshingCollection> facesToMapControls,
            IDictionary<IMelmedexMeshBoundaryLayersControlParameters, IBoundaryLayersControlCollection> facesToBoundaryLayersControls,
            IDictionary<IMelmedexMeshMatchControlParameters, IMatchControlCollection> highGeoToMatchControls,
            IDictionary<uint, ICollection<IMelmedexTopologyReference>> mapPartIdsToSuppressedTopos)
        {
            DateTime start = DateTime.Now;
            results.Clear();
            InitializeProgress();

            if (deletedVertices != null)
                SetEntityListToDeleted(deletedVertices);
            if (modifiedVertices != null)
                SetEntityListToModified(modifiedVertices);
            if (toposToDelete.Any())
            {
                SetEntityListToDeleted(toposToDelete.ToList());
                toposToDelete.Clear();
            }

            if (bodiesToSettings != null)
            {
                foreach (KeyValuePair<IMelmedexTopologyReference, IMelmedexMeshSettingsParameters> body in bodiesToSettings)
                    InitializeTopologyForMesh(body.Key, true, globalMeshSettings, body.Value);
            }
            if (facesToSettings != null)
            {
                foreach (KeyValuePair<IMelmedexTopologyReference, IMelmedexMeshSettingsParameters> face in facesToSettings)
                    InitializeTopologyForMesh(face.Key, false, globalMeshSettings, face.Value);
            }
            if (mapPartIdsToSuppressedTopos != null)
            {
                foreach (ICollection<IMelmedexTopologyReference> suppressed in mapPartIdsToSuppressedTopos.Values)
                    SetSuppressionState(suppressed, true);
            }

            List<IMelmedexTopologyReference> bodiesToMesh = states.Where(s => s.Value == _MeshingProcessState.NeedsMeshed
                && s.Key.TopologyType == eTopologyType.TopoBody && !suppressedTopology.Contains(s.Key)).Select(s => s.Key).ToList();
            results.AddNewBodiesToMesh(bodiesToMesh);
            results.AddBodiesNotStarted(bodiesToMesh);
            results.Success = !bodiesToMesh.Any();

            CleanupProgress();
            NeedUpdateMesh = false;
            results.AddMeshUpdateInfo(DateTime.Now - start);
            return results;
        }

        /// <summary>
        /// Takes the mesh off the topology: it leaves the meshing state and comes back as removed.
        /// </summary>
        public void DeleteMesh(ICollection<IMelmedexTopologyReference> topologyReferencesToDelete)
        {
            List<IMelmedexTopologyReference> deleted = NonNull(topologyReferencesToDelete).ToList();
            foreach (IMelmedexTopologyReference topology in deleted)
            {
                states.Remove(topology);
                dirtyTopology.Remove(topology);
            }
            results.AddDeletedBodies(deleted.Where(t => t.TopologyType == eTopologyType.TopoBody).ToList());
            results.AddDeletedFaces(deleted.Where(t => t.TopologyType == eTopologyType.TopoFace).ToList());
            results.AddDeletedEdges(deleted.Where(t => t.TopologyType == eTopologyType.TopoEdge).ToList());
        }

        public IMeshingResults GetMeshResults()
        {
            return results;
        }

        // The topology tree is the driver's view of the meshing state; with no driver there is nothing to refresh.
        public void RefreshMeshStateTopologyTree()
        {
        }

        public IMelmedexGlobalMeshOptions GlobalMeshOptions { get { return globalMeshOptions; } }

        public IMeshingResults Results { get { return results; } }

        /// <summary>
        /// Hands the states to the meshing driver; no driver is present, so it stays uninitialized.
        /// </summary>
        public void RefreshDriver(UpdateStateType state = UpdateStateType.UpdateState, bool intializeOnly = false)
        {
        }

        public void SetEntityListToDirty(ICollection<IMelmedexTopologyReference> topologyReferences)
        {
            foreach (IMelmedexTopologyReference topology in NonNull(topologyReferences))
                dirtyTopology.Add(topology);
        }

        public void SetEntityListToModified(ICollection<IMelmedexTopologyReference> topologyReferences)
        {
            foreach (IMelmedexTopologyReference topology in NonNull(topologyReferences))
            {
                states[topology] = _MeshingProcessState.NeedsMeshed;
                dirtyTopology.Add(topology);
            }
            NeedUpdateMesh = true;
        }

        // Deleted topology leaves the modeler with its mesh, its marks and its settings.
        public void SetEntityListToDeleted(ICollection<IMelmedexTopologyReference> topologyReferences)
        {
            List<IMelmedexTopologyReference> deleted = NonNull(topologyReferences).ToList();
            DeleteMesh(deleted);
            foreach (IMelmedexTopologyReference topology in deleted)
            {
                suppressedTopology.Remove(topology);
                topologySettings.Remove(topology);
            }
        }

        public void SetBodiesListToNeedsMeshed(ICollection<IMelmedexTopologyReference> bodyReferences)
        {
            foreach (IMelmedexTopologyReference body in NonNull(bodyReferences))
                states[body] = _MeshingProcessState.NeedsMeshed;
            NeedUpdateMesh = true;
        }

        public void SetBodiesListToNeedsConnected(ICollection<IMelmedexTopologyReference> bodyReferences)
        {
            foreach (IMelmedexTopologyReference body in NonNull(bodyReferences))
                states[body] = _MeshingProcessState.NeedsConnected;
            NeedUpdateMesh = true;
        }

        public void SetSuppressionState(ICollection<IMelmedexTopologyReference> topologyReferences, bool isSuppressed)
        {
            foreach (IMelmedexTopologyReference topology in NonNull(topologyReferences))
            {
                if (isSuppressed)
                    suppressedTopology.Add(topology);
                else
                    suppressedTopology.Remove(topology);
            }
        }

        public void SetGlobalStateToNeedsMeshed()
        {
            foreach (IMelmedexTopologyReference topology in states.Keys.ToList())
                states[topology] = _MeshingProcessState.NeedsMeshed;
            NeedUpdateMesh = true;
        }

        /// <summary>
        /// The entity's state as a MelmedexMeshState number: suppressed topology is Protected, dirty
        /// topology Dirty, then meshed, failed or unmeshed as its meshing state says.
        /// </summary>
        public int GetMeshStateForEntity(IMelmedexTopologyReference entityRef)
        {
            if (entityRef == null)
                return (int)MelmedexMeshState.Undefined;
            if (suppressedTopology.Contains(entityRef))
                return (int)MelmedexMeshState.Protected;
            if (dirtyTopology.Contains(entityRef))
                return (int)MelmedexMeshState.Dirty;
            _MeshingProcessState state;
            if (!states.TryGetValue(entityRef, out state))
                return (int)MelmedexMeshState.UnMeshed;
            switch (state)
            {
                case _MeshingProcessState.Meshed:
                case _MeshingProcessState.Connected:
                    return (int)MelmedexMeshState.Meshed;
                case _MeshingProcessState.Failed:
                    return (int)MelmedexMeshState.Failed;
                case _MeshingProcessState.Defeatured:
                case _MeshingProcessState.PartiallyDefeatured:
                    return (int)MelmedexMeshState.Defeatured;
                default:
                    return (int)MelmedexMeshState.UnMeshed;
            }
        }

        public ICollection<IEvaluation> GetEntitiesWithStateOnPart(uint partId, _MeshingProcessState meshingState, eTopologyType topoType)
        {
            List<IEvaluation> entities = new List<IEvaluation>();
            if (modelManager == null || modelManager.QueryHelper == null)
                return entities;
            foreach (KeyValuePair<IMelmedexTopologyReference, _MeshingProcessState> entry in states)
            {
                if (entry.Key.PartId != partId || entry.Key.TopologyType != topoType || entry.Value != meshingState)
                    continue;
                IEvaluation evaluation = modelManager.QueryHelper.GetEvaluationFromTopologyReference(entry.Key);
                if (evaluation != null)
                    entities.Add(evaluation);
            }
            return entities;
        }

        public bool IsMeshingStateDirty()
        {
            return dirtyTopology.Any() || states.Values.Any(s => s == _MeshingProcessState.NeedsMeshed || s == _MeshingProcessState.NeedsConnected);
        }

        public bool IsTopologyMeshed(IMelmedexTopologyReference topologyReference)
        {
            return GetMeshStateForEntity(topologyReference) == (int)MelmedexMeshState.Meshed;
        }

        public bool IsTopologyDirty(IMelmedexTopologyReference topologyReference)
        {
            return topologyReference != null && dirtyTopology.Contains(topologyReference);
        }

        public bool IsTopologyFailed(IMelmedexTopologyReference topologyReference)
        {
            _MeshingProcessState state;
            return topologyReference != null && states.TryGetValue(topologyReference, out state) && state == _MeshingProcessState.Failed;
        }

        public bool IsActiveMeshBody(IMelmedexTopologyReference bodyReference)
        {
            return bodyReference != null && bodyReference.TopologyType == eTopologyType.TopoBody
                && states.ContainsKey(bodyReference) && !suppressedTopology.Contains(bodyReference);
        }

        public bool IsActiveAndHasMesh(IMelmedexTopologyReference topologyReference)
        {
            return IsActiveMeshBody(topologyReference) && IsTopologyMeshed(topologyReference);
        }

        /// <summary>
        /// Writes the state of every topology to a log file in the temporary folder and returns the
        /// message that names it.
        /// </summary>
        public string WriteMeshingStateLog()
        {
            StringBuilder log = new StringBuilder();
            foreach (KeyValuePair<IMelmedexTopologyReference, _MeshingProcessState> entry in states.OrderBy(s => s.Key.PartId).ThenBy(s => s.Key.ReferenceId))
            {
                log.AppendLine(string.Format("Part {0}\t{1} {2}\t{3}{4}{5}", entry.Key.PartId, entry.Key.TopologyType, entry.Key.ReferenceId, entry.Value,
                    dirtyTopology.Contains(entry.Key) ? "\tDirty" : string.Empty,
                    suppressedTopology.Contains(entry.Key) ? "\tSuppressed" : string.Empty));
            }
            string fileName = Path.Combine(Path.GetTempPath(), "MeshingState.log");
            File.WriteAllText(fileName, log.ToString());
            return "Meshing state written to " + fileName;
        }

        /// <summary>
        /// The region mesh log is written by the region mesh; with no region mesh there is no log
        /// and no message.
        /// </summary>
        public string WriteRegionMeshLogFile(ICollection<IMelmedexTopologyReference> bodyReferences, LogFileTypeEnum fileType)
        {
            return string.Empty;
        }

        public string WriteAssemblyMeshFile()
        {
            if (RegionMeshConfig == null)
                return string.Empty;
            string fileName = Path.Combine(Path.GetTempPath(), "AssemblyMesh.acmo");
            LorlaLinWriter.WriteAssemblyMeshData(fileName, RegionMeshConfig);
            return "Assembly mesh written to " + fileName;
        }

        // The mesher's own objects: no mesher engine is present here.
        public IMeshingStateEngine MeshStateEngine { get { return null; } }

        public IRegionMeshConfig RegionMeshConfig { get { return null; } }

        public IMeshingStatistics MeshStatistics { get { return null; } }

        public IMeshingMetrics MeshMetrics { get { return null; } }

        public IMeshControlTrackerManager MeshControlTrackerManager { get { return null; } }

        public IDynamicMeshRepairMessages MeshRepairMessages { get { return null; } }

        public IAssemblyMeshDisplayData MeshDisplayData { get { return null; } }

        public bool IsInitialized { get { return RegionMeshConfig != null; } }

        public bool MeshingDone { get; set; }

        public void RollbackMesh(uint undoKey, bool invoke = true)
        {
            Dictionary<IMelmedexTopologyReference, _MeshingProcessState> saved;
            if (!savedOperations.TryGetValue(undoKey, out saved))
                return;
            if (invoke)
            {
                states.Clear();
                foreach (KeyValuePair<IMelmedexTopologyReference, _MeshingProcessState> entry in saved)
                    states[entry.Key] = entry.Value;
            }
            currentMeshKey = undoKey;
        }

        // The model changed under the mesh: it needs an update.
        public void SignalModelModified()
        {
            NeedUpdateMesh = true;
        }

        public void UpdatePartMeshDisplayData(IMelmedexPartReference oldPartRef, ICollection<IMelmedexTopologyReference> updateBodyRef)
        {
            if (oldPartRef == null)
                return;
            Set<IMelmedexTopologyReference> bodies;
            if (!bodyRefsByPartRefToUpdateGraphics.TryGetValue(oldPartRef, out bodies))
            {
                bodies = new Set<IMelmedexTopologyReference>();
                bodyRefsByPartRefToUpdateGraphics[oldPartRef] = bodies;
            }
            foreach (IMelmedexTopologyReference body in NonNull(updateBodyRef))
            {
                if (!bodies.Contains(body))
                    bodies.Add(body);
            }
            if (!updatedPartRefs.Contains(oldPartRef))
                updatedPartRefs.Add(oldPartRef);
        }

        // A part's display mesh is the region mesh's; with no region mesh no part has one.
        public IMelmedexBodyMesh GetPartMeshDisplayData(uint partId)
        {
            return null;
        }

        public IMelmedexBodyMesh GetPartMeshDisplayData(IMelmedexPartReference partReference)
        {
            return partReference == null ? null : GetPartMeshDisplayData(partReference.Id);
        }

        public void PartMeshDisplayFinish(IMelmedexPartReference partReference, MessageSeverity messageSeverity)
        {
            if (partReference != null && !updatedPartRefs.Contains(partReference))
                updatedPartRefs.Add(partReference);
        }

        public ICollection<IMelmedexPartReference> GetUpdatedPartRefs()
        {
            return updatedPartRefs;
        }

        public bool WasPaused { get; set; }

        public void InterruptMeshing()
        {
            WasPaused = true;
            MeshingDone = true;
        }

        public void RemoveUnMeshedTopology(IMeshingState meshState = null)
        {
            foreach (IMelmedexTopologyReference topology in states.Where(s => s.Value != _MeshingProcessState.Meshed && s.Value != _MeshingProcessState.Connected).Select(s => s.Key).ToList())
            {
                states.Remove(topology);
                dirtyTopology.Remove(topology);
            }
        }

        public void ImportMeshStateEngine(string fileName)
        {
            if (MeshStateEngine != null && File.Exists(fileName))
                MeshStateEngine.LoadFromFile(fileName, modelManager == null ? null : modelManager.ReferenceManager, null);
        }

        public uint CurrentMeshKey { get { return currentMeshKey; } }

        public bool NeedUpdateMesh { get; set; }

        public bool MapMeshAutoFlag { get; set; }

        // There is a mesh to save once any topology is meshed.
        public bool DoSaveMelmedexMesh()
        {
            return states.Keys.Any(IsTopologyMeshed);
        }

        public void Read(string dirName)
        {
            if (string.IsNullOrEmpty(dirName))
                return;
            ImportMeshStateEngine(Path.Combine(dirName, MeshingStateEngineFile));
        }

        public void Write(string dirName)
        {
            if (string.IsNullOrEmpty(dirName))
                return;
            if (MeshStateEngine != null)
                LorlaLinWriter.WriteMeshStateEngine(Path.Combine(dirName, MeshingStateEngineFile), MeshStateEngine);
            if (RegionMeshConfig != null)
                LorlaLinWriter.WriteAssemblyMeshData(Path.Combine(dirName, HydraMeshFile), RegionMeshConfig);
        }

        /// <summary>
        /// Keeps the states as they stand under the current mesh key, so RollbackMesh can return to them.
        /// </summary>
        public void SaveMeshOperation(FileManagerType fileMgrType = FileManagerType.DYNAMIC)
        {
            savedOperations[currentMeshKey] = new Dictionary<IMelmedexTopologyReference, _MeshingProcessState>(states);
        }

        public void DiscardMeshOperation(uint meshKey)
        {
            savedOperations.Remove(meshKey);
        }

        public void ExecutePostLoadActions(string dirName)
        {
            RefreshDriver(UpdateStateType.UpdateState, false);
            NeedUpdateMesh = false;
        }

        public ICyroTra ModelManager { get { return modelManager; } }

        public IMeshingProgress MeshingProgress { get; set; }

        public IList<IEvaluation> CachedTopos { get { return cachedTopos; } }

        public IList<IMelmedexTopologyReference> ToposToDelete { get { return toposToDelete; } }

        public IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> BodyRefsByPartRefToUpdateGraphics { get { return bodyRefsByPartRefToUpdateGraphics; } }

        public void ResetMeshingDriver()
        {
            states.Clear();
            dirtyTopology.Clear();
            suppressedTopology.Clear();
            topologySettings.Clear();
            savedOperations.Clear();
            updatedPartRefs.Clear();
            cachedTopos.Clear();
            toposToDelete.Clear();
            bodyRefsByPartRefToUpdateGraphics.Clear();
            results.Clear();
            currentMeshKey = 0;
            MeshingDone = true;
            WasPaused = false;
            NeedUpdateMesh = false;
        }

        public void InitializeProgress()
        {
            MeshingDone = false;
            WasPaused = false;
        }

        public void CleanupProgress()
        {
            MeshingProgress = null;
            MeshingDone = true;
        }

        /// <summary>
        /// Starts a new mesh key and keeps the states under it, so later meshing changes undo apart
        /// from what came before.
        /// </summary>
        public void UpdateUndoKey()
        {
            currentMeshKey++;
            SaveMeshOperation();
        }

        public void AddToposToDelete(ICollection<IMelmedexTopologyReference> deleteTopos)
        {
            foreach (IMelmedexTopologyReference topology in NonNull(deleteTopos))
            {
                if (!toposToDelete.Contains(topology))
                    toposToDelete.Add(topology);
            }
        }

        public bool HasCachedToposToProcess { get { return cachedTopos.Any() || toposToDelete.Any(); } }

        public bool ShowAmiMeshQualityFlag { get; set; }

        public MetricTypeEnum MetricType { get; set; }

        static IEnumerable<IMelmedexTopologyReference> NonNull(IEnumerable<IMelmedexTopologyReference> references)
        {
            return references == null ? Enumerable.Empty<IMelmedexTopologyReference>() : references.Where(r => r != null);
        }
    }
}
