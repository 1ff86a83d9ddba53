using System;
using System.Collections.Generic;
using System.Linq;
using BriveVik.MeshModeler;
using OblaLio.ElroNia;
using OblaLio.ElroNia.BRep;
using OblaLio.ElroNia.ComponentReferences;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Reaches the document's mesh modeler, model manager and mesh data through the session model
    /// manager, and answers the mesh-state questions of the meshing tools.
    /// </summary>
    public static class AmiMeshHelper
    {
        static PhysicsType physicsType = PhysicsType.Structural;
        static bool disableMeshingBackground;
        static bool showMetrics;
        static double elementQuality;
        static double characteristicLength;

        /// <summary>
        /// Set while meshing commands run, so that command-completed handlers skip their work.
        /// </summary>
        public static Flag DisableCommandCompleted = new Flag();

        /// <summary>
        /// Called with the window whose mesh highlighting is to be redrawn.
        /// </summary>
        public static Action<IInteractionWindow> UpdateMeshHighlightingDelegate;

        public static bool IsShowMetrics
        {
            get { return showMetrics; }
        }

        #region Modeler access

        public static ILorlaLin GetMeshModeler(IDocument doc)
        {
            if (doc == null)
                return null;
            return MelmedexSessionModelManager.Instance.GetDocMeshModeler(doc);
        }

        public static ILorlaLin GetMeshModeler(IInteractionWindow window)
        {
            return GetMeshModeler(GetDocument(window));
        }

        public static ILorlaLin GetMeshModeler(IEvaluation eval)
        {
            return GetMeshModeler(GetDocument(eval));
        }

        public static ILorlaLin GetMeshModeler(IEnumerable<IEvaluation> evals)
        {
            if (evals == null)
                return null;
            return evals.Select(GetMeshModeler).FirstOrDefault(modeler => modeler != null);
        }

        public static ICyroTra GetModelManager(IDocument doc)
        {
            if (doc == null)
                return null;
            return MelmedexSessionModelManager.Instance.GetDocModelManager(doc);
        }

        public static ICyroTra GetModelManager(IInteractionWindow window)
        {
            return GetModelManager(GetDocument(window));
        }

        internal static IDocument GetDocument(IInteractionWindow window)
        {
            if (window == null)
                return null;
            return window.Document;
        }

        internal static IDocument GetDocument(IEvaluation eval)
        {
            if (eval == null)
                return null;
            if (eval.Definition != null && eval.Definition.Document != null)
                return eval.Definition.Document;
            return eval.Context != null ? eval.Context.Document : null;
        }

        internal static IPart GetRootPart(IDocument doc)
        {
            if (doc == null)
                return null;
            IEvalContext context = DocManager.Instance.GetContext(doc);
            if (context == null)
                return null;
            IDesign design = Design.GetDesign(context);
            return design != null ? design.RootPart : null;
        }

        internal static IMelmedexTopologyReference GetTopologyReference(IEvaluation eval)
        {
            var modelManager = GetModelManager(GetDocument(eval));
            if (modelManager == null || modelManager.QueryHelper == null)
                return null;
            return modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(eval);
        }

        public static IMelmedexTopologyReference GetTopologyReferenceFromModelManager(ICyroTra modelManager, IEvaluation eval)
        {
            if (modelManager == null || modelManager.QueryHelper == null || eval == null)
                return null;
            return modelManager.QueryHelper.GetTopologyReferenceFromEvaluation(eval);
        }

        static ICollection<IMelmedexTopologyReference> GetTopologyReferences(IEnumerable<IEvaluation> evals)
        {
            var refs = new List<IMelmedexTopologyReference>();
            if (evals == null)
                return refs;
            foreach (var eval in evals)
            {
                var topoRef = GetTopologyReference(eval);
                if (topoRef != null)
                    refs.Add(topoRef);
            }
            return refs;
        }

        #endregion

        #region Physics and background meshing

        public static PhysicsType GetPhysicsType()
        {
            return physicsType;
        }

        public static void SetPhysicsType(PhysicsType physics)
        {
            physicsType = physics;
        }

        public static bool GetDisableMeshingBackground()
        {
            return disableMeshingBackground;
        }

        public static void SetDisableMeshingBackground(bool disable)
        {
            disableMeshingBackground = disable;
        }

        public static bool IsMeshingInProgress()
        {
            var window = InteractionWindow.ActiveWindow;
            var modeler = GetMeshModeler(window);
            return modeler != null && modeler.IsInitialized && !modeler.MeshingDone && modeler.MeshingProgress != null;
        }

        public static void StopMeshing()
        {
            var modeler = GetMeshModeler(InteractionWindow.ActiveWindow);
            if (modeler != null)
                modeler.InterruptMeshing();
        }

        #endregion

        #region Mesh states

        public static MelmedexMeshState GetMeshState(IEvaluation topology)
        {
            var modeler = GetMeshModeler(topology);
            var topoRef = GetTopologyReference(topology);
            if (modeler == null || topoRef == null)
                return MelmedexMeshState.UnMeshed;
            return (MelmedexMeshState)modeler.GetMeshStateForEntity(topoRef);
        }

        public static bool IsTopologyMeshed(IEvaluation topology)
        {
            var modeler = GetMeshModeler(topology);
            var topoRef = GetTopologyReference(topology);
            return modeler != null && topoRef != null && modeler.IsTopologyMeshed(topoRef);
        }

        public static bool IsTopologyNotMeshed(IEvaluation topology)
        {
            var state = GetMeshState(topology);
            return state == MelmedexMeshState.UnMeshed || state == MelmedexMeshState.NotSet;
        }

        public static bool IsTopologyMeshedWithBlocking(IEvaluation topology)
        {
            var state = GetMeshState(topology);
            return state == MelmedexMeshState.BlockingMeshed || state == MelmedexMeshState.BlockingMeshFailed;
        }

        public static MelmedexMeshState GetMeshStateOnBody(INominalBody body)
        {
            return GetMeshState(body);
        }

        public static MelmedexMeshState GetMeshStateOnFace(INominalFace face)
        {
            return GetMeshState(face);
        }

        public static MelmedexMeshState GetMeshStateOnBeam(IBeam beam)
        {
            return GetMeshState(beam);
        }

        public static bool IsActiveMeshBody(INominalBody body)
        {
            var modeler = GetMeshModeler(body);
            var topoRef = GetTopologyReference(body);
            return modeler != null && topoRef != null && modeler.IsActiveMeshBody(topoRef);
        }

        public static bool IsActiveMeshBeam(IBeam beam)
        {
            var modeler = GetMeshModeler(beam);
            var topoRef = GetTopologyReference(beam);
            return modeler != null && topoRef != null && modeler.IsActiveAndHasMesh(topoRef);
        }

        public static IMelmedexBodyMesh GetMeshBody(INominalBody body)
        {
            var modeler = GetMeshModeler(body);
            var topoRef = GetTopologyReference(body);
            if (modeler == null || topoRef == null || GetModelManager(GetDocument(body)) == null)
                return null;
            var partRef = GetModelManager(GetDocument(body)).QueryHelper.GetParentPartReference(topoRef);
            return partRef != null ? modeler.GetPartMeshDisplayData(partRef) : null;
        }

        public static ICollection<IEvaluation> MarkFailedBodiesDirty(ICollection<IEvaluation> bodies)
        {
            var failed = new List<IEvaluation>();
            foreach (var body in bodies)
            {
                var modeler = GetMeshModeler(body);
                var topoRef = GetTopologyReference(body);
                if (modeler != null && topoRef != null && modeler.IsTopologyFailed(topoRef))
                {
                    modeler.SetEntityListToDirty(new[] { topoRef });
                    failed.Add(body);
                }
            }
            return failed;
        }

        public static IEnumerable<IEvaluation> GetChildEntitiesWithState(INominalBody body, MelmedexMeshState state, eTopologyType topologyType)
        {
            IEnumerable<IEvaluation> children;
            switch (topologyType)
            {
                case eTopologyType.TopoFace:
                    children = body.Faces.Cast<IEvaluation>();
                    break;
                case eTopologyType.TopoEdge:
                    children = body.Edges.Cast<IEvaluation>();
                    break;
                default:
                    children = new IEvaluation[] { body };
                    break;
            }
            return children.Where(child => GetMeshState(child) == state).ToList();
        }

        public static void UpdateTopologyMeshStates(ICyroTra modelManager, IMelmedexTopologyUpdateCollection topologyUpdates)
        {
            if (modelManager == null)
                return;
            var modeler = GetMeshModeler(modelManager.Document);
            if (modeler != null)
                modeler.RefreshMeshStateTopologyTree();
        }

        #endregion

        #region Mesh data and statistics

        public static bool HasRegionMeshData(IEnumerable<IEvaluation> topologies)
        {
            var modeler = GetMeshModeler(topologies);
            if (modeler == null || modeler.MeshStatistics == null)
                return false;
            return GetTopologyReferences(topologies).Any(modeler.MeshStatistics.HasRegionMeshData);
        }

        public static void SetRegionMeshVisible(IEnumerable<IEvaluation> topologies, bool visible)
        {
            var modeler = GetMeshModeler(topologies);
            if (modeler != null)
                modeler.ShowAmiMeshQualityFlag = visible;
        }

        public static IMeshStatisticsInfo GetMeshStatisticsInfo(IEnumerable<IEvaluation> topologies, bool includeChildren)
        {
            var modeler = GetMeshModeler(topologies);
            if (modeler == null || modeler.MeshStatistics == null)
                return null;
            return modeler.MeshStatistics.GetMeshStatisticsInfo(GetTopologyReferences(topologies));
        }

        public static void GetMeshStatisticsOnBody(IEnumerable<INominalBody> bodies, out int numElements, out int numNodes)
        {
            numElements = 0;
            numNodes = 0;
            var evals = bodies.Cast<IEvaluation>().ToList();
            var modeler = GetMeshModeler(evals);
            if (modeler == null || modeler.MeshStatistics == null)
                return;
            modeler.MeshStatistics.GetMeshStatistics(GetTopologyReferences(evals), out numElements, out numNodes);
        }

        public static void UpdateMetrics()
        {
            showMetrics = true;
            var modeler = GetMeshModeler(InteractionWindow.ActiveWindow);
            if (modeler == null)
                return;
            modeler.ShowAmiMeshQualityFlag = true;
            if (modeler.MeshMetrics == null || modeler.ModelManager == null)
                return;
            var refs = modeler.ModelManager.QueryHelper.GetAllBodyTopologyReferences();
            modeler.MeshMetrics.GetMeshMetrics(refs, out double maxMetric, out double minMetric, out double avgMetric, out double stdDeviation);
            elementQuality = avgMetric;
        }

        public static void ClearMetrics()
        {
            showMetrics = false;
            elementQuality = 0;
            var modeler = GetMeshModeler(InteractionWindow.ActiveWindow);
            if (modeler != null)
                modeler.ShowAmiMeshQualityFlag = false;
        }

        public static double GetElementQuality()
        {
            return elementQuality;
        }

        public static double GetCharacteristicLength()
        {
            if (characteristicLength > 0)
                return characteristicLength;
            var window = InteractionWindow.ActiveWindow;
            var doc = GetDocument(window);
            var part = GetRootPart(doc);
            if (part == null)
                return 0;
            return GetBodiesDiagonal(part.WalkAllBodies);
        }

        #endregion

        #region Sizes

        public static double GetBodyDiagonal(INominalBody body)
        {
            if (body == null)
                return 0;
            return body.GetBoundingBox(Matrix.Identity).Diameter;
        }

        static double GetBodiesDiagonal(IEnumerable<INominalBody> bodies)
        {
            var box = Box.Empty;
            foreach (var body in bodies)
                box = box + body.GetBoundingBox(Matrix.Identity);
            return box.IsEmpty ? 0 : box.Diameter;
        }

        public static double GetFacesDiagonal(IEnumerable<INominalFace> faces)
        {
            var box = Box.Empty;
            foreach (var face in faces)
                box = box + face.GetBoundingBox(Matrix.Identity);
            return box.IsEmpty ? 0 : box.Diameter;
        }

        /// <summary>
        /// The default mesh size of faces: a twentieth of the diagonal of the bodies they belong
        /// to, as for the body sizing defaults.
        /// </summary>
        public static double? CalculateFaceDefaultSize(IEnumerable<INominalFace> faces)
        {
            var bodies = faces.Where(face => face != null).Select(face => face.Parent).Where(body => body != null).Distinct().ToList();
            if (!bodies.Any())
                return null;
            return GetBodiesDiagonal(bodies) / DefaultSizeDivisions;
        }

        const double DefaultSizeDivisions = 20.0;

        /// <summary>
        /// Default body mesh settings by property name, as text; regionOfInfluence is the body
        /// diagonal that the sizes derive from.
        /// </summary>
        public static IDictionary<string, string> CalculateMeshSettingsDefaultsForBody(INominalBody body, out double regionOfInfluence, bool includeDefeaturing)
        {
            var defaults = new Dictionary<string, string>();
            regionOfInfluence = GetBodyDiagonal(body);
            if (regionOfInfluence <= 0)
                return defaults;
            double maxSize = regionOfInfluence / DefaultSizeDivisions;
            defaults["MaximumSize"] = Convert.ToString(maxSize, System.Globalization.CultureInfo.InvariantCulture);
            defaults["MinimumSize"] = Convert.ToString(maxSize / 100.0, System.Globalization.CultureInfo.InvariantCulture);
            defaults["CharacteristicLength"] = Convert.ToString(regionOfInfluence, System.Globalization.CultureInfo.InvariantCulture);
            if (includeDefeaturing)
                defaults["DefeaturingTolerance"] = Convert.ToString(maxSize / 200.0, System.Globalization.CultureInfo.InvariantCulture);
            return defaults;
        }

        #endregion

        #region Topology queries

        public static void GetAllTopologyEdges(IEnumerable<INominalEdge> sourceEdges, IInteractionWindow window, out ICollection<INominalEdge> allConnectedEdges)
        {
            allConnectedEdges = new List<INominalEdge>();
            var pending = new Queue<INominalEdge>(sourceEdges);
            while (pending.Count > 0)
            {
                var edge = pending.Dequeue();
                if (allConnectedEdges.Contains(edge))
                    continue;
                allConnectedEdges.Add(edge);
            }
        }

        public static void GetAllTopologyFaces(IEnumerable<INominalFace> sourceFaces, IInteractionWindow window, out ICollection<INominalFace> allConnectedFaces)
        {
            allConnectedFaces = sourceFaces.Distinct().ToList();
        }

        public static ICollection<IEvaluation> GetDisplayEdges(IInteractionWindow window, IEnumerable<INominalEdge> edges)
        {
            return edges.Where(edge => edge != null && !edge.IsDeleted).Cast<IEvaluation>().ToList();
        }

        public static bool GetCurrentMeshHighlightingMap(IInteractionWindow window, out ICollection<INominalBody> bodies, out ICollection<INominalFace> faces)
        {
            bodies = new List<INominalBody>();
            faces = new List<INominalFace>();
            var doc = GetDocument(window);
            var part = GetRootPart(doc);
            if (part == null || GetMeshModeler(doc) == null)
                return false;
            foreach (var body in part.WalkAllBodies)
            {
                var state = GetMeshState(body);
                if (state == MelmedexMeshState.Failed || state == MelmedexMeshState.Dirty)
                    bodies.Add(body);
                foreach (var face in body.Faces)
                {
                    var faceState = GetMeshState(face);
                    if (faceState == MelmedexMeshState.Failed || faceState == MelmedexMeshState.Defeatured)
                        faces.Add(face);
                }
            }
            return bodies.Any() || faces.Any();
        }

        #endregion

        #region Blocking

        /// <summary>
        /// Records how each body is to be blocked (from the blocking decomposition of the
        /// settings) in the document's block modeler, for the blocking step that follows.
        /// </summary>
        public static void ApplyInitBlocking(IInteractionWindow window, ICollection<INominalBody> bodies, ICollection<IMesh> preMeshedBodies, ICollection<INominalFace> faces,
            AnalysisMeshValidationSettings settings, IDictionary<string, string> modifiedSettings, MeshingType meshingType, bool isFaceSelection)
        {
            var blockModeler = BlockingHelper.GetBlockModeler(window);
            if (blockModeler == null)
                return;
            var decomposition = settings != null ? settings.BlockingDecomposition : null;
            IEnumerable<INominalBody> targets = isFaceSelection ? faces.Select(face => face.Parent).Where(body => body != null).Distinct() : bodies;
            foreach (var body in targets)
            {
                blockModeler.DictBodyToBlockingInitType[body] = BlockingHelper.GetBlockingInitType(body, decomposition);
                if (!blockModeler.CachedTopos.Contains(body))
                    blockModeler.CachedTopos.Add(body);
            }
            foreach (var mesh in preMeshedBodies ?? Enumerable.Empty<IMesh>())
            {
                if (!blockModeler.CachedTopos.Contains(mesh))
                    blockModeler.CachedTopos.Add(mesh);
            }
        }

        /// <summary>
        /// Stores the sweep faces of the bodies in the block modeler and updates the blocking
        /// mesh of the blockings that hold the bodies.
        /// </summary>
        public static void ApplyBlockingMeshSettings(IInteractionWindow window, ICollection<INominalBody> bodies, ICollection<INominalFace> faces, ICollection<IMesh> preMeshedBodies,
            ICollection<IEvaluation> sweptFaces, AnalysisMeshValidationSettings settings, IDictionary<string, string> modifiedSettings, MeshingType meshingType,
            ICollection<IEvaluation> adjacentToSweepableBodies, bool fromUndo)
        {
            var blockModeler = BlockingHelper.GetBlockModeler(window);
            if (blockModeler != null && sweptFaces != null)
            {
                foreach (var face in sweptFaces)
                {
                    if (!blockModeler.CachedBlockingSweepFaces.Contains(face))
                        blockModeler.CachedBlockingSweepFaces.Add(face);
                }
            }
            var doc = GetDocument(window);
            var blockings = BlockingHelper.GetBlockings(doc).Where(blocking => blocking.Bodies.Any(bodies.Contains)).ToList();
            BlockingHelper.BlockingMeshAutoUpdate(blockings, true);
        }

        #endregion

        #region Export

        public static uint GetAssemblyIdForExport(IInteractionWindow window)
        {
            var modelManager = GetModelManager(window);
            if (modelManager == null || modelManager.RootAssembly == null)
                return 0;
            return modelManager.RootAssembly.Id;
        }

        /// <summary>
        /// The region mesh as one assembly mesh, for the translators that write solver files: the
        /// region mesh is saved as an assembly mesh file and read back through the mesh gateway. With
        /// transferBlockMesh the document's blockings first get their block mesh into the region mesh.
        /// Null when a blocking has no block mesh.
        /// </summary>
        public static Melmedex.Common.Interop.VelmeLia.IAssemblyMesh GetTransferAssemblyMesh(IDocument doc, Melmedex.Common.Interop.HydraMesh.IRegionMeshConfig regionMeshConfig, bool transferBlockMesh)
        {
            if (transferBlockMesh && !BlockingHelper.TransferBlockMesh(new[] { doc }, regionMeshConfig, true))
                return null;
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".acmo");
            try
            {
                regionMeshConfig.SaveToFile(file, Melmedex.Common.Interop.HydraMesh.MeshFileTypeEnum.MESH_FILE_TYPE_ACMO);
                Melmedex.Common.Interop.IcemGateway.IIGAssemblyMesh gateway = new Melmedex.Common.Interop.IcemGateway.IGAssemblyMesh();
                gateway.LoadMesh(file, "acmo");
                gateway.Mesh2AssemblyMesh();
                return gateway.AssemblyMesh;
            }
            finally
            {
                if (System.IO.File.Exists(file))
                    System.IO.File.Delete(file);
            }
        }

        public static bool GetHasPartManager(IInteractionWindow window)
        {
            var modelManager = GetModelManager(window);
            return modelManager != null && modelManager.PartManager != null;
        }

        public static bool GetHasExportMesh(IInteractionWindow window)
        {
            var modeler = GetMeshModeler(window);
            return modeler != null && modeler.DoSaveMelmedexMesh();
        }

        #endregion

        #region Display and updates

        public static void UpdateTrackers(bool autoUpdate)
        {
            var modeler = GetMeshModeler(InteractionWindow.ActiveWindow);
            if (modeler == null)
                return;
            modeler.NeedUpdateMesh = autoUpdate;
        }

        public static void UpdateMesh(IDocument doc)
        {
            var modeler = GetMeshModeler(doc);
            if (modeler == null || !modeler.IsInitialized)
                return;
            modeler.RefreshDriver();
        }

        public static void ReportStatus(IMeshingResults results, IEvalContext context)
        {
            var window = InteractionWindow.ActiveWindow;
            if (window != null && UpdateMeshHighlightingDelegate != null)
                UpdateMeshHighlightingDelegate(window);
        }

        public static void LoadMeshDisplay(IDocument doc, bool ignoreDisplayState)
        {
            var modeler = GetMeshModeler(doc);
            if (modeler == null || !modeler.IsInitialized)
                return;
            modeler.RefreshMeshStateTopologyTree();
        }

        public static void UpdateMeshDisplayIfNecessary(IInteractionWindow window)
        {
            var modeler = GetMeshModeler(window);
            if (modeler == null || !modeler.IsInitialized)
                return;
            if (UpdateMeshHighlightingDelegate != null)
                UpdateMeshHighlightingDelegate(window);
        }

        public static void UpdateSectionCutPlanes(IInteractionWindow window, bool forceValidate)
        {
            UpdateMeshDisplayIfNecessary(window);
        }

        public static void UpdateSectionCutPlanesAfterResume(IDocument doc)
        {
            LoadMeshDisplay(doc, false);
        }

        public static void UpdateForClipPlanesDeleted(IInteractionWindow window)
        {
            UpdateMeshDisplayIfNecessary(window);
        }

        public static void IgnoreMeshControlTrackerUpdatesForUndoRedo(ILorlaLin modeler)
        {
            if (modeler != null && modeler.MeshControlTrackerManager != null)
                modeler.MeshControlTrackerManager.IgnoreUpdatesForUndoRedo();
        }

        #endregion
    }
}
