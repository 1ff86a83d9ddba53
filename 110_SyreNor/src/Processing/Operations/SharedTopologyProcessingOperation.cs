/*
 * Turns the bodies, beams and meshes of a part, and of its child parts when assembly flattening
 * applies, into transfer components whose shared faces and edges carry consistent labels. Execute
 * creates a fresh Tracker, gathers processing bodies and builds the face and edge maps. In legacy
 * mode it then stitches and fuses the bodies, and the tracker records which faces and edges
 * survive. In the newer mode it pairs baffles and groups bodies instead of fusing them. Component
 * building then asks the tracker for survivors to label topology and to detect flipped
 * orientation, and finally sorts the components into a part-level component and a concept
 * component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Modeler;
using OblaLio.Geometry;
using OblaLio.Api.V18.Geometry;
using ScApi = OblaLio.Api.V18;
using OblaLio.Collections;
using OblaLio.Topology.Graphs;
using SyreNor.TransferComponents;
using SyreNor.Utilities;
using DesignBody = OblaLio.Api.V18.DesignBody;
using Ans.ApiUtils;
using System.IO;
using SyreNor.Properties;
using SyreNor.Tessellation;
using OblaLio.Api.V18.Extensibility;
using System.Windows.Forms;
using SyreNor.TransferObjects;

namespace SyreNor.Processing.Operations
{
    internal class SharedTopologyProcessingOperation : ProcessingOperation
    {
        /// <summary>
        /// Filled from every processing body's own mapping; a face mapped by two bodies makes
        /// Dictionary.Add throw.
        /// </summary>
        protected Dictionary<IDesignFace, Face> _oldFaceToNewFace = new Dictionary<IDesignFace, Face>();
        /// <summary>
        /// Maps design edges to the modeler edges that component building looks up through the
        /// indexer, so every edge reached from a face must have an entry.
        /// </summary>
        protected Dictionary<IDesignEdge, Edge> _oldEdgeToNewEdge = new Dictionary<IDesignEdge, Edge>();
        protected List<ProcessingDesignBody> _processingBodies = new List<ProcessingDesignBody>();
        protected List<ProcessingBeamBody> _processingBeamBodies = new List<ProcessingBeamBody>();
        protected List<ProcessingMeshBody> _processingMeshBodies = new List<ProcessingMeshBody>();
        /// <summary>
        /// Parts whose bodies were gathered by flattening. The count feeds ProcessedPartCount and
        /// decides isInComponent, and the list stays empty when flattening does not apply.
        /// </summary>
        protected List<ScApi.IPart> _collapsedParts = new List<ScApi.IPart>();
        /// <summary>
        /// Holds only parts already found suppressed; IsPartSuppressed never caches a negative
        /// result.
        /// </summary>
        protected List<ScApi.IPart> _suppressedParts = new List<ScApi.IPart>();
        protected bool isNewShareTopology;
        /// <summary>
        /// Kept as a field so the fuse delegate can refer to the head body removed from the fuse
        /// list.
        /// </summary>
        private Body _fuseTarget;
        /// <summary>
        /// Created anew on every Execute call and shared by stitching, fusing, both part components
        /// and survivor lookups, so those steps must use the same instance.
        /// </summary>
        protected Tracker _tracker;
        protected ScApi.IPart _parentPart;

        private ProcessingOperation.ProcessingPreferences _processingPreferences;
        private TransferShareTopologyGroupsInfo _shareTopologyGroupsInfo;

        public SharedTopologyProcessingOperation(AssemblyProcessor processor, bool newST) : base(processor)
        {
            // Both stitching settings are read once here, so later settings changes do not affect
            // an operation that already exists.
            UseTolerantStitching = SyreNor.AnalysisSettings.Default.UseTolerantStitching;
            StitchingTolerance = SyreNor.AnalysisSettings.Default.StitchingTolerance;
            isNewShareTopology = newST;
            _processingPreferences = new ProcessingOperation.ProcessingPreferences(_processor.Preferences);
        }

        public override List<TransferComponents.TransferPartComponent> Execute(ScApi.IPart parentPart, IComponent parentComponent = null)
        {
            // Each step below depends on the one before: bodies must be gathered before the maps
            // are built, and the tracker must hold the fuse results before components query
            // survivors.
            _parentPart = parentPart;
            _tracker = Tracker.Create();
            var partLevelSharedComponent = new TransferSharedPartComponent(null, _parentPart, _tracker, parentComponent);
            // Built with the same arguments as the part-level component and then flagged as a
            // concept part, so both share the tracker and parent.
            var conceptPartComponent = new TransferSharedPartComponent(null, _parentPart, _tracker, parentComponent);
            conceptPartComponent.IsConceptPart = true;

            PopulateProcessingBodies(_parentPart);
            PopulateFaceAndEdgeMaps();
            if (!IsNewShareTopology) ExecuteSharedTopology();
            ApplyMixedResolutionImportSettings(_processingPreferences);
            List<TransferStandardBodyComponent> bodyComponents = GetTransferBodyComponents();
            List<TransferBeamBodyComponent> beamComponents = GetTransferBeamComponents();

            // In the newer mode, closed bodies and any sheets that belong to one of their solids
            // stay at part level. Other open bodies and all beams go to the concept component.
            if (IsNewShareTopology)
            {
                List<TransferStandardBodyComponent> standardSheetBodies = new List<TransferStandardBodyComponent>();
                HashSet<Body> allShellToSolidCandidates = new HashSet<Body>();
                foreach (var b in bodyComponents)
                {
                    if (b.IsClosed)
                    {
                        partLevelSharedComponent.AddChild(b);
                        // Sheets are gathered from every closed body before any open body is
                        // tested, so the membership check below sees candidates from all solids.
                        allShellToSolidCandidates.AddRange(b.GetAllSheetsBelongToSolid());
                        continue;
                    }
                    standardSheetBodies.Add(b);
                }
                foreach (var sheetBody in standardSheetBodies)
                {
                    if (sheetBody.DoesSheetBelongsToSolid(allShellToSolidCandidates))
                    {
                        partLevelSharedComponent.AddChild(sheetBody);
                        continue;
                    }
                    conceptPartComponent.AddChild(sheetBody);
                }                
                foreach (var beamBody in beamComponents)
                {                    
                    conceptPartComponent.AddChild(beamBody);
                }
            }
            else
            {
                foreach (TransferStandardBodyComponent b in bodyComponents)
                    partLevelSharedComponent.AddChild(b);
                foreach (TransferBeamBodyComponent b in beamComponents)
                    partLevelSharedComponent.AddChild(b);
            }
            // Mesh components always go to the part-level component, whatever the mode.
            foreach (var meshBodyComponent in GetTransferMeshComponents())
                partLevelSharedComponent.AddChild(meshBodyComponent);

            partLevelSharedComponent.CollapsedParts.AddRange(_collapsedParts);
            partLevelSharedComponent.ShareTopologyGroupsInfo = _shareTopologyGroupsInfo;
            conceptPartComponent.ShareTopologyGroupsInfo = _shareTopologyGroupsInfo;
            if (conceptPartComponent.HasBodies)
            {
                partLevelSharedComponent.IsRelatedToConceptPart = true;
            }
            // Both components are returned only when both hold bodies. If the concept component is
            // empty, the part-level one is returned alone, even when it has no bodies.
            if (conceptPartComponent.HasBodies)
            {
                if (partLevelSharedComponent.HasBodies)
                    return new List<TransferPartComponent> { partLevelSharedComponent, conceptPartComponent };
                return new List<TransferPartComponent> { conceptPartComponent };
            }
            return new List<TransferPartComponent> { partLevelSharedComponent };
        }

        public override bool IsMultiLevelFlattenAssemblyCapable
        {
            get { return true; }
        }

        public override uint ProcessedPartCount
        {
            // Counts entries in the collapsed-part list, including repeats when a child part is
            // reached through more than one component.
            get { return (uint)_collapsedParts.Count; }
        }

        public override bool IsNewShareTopology
        {
            get { return isNewShareTopology; }
        }

        public bool UseTolerantStitching { get; private set; }
        public double StitchingTolerance { get; private set; }

        public bool AppliesFlattenAssemblies
        {
            // True only when the transfer manager's legacy flatten switch and the
            // attach-flattened-assembly preference are both on.
            get { return _processor.TransferManager.USELEGACYFLATTEN && _processor.Preferences.AttachFlattenedAssembly; }
        }

        /// <summary>
        /// The body is empty, so the call in Execute has no effect unless a subclass overrides it.
        /// </summary>
        protected override void ApplyMixedResolutionImportSettings(ProcessingOperation.ProcessingPreferences processingPreferences){}

        protected virtual void PopulateProcessingBodies(IPart parentPart)
        {
            var largeDesignBodies = new List<IDesignBody>();
            var largeMeshBodies = new List<IDesignMesh>();
            var largeBeams = new List<IBeam>();

            // Only the three local lists are filled here. The flatten branch also adds visited
            // parts to the collapsed-part list.
            GatherShareTopologyBodies(parentPart, largeDesignBodies, largeMeshBodies, largeBeams, _processingPreferences);

            foreach (var body in largeDesignBodies)
            {
                // Design bodies are wrapped one to one, and each wrapper supplies the face and
                // edge mappings read later.
                var processingDesignBody = new ProcessingDesignBody(parentPart, body, true);
                _processingBodies.Add(processingDesignBody);
            }

            foreach (var body in largeMeshBodies)
            {
                var processingMeshBody = new ProcessingMeshBody(parentPart, body);
                _processingMeshBodies.Add(processingMeshBody);
            }

            bool mergeBeams = false;
            // When the user options or their Import section are missing, the flag stays false and
            // the grouping branch runs.
            if (ScApi.Application.UserOptions?.Import != null)
            {
                // The local flag is the negation of the Workbench MergeBeams option. When the flag
                // is true, every beam becomes a processing body of its own.
                mergeBeams = !ScApi.Application.UserOptions.Import.Workbench.MergeBeams;
            }

            if (mergeBeams)
            {
                foreach (var beam in largeBeams)
                {
                    var processingBeamBody = new ProcessingBeamBody(_processor, _parentPart, new List<IBeam>() { beam });
                    _processingBeamBodies.Add(processingBeamBody);
                }
            }
            else
            {
                // Otherwise beams are grouped first by similarity and then by connectivity within
                // each similar group. Each connected group becomes one processing beam body.
                foreach (var similarBeamGroup in BeamHelper.WalkSimilarBeams(largeBeams))
                {
                    foreach (var connectedBeamGroup in BeamHelper.WalkConnectedBeams(similarBeamGroup))
                    {                       
                        _processingBeamBodies.Add(new ProcessingBeamBody(_processor, parentPart, connectedBeamGroup));
                    }
                }
            }
            // Baffle pairing runs here in the newer mode, before the face and edge maps are built,
            // so bodies it removes never enter those maps.
            if (IsNewShareTopology)
                ProcessShareTopology(parentPart);
        }

        protected virtual void PopulateFaceAndEdgeMaps()
        {
            foreach (ProcessingDesignBody body in _processingBodies)
            {
                foreach (KeyValuePair<IDesignFace, Face> pair in body.FaceMappings)
                {
                    _oldFaceToNewFace.Add(pair.Key, pair.Value);
                }
                foreach (KeyValuePair<IDesignEdge, Edge> pair in body.EdgeMappings)
                {
                    _oldEdgeToNewEdge.Add(pair.Key, pair.Value);
                }
            }
        }   

        protected virtual FuseBodyCollection GetBodiesToFuse()
        {
            var fuseBodyCollection = new FuseBodyCollection();
            foreach (var processingDesignBody in _processingBodies)
            {
                // Open bodies are stitched only when tolerant stitching is enabled. Closed bodies,
                // and open ones when it is off, go straight to fusion.
                if (UseTolerantStitching && !processingDesignBody.Body.IsClosed)
                {
                    fuseBodyCollection.BodiesToStitch.Add(processingDesignBody.Body);
                }                
                else
                {
                    fuseBodyCollection.BodiesToFuse.Add(processingDesignBody.Body);
                }
            }
            // Beam bodies always go to the fuse list, after the design bodies.
            foreach (var beam in _processingBeamBodies)
            {
                fuseBodyCollection.BodiesToFuse.Add(beam.Body);
            }
            return fuseBodyCollection;
        }

        protected void ExecuteSharedTopology()
        {   
            FuseBodyCollection bodiesToModify = GetBodiesToFuse();
            var fuseTarget = bodiesToModify.BodiesToFuse;
            var stitchTarget = bodiesToModify.BodiesToStitch;
            // Stitching needs a target and at least one tool. With zero or one open body, the list
            // is appended to the fuse list unchanged.
            if (stitchTarget.Count > 1)
            {
                // The head body receives the stitch, and the remaining open bodies act as tools.
                // The stitched result is split back into its separate pieces, which are then fused
                // like any other body.
                Body stitchTargetBody = stitchTarget.RemoveHead();
                ShareTopologyTaskHandler(stitchTargetBody, stitchTarget, new Task(() =>
                {
                    stitchTargetBody.Stitch(stitchTarget, this.StitchingTolerance, _tracker);
                }));
                fuseTarget.AddRange(stitchTargetBody.SeparatePieces());
            }
            else
            {
                fuseTarget.AddRange(stitchTarget);
            }
            // Example: two closed bodies, one beam and no stitch candidates give the list
            // [closed1, closed2, beam]. The first closed body becomes the target, and the other
            // two are fused into it. A single body is kept as the target but not fused.
            if (fuseTarget.Count > 0)
            {
                _fuseTarget = fuseTarget.RemoveHead();                
                if (fuseTarget.Count > 0)
                    ShareTopologyTaskHandler(_fuseTarget, fuseTarget, new Task(() =>
                        {
                            _fuseTarget.Fuse(fuseTarget, true, _tracker);
                        }));
            }
        }

        protected void GatherShareTopologyBodies(IPart part, List<IDesignBody> bodies, List<IDesignMesh> meshes, List<IBeam> wires, ProcessingOperation.ProcessingPreferences processingPreferences)
        {
            // The part's own bodies are always gathered. Child parts are walked only when legacy
            // flattening is active.
            GatherBodies(part, bodies, meshes, wires, processingPreferences);
            if (AppliesFlattenAssemblies)
            {
                GatherChildPartBodies(part, bodies, meshes, wires, processingPreferences);
            }
        }

        private void GatherChildPartBodies(IPart part, List<IDesignBody> bodies, List<IDesignMesh> meshes, List<IBeam> wires, ProcessingOperation.ProcessingPreferences processingPreferences)
        {
            // The part is recorded before its children, so the top part counts among the collapsed
            // parts.
            _collapsedParts.Add(part);
            foreach (IComponent component in part.Components)
            {
                IPart childPart = component.Content;
                // Reference parts and suppressed subtrees are skipped. A child reached through
                // several components is gathered and recorded once for each of them.
                if (childPart != null && childPart.Type != PartType.Reference && !IsPartSuppressed(childPart))
                {
                    GatherBodies(childPart, bodies, meshes, wires, processingPreferences);
                    // A child with components is recorded by its own recursive call.
                    if (childPart.Components.Count != 0)
                    {
                        this.GatherChildPartBodies(childPart, bodies, meshes, wires, processingPreferences);
                    }
                    else
                    {
                        _collapsedParts.Add(childPart);
                    }
                }
            }
        }

        private bool IsPartSuppressed(IPart part)
        {
            // Earlier positive results are reused from the cache.
            if (this._suppressedParts.Contains(part)) return true;

            foreach (IComponent component in part.Components)
            {
                IPart childPart = component.Content;
                // A single non-reference child that is not suppressed is enough to make the parent
                // count as active.
                if (childPart != null && childPart.Type != PartType.Reference && !IsPartSuppressed(childPart)) return false;
            }

            // Every body, mesh and beam of the part must be suppressed. A part that has none of
            // them, and no active children, also counts as suppressed.
            bool isSuppressed = (!part.Bodies.Any(desBody => !desBody.IsSuppressed) &&
                                    !part.Meshes.Any(meshBody => !meshBody.IsSuppressed) &&
                                    !part.Beams.Any(beamBody => !beamBody.IsSuppressed));

            if (isSuppressed) _suppressedParts.Add(part);

            return isSuppressed;
        }

        private void ProcessShareTopology(IPart parentPart)
        {
            //closed vs open sorting
            List<ProcessingDesignBody> closedProcessingBodies = new List<ProcessingDesignBody>();
            List<ProcessingDesignBody> openProcessingBodies = new List<ProcessingDesignBody>();

            // Bodies are split by the closed flag, because baffles pair a closed body with an open
            // one.
            foreach (var processingBody in _processingBodies)
            {
                if (processingBody.Body.IsClosed)
                    closedProcessingBodies.Add(processingBody);
                else
                    openProcessingBodies.Add(processingBody);
            }

            //Looking for baffle pairs
            HashSet<ProcessingDesignBody> alreadyBaffledSurface = new HashSet<ProcessingDesignBody>();
            // Each closed body is tested against every open body. An open body attaches only to
            // the first closed body that pairs with it, in list order.
            for (int i = 0; i != closedProcessingBodies.Count; ++i)
            {
                ProcessingDesignBody closedProcessingBody = closedProcessingBodies[i];
                Box closedBodyBoundingBox = closedProcessingBody.Body.GetBoundingBox(Matrix.Identity);
                for (int j = 0; j != openProcessingBodies.Count; ++j)
                {
                    ProcessingDesignBody openProcessingBody = openProcessingBodies[j];
                    if (alreadyBaffledSurface.Contains(openProcessingBody)) continue;

                    // The baffle test uses a fixed tolerance of 0.0001. A paired open body is
                    // flagged DoNotFuse, which removes it from the processing list at the end.
                    if (parentPart.Master.Analysis.IsBafflePair(closedProcessingBody.DesignBody, openProcessingBody.DesignBody, 0.0001))
                    {
                        closedProcessingBody.AddBaffle(openProcessingBody);
                        alreadyBaffledSurface.Add(openProcessingBody);
                        openProcessingBody.DoNotFuse = true;
                        closedProcessingBody.IsBaffleSystem = true;
                    }

                    // The overlap test also runs for an open body paired in this same iteration,
                    // so a baffle that overlaps its closed body sets HasExternalShells.
                    Box openBodyBoundingBox = openProcessingBody.Body.GetBoundingBox(Matrix.Identity);
                    if (!closedProcessingBody.HasExternalShells && BoxOverlaps(closedBodyBoundingBox, openBodyBoundingBox, 0.0001))
                        closedProcessingBody.HasExternalShells = true;
                }
            }

            if (IsNewShareTopology)
            {
                Part part = parentPart.Document.MainPart;
                // The groups info is built from the full list, before the baffled surfaces are
                // removed below, so it still sees them.
                _shareTopologyGroupsInfo = new TransferShareTopologyGroupsInfo(part, _processingBodies, _processingBeamBodies);
            }

            // A snapshot is taken with ToList first, because removing from the list while
            // enumerating it directly would throw.
            foreach (ProcessingDesignBody fuseBody in _processingBodies.Where(surfaceBody => surfaceBody.DoNotFuse).ToList())
            {
                _processingBodies.Remove(fuseBody);
            }
        }

        /// <summary>
        /// The delegate is invoked directly, so the operation runs synchronously. Any exception is
        /// logged, a warning is posted and the tools are combined into the target as pieces
        /// instead.
        /// </summary>
        private void ShareTopologyTaskHandler(Body target, ICollection<Body> tools, Task shareTopology)
        {
            try
            {
                shareTopology();
            }
            catch (Exception e)
            {
                OblaLio.Error.DumpException(e, "Failed to shared topology.");
                PostWarningMessage(Resources.FailedToShareTopologyError);
                target.CombinePieces(tools);
            }            
        }

        protected bool SurvivorIsReversed(ITrimmedSurface original, ITrimmedSurface survivor)
        {
            // The survivor is sampled at the centre of its parameter box. Its normal is flipped if
            // the face is reversed.
            SurfaceEvaluation evaluation = survivor.Geometry.Evaluate(survivor.BoxUV.Center);
            Direction survivorDirection = evaluation.Normal;
            if (survivor.IsReversed)
                survivorDirection = -survivorDirection;
            // The sample point is projected onto the original surface, and that normal is oriented
            // the same way.
            Direction originalDirection = original.Geometry.ProjectPoint(evaluation.Point).Normal;
            if (original.IsReversed)
                originalDirection = -originalDirection;

            // A negative dot product means the two normals point apart. Perpendicular normals,
            // with a dot of exactly 0, count as not reversed.
            return Vector.Dot(survivorDirection.UnitVector, originalDirection.UnitVector) < 0.0;
        }

        protected bool SurvivorIsReversed(ITrimmedCurve original, ITrimmedCurve survivor)
        {
            // This is the curve counterpart of the surface check. It compares tangents at the
            // start of the survivor's bounds instead of normals.
            CurveEvaluation evaluation = survivor.Geometry.Evaluate(survivor.Bounds.Start);
            Direction survivorDirection = evaluation.Tangent;
            if (survivor.IsReversed)
                survivorDirection = -survivorDirection;
            Direction originalDirection = original.Geometry.ProjectPoint(evaluation.Point).Tangent;
            if (original.IsReversed)
                originalDirection = -originalDirection;

            return Vector.Dot(survivorDirection.UnitVector, originalDirection.UnitVector) < 0.0;
        }

        protected virtual List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            List<TransferStandardBodyComponent> components = new List<TransferStandardBodyComponent>();
            int labelCounter = 0, vertexLabelCounter = 0;
            // One dictionary is shared by all bodies and handed to every component by reference.
            // Every component therefore sees the labels added for every body, including bodies
            // processed after it.
            Dictionary<Topology, TopologyLabel> topologyToLabel = new Dictionary<Topology, TopologyLabel>();
            // Tracks design edges across all bodies, so an edge shared by several faces or bodies
            // is labelled only once.
            var edgeGathered = new Set<IDesignEdge>(_oldEdgeToNewEdge.Count);

            foreach (ProcessingDesignBody processingDesignBody in _processingBodies)
            {
                int faceCounter = 0;
                // WalkConnectedFaces is enumerated twice: once to count the groups and once to
                // build one component per connected face group.
                bool rangeCollectionExists = processingDesignBody.WalkConnectedFaces().Count() > 1;
                foreach (FaceCollection faceCollection in processingDesignBody.WalkConnectedFaces())
                {
                    Dictionary<Face, FaceUsageInfo> faces = new Dictionary<Face, FaceUsageInfo>();
                    foreach (DesignFace face in faceCollection.Faces)
                    {
                        IDesignFace designFace = face.GetOccurrence(processingDesignBody.DesignBody);
                        ITrimmedSurface designFaceShape = designFace.Shape;
                        Face originalFace = processingDesignBody.GetMappedFace(designFace);
                        ICollection<Face> survivors;
                        // When fusion did not touch a face, the tracker may report no survivors or
                        // an empty set. Both cases fall back to the original face itself.
                        bool hasSurvivors = _tracker.TryGetSurvivors(originalFace, out survivors);

                        if (hasSurvivors && survivors.Count == 0) hasSurvivors = false;
                        int localLabelCounter = 0;

                        foreach (Face resultFace in hasSurvivors ? (IEnumerable<Face>)survivors : Walk.Over(originalFace))
                        {
                            if (!faces.ContainsKey(resultFace))
                            {
                                // The first time a result face appears, it decides its reversal
                                // flag. Faces without survivors are never marked reversed.
                                faces.Add(resultFace, new FaceUsageInfo(hasSurvivors && SurvivorIsReversed(designFaceShape, resultFace), false));
                            }                            

                            if (!topologyToLabel.ContainsKey(resultFace))
                            {
                                // Labels pair the design face with a counter that restarts for
                                // each design face. Example: a face split into two survivors gets
                                // indices 0 and 1.
                                topologyToLabel.Add(resultFace, new SimpleLabel(designFace, localLabelCounter++));
                                ++labelCounter;
                            }
                        }
                        foreach (IDesignEdge edge in designFace.Edges)
                        {
                            string mergeAttribute;
                            edge.Master.TryGetTextAttribute("SharedTopologyMerge", out mergeAttribute);
                            // An edge whose SharedTopologyMerge attribute reads false is skipped.
                            // Text other than true or false makes bool.Parse throw.
                            if (mergeAttribute != null && !bool.Parse(mergeAttribute)) continue;

                            if (!edgeGathered.Contains(edge))
                            {
                                edgeGathered.Add(edge);
                                Edge originalEdge = _oldEdgeToNewEdge[edge];
                                ICollection<Edge> edgeSurvivors;
                                bool hasEdgeSurvivors = _tracker.TryGetSurvivors(originalEdge, out edgeSurvivors);

                                // An edge the tracker does not know about, and which was deleted,
                                // produces no label.
                                if (!hasEdgeSurvivors && originalEdge.IsDeleted) continue;

                                int edgeLocalLabelCounter = 0;
                                foreach (Edge resultEdge in hasEdgeSurvivors ? (IEnumerable<Edge>)edgeSurvivors : Walk.Over(originalEdge))
                                {
                                    if (!topologyToLabel.ContainsKey(resultEdge))
                                    {
                                        topologyToLabel.Add(resultEdge, new SimpleLabel(edge, edgeLocalLabelCounter++));
                                        ++vertexLabelCounter;
                                    }
                                }
                            }                            
                        }
                    }

                    // faceCounter restarts for each body, so the components of a disjoint body get
                    // indices 0, 1 and so on.
                    SimpleLabel label = new SimpleLabel(processingDesignBody.DesignBody, faceCounter++);
                    // Body components count as being inside a component only when bodies were
                    // gathered from more than one part.
                    bool isInComponent = _collapsedParts.Count > 1;
                    TransferStandardBodyComponent component = new TransferStandardBodyComponent(
                        null,
                        processingDesignBody,
                        label,
                        _processor.Preferences,
                        isInComponent,
                        true,
                        this.IsNewShareTopology);
                    component.FaceUsage = faces;
                    component.TopologyToLabel = topologyToLabel;
                    // When a body has several connected face groups, each component is limited to
                    // its group's faces and marked disjoint.
                    if (rangeCollectionExists)
                    {
                        component.SetScopedFaces(faceCollection.Faces);
                        component.IsDisjointBody = true;
                    }
                    components.Add(component);
                }
            }
            return components;
        }

        private List<TransferBeamBodyComponent> GetTransferBeamComponents()
        {
            List<TransferBeamBodyComponent> components = new List<TransferBeamBodyComponent>();
            // Vertex labels are computed for all beam bodies together before any component is
            // built, so that vertices shared across beam bodies get consistent labels.
            IDictionary<ProcessingBeamBody, IDictionary<Vertex, TopologyLabel>> vertexToLabel = ProcessingBeamBody.GetVertexLabels(_processingBeamBodies, _tracker);

            foreach (ProcessingBeamBody body in _processingBeamBodies)
            {
                var edgeToOccurrence = body.EdgeToBeamOcc;
                Dictionary<Edge, BeamUsage> edges = new Dictionary<Edge, BeamUsage>(edgeToOccurrence.Count);

                foreach (KeyValuePair<Edge, IBeam> entry in edgeToOccurrence)
                {
                    Edge original = entry.Key;
                    IBeam designBeam = entry.Value;
                    ITrimmedCurve designBeamShape = designBeam.Shape;
                    ICollection<Edge> survivors;
                    bool hasSurvivors = _tracker.TryGetSurvivors(original, out survivors);
                    // When a result edge is reached from several beam entries, the first entry
                    // sets its beam and reversal flag.
                    foreach (Edge resultEdge in hasSurvivors ? (IEnumerable<Edge>)survivors : Walk.Over(original))
                    {
                        bool survivorIsReversed = hasSurvivors && SurvivorIsReversed(designBeamShape, resultEdge);
                        if (!edges.ContainsKey(resultEdge))
                            edges.Add(resultEdge, new BeamUsage(designBeam, survivorIsReversed));
                    }
                }

                // The label comes from the beam of the last entry. Each beam body needs at least
                // one entry, because Last throws on an empty sequence, and a null beam produces no
                // component.
                IBeam beam = edgeToOccurrence.Last().Value;
                SimpleLabel label;
                if (beam != null)
                {
                    label = new SimpleLabel(beam, "BB", 0);
                    components.Add(new TransferBeamBodyComponent(
                        null,
                        body,
                        edges,
                        label,
                        vertexToLabel[body],                        
                        _processor.Preferences,
                        _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable));
                }
            }
            return components;
        }

        private List<TransferMeshBodyComponent> GetTransferMeshComponents()
        {
            List<TransferMeshBodyComponent> components = new List<TransferMeshBodyComponent>();
            foreach (ProcessingMeshBody processingMeshBody in this._processingMeshBodies)
            {
                DesignMesh mesh = processingMeshBody.MeshBody.Master;
                int faceCounter = 0;
                // One component is produced for each connected face group of the mesh body.
                var scopeManager = processingMeshBody.WalkConnectedFaces();
                var scopeManagerCount = scopeManager.Count();
                foreach (MeshFaceCollection faceCollection in scopeManager)
                {
                    // Both labels share one counter, which advances once per group. Example: two
                    // groups give mesh index 0 with region index 0, then mesh index 1 with region
                    // index 1.
                    SimpleLabel meshLabel = new SimpleLabel(mesh, faceCounter);
                    // The region qualifier is built from all faces of the mesh shape, not only the
                    // faces of the current group.
                    SimpleLabel meshRegionQualifier = new SimpleLabel(processingMeshBody.MeshBody.GetDesignMeshRegion(processingMeshBody.MeshBody.Shape.Faces), faceCounter++);
                    var info = new MeshBodyInfo(processingMeshBody.Mesh, meshLabel, meshRegionQualifier, faceCollection.Faces, processingMeshBody.AppliedTransform, processingMeshBody.MeshBody);
                    components.Add(new TransferMeshBodyComponent(
                        null,
                        processingMeshBody,
                        info,
                        _processor.Preferences));
                }
            }
            return components;
        }

        private bool BoxOverlaps(Box box1, Box box2, double tol)
        {
            // Each interval is widened by the tolerance on both sides. Example: X spans of [0,1]
            // and [1.00005,2] with a tolerance of 0.0001 are not disjoint on X, because 1 is not
            // less than 0.99995.
            bool segmentDisjointX = ((box1.MinCorner.X > (box2.MaxCorner.X + tol))) || ((box1.MaxCorner.X < (box2.MinCorner.X - tol)));
            bool segmentDisjointY = ((box1.MinCorner.Y > (box2.MaxCorner.Y + tol))) || ((box1.MaxCorner.Y < (box2.MinCorner.Y - tol)));
            bool segmentDisjointZ = ((box1.MinCorner.Z > (box2.MaxCorner.Z + tol))) || ((box1.MaxCorner.Z < (box2.MinCorner.Z - tol)));

            // Boxes count as disjoint when they are separated on at least one of the three axes.
            bool segmentDisjoint = segmentDisjointX || segmentDisjointY || segmentDisjointZ;

            // Boxes that touch within the tolerance count as overlapping.
            if (segmentDisjoint)
                return false;
            return true;
        }        
    }
}
