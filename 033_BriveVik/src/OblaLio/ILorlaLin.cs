/*
 * Drives meshing through topology references. Topology is registered with
 * InitializeTopologyForMesh, then marked dirty, modified, deleted, suppressed or as needing
 * meshing or connection. UpdateMesh then takes the changed vertices, settings and every kind of
 * control and returns IMeshingResults. State queries, log and mesh file writers, directory read
 * and write, undo rollback, progress, statistics and per-part display data sit beside that flow.
 */
using System.Collections.Generic;
using Melmedex.Common.Interop.AnsMeshingDriver;
using OblaLio.ElroNia;
using OblaLio.ElroNia.ComponentReferences;
using BriveVik.MeshModeler;
using Melmedex.Common.Interop.HydraMesh;
using OblaLio.Collections;
using LorlaLin;

namespace OblaLio
{
    /// <summary>
    /// Contract between the mesh driver and the rest of the add-in; callers pass topology through
    /// IMelmedexTopologyReference rather than raw geometry.
    /// </summary>
    public interface ILorlaLin
    {
        /// <summary>
        /// Global settings and the topology's own settings arrive as separate objects, together
        /// with whether the topology is solid.
        /// </summary>
        void InitializeTopologyForMesh(IMelmedexTopologyReference topoToMeshId, bool isSolid, IMelmedexMeshSettingsParameters globalMeshSettings, IMelmedexMeshSettingsParameters topoSettings);
        /// <summary>
        /// Inputs come in three shapes. Settings are keyed by body or face reference. Controls are
        /// keyed by their parameter object and map to the references or collections they cover, so
        /// a control appears once however many topologies it covers. Suppressed topology is grouped
        /// under part ids as uint.
        /// </summary>
        IMeshingResults UpdateMesh(ICollection<IMelmedexTopologyReference> modifiedVertices,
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
            IDictionary<uint, ICollection<IMelmedexTopologyReference>> mapPartIdsToSuppressedTopos);
        void DeleteMesh(ICollection<IMelmedexTopologyReference> topologyReferencesToDelete);
        IMeshingResults GetMeshResults();
        void RefreshMeshStateTopologyTree();
        IMelmedexGlobalMeshOptions GlobalMeshOptions
        {
            get;
        }
        IMeshingResults Results { get; }
        /// <summary>
        /// Both parameters have defaults, so a bare call uses UpdateStateType.UpdateState with
        /// intializeOnly false.
        /// </summary>
        void RefreshDriver(UpdateStateType state = UpdateStateType.UpdateState,
                                                   bool intializeOnly = false);
        /// <summary>
        /// Each of these setters takes a collection, so a batch of references changes state in one
        /// call. SetSuppressionState carries the flag for both directions.
        /// </summary>
        void SetEntityListToDirty(ICollection<IMelmedexTopologyReference> topologyReferences);
        void SetEntityListToModified(ICollection<IMelmedexTopologyReference> topologyReferences);
        void SetEntityListToDeleted(ICollection<IMelmedexTopologyReference> topologyReferences);
        void SetBodiesListToNeedsMeshed(ICollection<IMelmedexTopologyReference> bodyReferences);
        void SetBodiesListToNeedsConnected(ICollection<IMelmedexTopologyReference> bodyReferences);
        void SetSuppressionState(ICollection<IMelmedexTopologyReference> topologyReferences, bool isSuppressed);

        void SetGlobalStateToNeedsMeshed();
        /// <summary>
        /// Returns a plain int, not MelmedexMeshState, so callers must not assume the value falls
        /// within that enum's range.
        /// </summary>
        int GetMeshStateForEntity(IMelmedexTopologyReference entityRef);
        /// <summary>
        /// Filters by part id, by driver process state and by topology type together, and returns
        /// evaluations rather than references.
        /// </summary>
        ICollection<IEvaluation> GetEntitiesWithStateOnPart(uint partId,
                                                                _MeshingProcessState meshingState,
                                                                eTopologyType topoType);
        bool IsMeshingStateDirty();
        bool IsTopologyMeshed(IMelmedexTopologyReference topologyReference);

        bool IsTopologyDirty(IMelmedexTopologyReference topologyReference);

        bool IsTopologyFailed(IMelmedexTopologyReference topologyReference);

        bool IsActiveMeshBody(IMelmedexTopologyReference bodyReference);

        string WriteMeshingStateLog();

        string WriteRegionMeshLogFile(ICollection<IMelmedexTopologyReference> bodyReferences, Melmedex.Common.Interop.HydraMesh.LogFileTypeEnum fileType);

        string WriteAssemblyMeshFile();

        Melmedex.Common.Interop.AnsMeshingDriver.IMeshingStateEngine MeshStateEngine { get; }

        bool MeshingDone { get; set; }
        
        /// <summary>
        /// invoke defaults to true. The key is a uint, like CurrentMeshKey and
        /// DiscardMeshOperation's meshKey.
        /// </summary>
        void RollbackMesh(uint undoKey, bool invoke = true);

        void SignalModelModified();

        /// <summary>
        /// Display data is looked up per part, either by uint id or by part reference.
        /// PartMeshDisplayFinish takes a part reference plus a message severity.
        /// </summary>
        void UpdatePartMeshDisplayData(IMelmedexPartReference oldPartRef, ICollection<IMelmedexTopologyReference> updateBodyRef);
        IMelmedexBodyMesh GetPartMeshDisplayData(uint partId);
        IMelmedexBodyMesh GetPartMeshDisplayData(IMelmedexPartReference partReference);
        void PartMeshDisplayFinish(IMelmedexPartReference partReference, Melmedex.Common.Interop.AnsMeshingDriver.MessageSeverity messageSeverity);

        ICollection<IMelmedexPartReference> GetUpdatedPartRefs();

        bool WasPaused{get; set;}
        void InterruptMeshing();

        /// <summary>
        /// meshState defaults to null, so callers may omit it.
        /// </summary>
        void RemoveUnMeshedTopology(Melmedex.Common.Interop.AnsMeshingDriver.IMeshingState meshState = null);

        void ImportMeshStateEngine(string fileName);
        uint CurrentMeshKey 
        { 
            get; 
        }

        bool IsInitialized { get; }

        IMeshingStatistics MeshStatistics { get; }

        IMeshingMetrics MeshMetrics { get; }

        Melmedex.Common.Interop.HydraMesh.IRegionMeshConfig RegionMeshConfig { get; }


        bool NeedUpdateMesh { get; set; }
        bool MapMeshAutoFlag { get; set; }

        bool DoSaveMelmedexMesh();
        /// <summary>
        /// Read, Write and ExecutePostLoadActions each take a directory name.
        /// </summary>
        void Read(string dirName);
        void Write(string dirName);
        /// <summary>
        /// fileMgrType defaults to FileManagerType.DYNAMIC.
        /// </summary>
        void SaveMeshOperation(Melmedex.Common.Interop.AnsMeshingDriver.FileManagerType fileMgrType = Melmedex.Common.Interop.AnsMeshingDriver.FileManagerType.DYNAMIC);
        void DiscardMeshOperation(uint meshKey);
        void ExecutePostLoadActions(string dirName);

        /// <summary>
        /// This is the same ICyroTra type that IBlockModeler.ModelManager exposes.
        /// </summary>
        ICyroTra ModelManager { get; }
        IMeshControlTrackerManager MeshControlTrackerManager { get;}
        Melmedex.Common.Interop.AnsMeshingDriver.IMeshingProgress MeshingProgress { get; set; }
        IDynamicMeshRepairMessages MeshRepairMessages { get; }

        IAssemblyMeshDisplayData MeshDisplayData { get; }


        /// <summary>
        /// CachedTopos holds evaluations, ToposToDelete holds references, and
        /// BodyRefsByPartRefToUpdateGraphics groups body references into a Set per part reference.
        /// </summary>
        IList<IEvaluation> CachedTopos { get; }


        IList<IMelmedexTopologyReference> ToposToDelete { get; }

        IDictionary<IMelmedexPartReference, Set<IMelmedexTopologyReference>> BodyRefsByPartRefToUpdateGraphics { get; }


        void ResetMeshingDriver();
        void InitializeProgress();
        void CleanupProgress();
        void UpdateUndoKey();
        /// <summary>
        /// ToposToDelete has only a getter, so additions go through this method or through the list
        /// object it returns.
        /// </summary>
        void AddToposToDelete(ICollection<IMelmedexTopologyReference> deleteTopos);
        bool HasCachedToposToProcess { get; }

        bool IsActiveAndHasMesh(IMelmedexTopologyReference topologyReference);
        
        bool ShowAmiMeshQualityFlag { get; set; }

        Melmedex.Common.Interop.HydraMesh.MetricTypeEnum MetricType { get; set; }

        }
}
