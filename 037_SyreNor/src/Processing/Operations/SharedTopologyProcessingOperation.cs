/*
 * Turns a part's design bodies, beams, meshes and fillet welds into transfer part components whose
 * bodies share topology. Execute first gathers processing bodies from the part and, when
 * assemblies are flattened, from its non-sheet child parts. It then builds maps from old faces and
 * edges to new ones. From there it takes one of two paths. The old path stitches and fuses the
 * bodies through a shared Tracker, and the label builders later read survivors from that Tracker.
 * The new path instead marks sheets that form baffles with solids and sorts bodies into a solid
 * part and a concept (sheet) part.
 */
using SyreNor.TransferComponents;
using SyreNor.TransferObjects;
using SyreNor.Utilities;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Task = OblaLio.Api.V23.Task;

namespace SyreNor.Processing.Operations
{
    /// <summary>
    /// Holds per-call state in fields, so one instance should run one Execute at a time.
    /// </summary>
    internal class SharedTopologyProcessingOperation : ProcessingOperation
    {
        /// <summary>
        /// Built from the remaining processing bodies' FaceMappings and EdgeMappings by
        /// PopulateFaceAndEdgeMaps; the edge map is read by GetTransferBodyComponents to find each
        /// old edge's new edge.
        /// </summary>
        protected Dictionary<IDesignFace, Face> _oldFaceToNewFace;
        protected Dictionary<IDesignEdge, Edge> _oldEdgeToNewEdge;
        protected List<ProcessingDesignBody> _processingBodies;
        protected List<ProcessingBeamBody> _processingBeamBodies;
        protected List<ProcessingMeshBody> _processingMeshBodies;
        protected List<ProcessingCadWeldBody> _processingCadWeldBodies;
        /// <summary>
        /// Copied from GatherBodies' output in gather order and handed to the solid part as
        /// SuppressionStates.
        /// </summary>
        protected List<bool> _processingSuppStates;
        /// <summary>
        /// Every part visited while flattening; its count is ProcessedPartCount, and more than one
        /// entry switches body components to a shared assembly name.
        /// </summary>
        protected List<IPart> _collapsedParts;
        /// <summary>
        /// Cache of parts already found suppressed by IsPartSuppressed; only true results are
        /// stored.
        /// </summary>
        protected List<IPart> _suppressedParts;
        protected bool isNewShareTopology;
        /// <summary>
        /// First body left after stitching; the other fuse candidates are fused into it.
        /// </summary>
        private Body _fuseTarget;
        /// <summary>
        /// Created fresh in each Execute; Stitch and Fuse record into it, and the label builders
        /// query it for survivors of the mapped faces and edges.
        /// </summary>
        protected Tracker _tracker;
        protected IPart _parentPart;

        private ProcessingPreferences _processingPreferences;
        private TransferShareTopologyGroupsInfo _shareTopologyGroupsInfo;
        public SharedTopologyProcessingOperation(AssemblyProcessor processor, bool newST) : base(processor)
        {
            _oldFaceToNewFace = new Dictionary<IDesignFace, Face>();
            _oldEdgeToNewEdge = new Dictionary<IDesignEdge, Edge>();
            _processingBodies = new List<ProcessingDesignBody>();
            _processingBeamBodies = new List<ProcessingBeamBody>();
            _processingMeshBodies = new List<ProcessingMeshBody>();
            _processingCadWeldBodies = new List<ProcessingCadWeldBody>();
            _processingSuppStates = new List<bool>();
            _collapsedParts = new List<IPart>();
            _suppressedParts = new List<IPart>();
            // Stitching settings are read once here from the default analysis settings, so later
            // changes to them do not affect this instance.
            UseTolerantStitching = SyreNor.AnalysisSettings.Default.UseTolerantStitching;
            StitchingTolerance = SyreNor.AnalysisSettings.Default.StitchingTolerance;

            isNewShareTopology = newST;
            _processingPreferences = new ProcessingPreferences(_processor.Preferences);
        }

        /// <summary>
        /// The steps run in a fixed order: the tracker and processing bodies must exist before the
        /// maps, the maps before stitching and fusing, and the fuse results before components are
        /// built from survivors.
        /// </summary>
        public override List<TransferPartComponent> Execute(IPart parentPart, IComponent parentComponent = null)
        {
            _parentPart = parentPart;
            _tracker = Tracker.Create();

            // Both parts share the same tracker and parent component; only the second is flagged
            // as a concept part.
            var solidPart = new TransferSharedPartComponent(null, _parentPart, _tracker, parentComponent);
            var sheetPart = new TransferSharedPartComponent(null, _parentPart, _tracker, parentComponent);
            sheetPart.IsConceptPart = true;

            PopulateProcessingBodies(_parentPart);

            PopulateFaceAndEdgeMaps();

            // On the new path no stitch or fuse runs here; PopulateProcessingBodies has already
            // done the baffle analysis.
            if (!IsNewShareTopology)
            {
                // the old share topology
                ExecuteSharedTopology();
            }


            ApplyMixedResolutionImportSettings(_processingPreferences);

            var transferBodies = GetTransferBodyComponents();
            var transferBeams = GetTransferBeamComponents();

            if (IsNewShareTopology)
            {
                #region New ShareTopology    
                // New path: closed bodies go to the solid part, and the sheets they collect
                // through GetAllSheetsBelongToSolid are gathered so that open bodies belonging to
                // a solid follow it rather than the concept part.
                var sheetBodies = new List<TransferStandardBodyComponent>();
                var surfaceBodiesInSolids = new HashSet<Body>();
                foreach (var transferBody in transferBodies)
                {
                    if (transferBody.IsClosed)
                    {
                        solidPart.AddChild(transferBody);
                        surfaceBodiesInSolids.AddRange(transferBody.GetAllSheetsBelongToSolid());
                    }
                    else
                    {
                        sheetBodies.Add(transferBody);
                    }

                }
                // This runs after every closed body has been seen, because a sheet's membership is
                // tested against sheets collected from all solids.
                foreach (var surfaceBody in sheetBodies)
                {
                    if (surfaceBody.DoesSheetBelongsToSolid(surfaceBodiesInSolids))
                    {
                        solidPart.AddChild(surfaceBody);
                    }
                    else
                    {
                        sheetPart.AddChild(surfaceBody);
                    }
                }
                // Beams go to the concept part on the new path but to the solid part on the old
                // path.
                foreach (var beam in transferBeams)
                {
                    sheetPart.AddChild(beam);
                }
                #endregion
            }
            else
            {
                // old ShareTopology
                foreach (var transferBody in transferBodies)
                {
                    solidPart.AddChild(transferBody);
                }

                foreach (var transferBeam in transferBeams)
                {
                    solidPart.AddChild(transferBeam);
                }
            }


            // Meshes and welds always go to the solid part, whichever path ran.
            foreach (var transferMesh in GetTransferMeshComponents())
            {
                solidPart.AddChild(transferMesh);
            }

            foreach (var transferWeld in GetTransferWeldComponents())
            {
                solidPart.AddChild(transferWeld);
            }
            solidPart.CollapsedParts.AddRange(_collapsedParts);
            solidPart.ShareTopologyGroupsInfo = _shareTopologyGroupsInfo;
            sheetPart.ShareTopologyGroupsInfo = _shareTopologyGroupsInfo;
            solidPart.SuppressionStates = _processingSuppStates;

            // The solid part is flagged as related whenever the concept part has bodies, even if
            // the solid part itself ends up empty and is not returned.
            if (sheetPart.HasBodies)
            {
                solidPart.IsRelatedToConceptPart = true;
            }

            // Returns one or two parts: both when each has bodies, only the concept part when the
            // solid part is empty, and otherwise only the solid part, even if it too is empty.
            if (sheetPart.HasBodies)
            {
                if (solidPart.HasBodies)
                {
                    return new List<TransferPartComponent>() { solidPart, sheetPart };
                }
                else
                {
                    return new List<TransferPartComponent>() { sheetPart };
                }
            }
            else
            {
                return new List<TransferPartComponent>() { solidPart };
            }
        }

        public override bool IsMultiLevelFlattenAssemblyCapable => true;

        public override uint ProcessedPartCount => (uint)_collapsedParts.Count;

        public override bool IsNewShareTopology => isNewShareTopology;

        public bool UseTolerantStitching { get; private set; }

        public double StitchingTolerance { get; private set; }

        /// <summary>
        /// Child parts are flattened only when both the legacy-flatten switch and the
        /// attach-flattened-assembly preference are on.
        /// </summary>
        public bool AppliesFlattenAssemblies { get { return _processor.TransferManager.USELEGACYFLATTEN && _processor.Preferences.AttachFlattenedAssembly; } }
        /// <summary>
        /// Empty override, so the call in Execute has no effect for this operation.
        /// </summary>
        protected override void ApplyMixedResolutionImportSettings(ProcessingPreferences processingPreferences)
        {
        }


        /// <summary>
        /// Fills the processing lists from the part and, when flattening applies, from its child
        /// parts. Fillet welds are taken only from parentPart itself.
        /// </summary>
        protected virtual void PopulateProcessingBodies(IPart parentPart)
        {
            var designBodies = new List<IDesignBody>();
            var beams = new List<IBeam>();
            var designMeshes = new List<IDesignMesh>();
            var suppressStates = new List<bool>();
            // suppressStates is filled alongside the gathered bodies and copied unchanged into
            // _processingSuppStates.
            GatherShareTopologyBodies(parentPart, designBodies, designMeshes, beams,
                                          _processingPreferences, suppressStates);

            foreach (var designBody in designBodies)
            {
                var processingBody = new ProcessingDesignBody(parentPart, designBody, true);
                _processingBodies.Add(processingBody);
            }

            foreach (var suppressedState in suppressStates)
            {
                _processingSuppStates.Add(suppressedState);
            }

            foreach (var designMesh in designMeshes)
            {
                var processingMesh = new ProcessingMeshBody(parentPart, designMesh);
                _processingMeshBodies.Add(processingMesh);
            }

            foreach (var cadWeldBody in parentPart.FilletWelds)
            {
                var processingCadWeldBody = new ProcessingCadWeldBody(_processor, parentPart, cadWeldBody);
                _processingCadWeldBodies.Add(processingCadWeldBody);
            }

            // When the import option MergeBeams is off, each beam gets its own processing body.
            // When it is on, or no import options are available, beams are grouped first by
            // similarity and then by connection, and each connected set becomes one body.
            bool shouldMergeBeams = false;
            var wbOptions = Application.UserOptions?.Import;
            if (wbOptions != null)
            {
                shouldMergeBeams = !wbOptions.Workbench.MergeBeams;
            }
            if (shouldMergeBeams)
            {
                foreach (var beam in beams)
                {
                    var pbeam = new ProcessingBeamBody(_processor, _parentPart, new List<IBeam>() { beam });
                    _processingBeamBodies.Add(pbeam);
                }
            }
            else
            {
                foreach (var similarBeamSet in BeamHelper.WalkSimilarBeams(beams))
                {
                    foreach (var topologyConnectedSet in BeamHelper.WalkConnectedBeams(similarBeamSet))
                    {

                        _processingBeamBodies.Add(new ProcessingBeamBody(_processor, parentPart, topologyConnectedSet));
                    }

                }
            }

            // Runs after all lists are filled, because the baffle analysis reads _processingBodies
            // and _processingBeamBodies and removes baffle sheets from the former.
            if (IsNewShareTopology)
            {
                ProcessShareTopology(parentPart);
            }
        }

        /// <summary>
        /// Dictionary.Add throws if two processing bodies report the same old face or edge. Baffle
        /// sheets removed by ProcessShareTopology contribute no mappings.
        /// </summary>
        protected virtual void PopulateFaceAndEdgeMaps()
        {
            foreach (var processingBody in _processingBodies)
            {
                foreach (var faceMapping in processingBody.FaceMappings)
                {
                    _oldFaceToNewFace.Add(faceMapping.Key, faceMapping.Value);
                }

                foreach (var edgeMapping in processingBody.EdgeMappings)
                {
                    _oldEdgeToNewEdge.Add(edgeMapping.Key, edgeMapping.Value);
                }
            }
        }

        /// <summary>
        /// With tolerant stitching on, open bodies are set aside for stitching; all closed bodies
        /// and beam bodies, and open bodies when stitching is off, go straight to fusing.
        /// </summary>
        protected virtual FuseBodyCollection GetBodiesToFuse()
        {
            var bodies = new FuseBodyCollection();
            foreach (var processingBody in _processingBodies)
            {
                if (UseTolerantStitching && !processingBody.Body.IsClosed)
                {
                    bodies.BodiesToStitch.Add(processingBody.Body);
                }
                else
                {
                    bodies.BodiesToFuse.Add(processingBody.Body);
                }
            }

            foreach (var processingBeam in _processingBeamBodies)
            {
                bodies.BodiesToFuse.Add(processingBeam.Body);
            }

            return bodies;
        }

        /// <summary>
        /// Example: with tolerant stitching on, open A, B, C and closed D, E are split this way. B
        /// and C are stitched into A, and A's separate pieces are appended after D and E. D becomes
        /// the fuse target, with E and those pieces as tools.
        /// </summary>
        protected void ExecuteSharedTopology()
        {

            var bodies = GetBodiesToFuse();
            var bodiesToFuse = bodies.BodiesToFuse;
            var bodiesToStitch = bodies.BodiesToStitch;
            // Stitching needs a target plus at least one tool; a single open body is passed on to
            // fusing unchanged.
            if (bodiesToStitch.Count > 1)
            {
                var stitchTarget = bodiesToStitch.RemoveHead();
                ShareTopologyTaskHandler(stitchTarget, bodiesToStitch, new Task(() =>
                {
                    stitchTarget.Stitch(bodiesToStitch, StitchingTolerance, _tracker);
                }));
                bodiesToFuse.AddRange(stitchTarget.SeparatePieces());
            }
            else
            {
                bodiesToFuse.AddRange(bodiesToStitch);
            }
            if (bodiesToFuse.Count > 0)
            {
                // A single fuse candidate becomes the target with nothing fused into it; with no
                // candidates _fuseTarget keeps its previous value.
                _fuseTarget = bodiesToFuse.RemoveHead();
                if (bodiesToFuse.Count > 0)
                {
                    ShareTopologyTaskHandler(_fuseTarget, bodiesToFuse, new Task(() =>
                    {
                        _fuseTarget.Fuse(bodiesToFuse, true, _tracker);
                    }));
                }
            }
        }
        /// <summary>
        /// Gather collection of bodies and handle flattening assemblies.
        /// </summary>
        /// <param name="part"></param>
        /// <param name="bodies"></param>
        /// <param name="meshes"></param>
        /// <param name="wires"></param>
        /// <param name="processingPreferences"></param>
        /// <param name="suppStates"></param>
        protected void GatherShareTopologyBodies(
            IPart part,
            List<IDesignBody> bodies,
            List<IDesignMesh> meshes, List<IBeam> wires,
            ProcessingPreferences processingPreferences,
            List<bool> suppStates)
        {
            // Bodies of the part itself are always gathered; child parts only when
            // AppliesFlattenAssemblies holds.
            GatherBodies(part, bodies, meshes, wires, processingPreferences, suppStates);

            if (AppliesFlattenAssemblies)
            {
                GatherChildPartBodies(part, bodies, meshes, wires, processingPreferences, suppStates);
            }
        }


        /// <summary>
        /// Gather collection of bodies and handle flattening assemblies, recording no suppression states.
        /// </summary>
        protected void GatherShareTopologyBodies(
            IPart part,
            List<IDesignBody> bodies,
            List<IDesignMesh> meshes, List<IBeam> wires,
            ProcessingPreferences processingPreferences)
        {
            // Passes null for the suppression list; whether GatherBodies accepts null is decided
            // by the base class.
            GatherShareTopologyBodies(part, bodies, meshes, wires, processingPreferences, null);
        }

        /// <summary>
        /// Depth-first walk that records part before its children. A child with its own components
        /// is recorded by the recursive call, and a leaf child is recorded here. A part reached
        /// through two components is gathered and recorded once per component.
        /// </summary>
        private void GatherChildPartBodies(
            IPart part, List<IDesignBody> bodies,
            List<IDesignMesh> meshes, List<IBeam> wires,
            ProcessingPreferences processingPreferences,
            List<bool> suppStates)
        {
            _collapsedParts.Add(part);

            foreach (IComponent subcomponent in part.Components)
            {
                IPart parentPart = subcomponent.Content;
                // Null contents, sheet-type parts and suppressed parts are skipped together with
                // their whole subtrees.
                if (parentPart != null && parentPart.Type != PartType.Sheet && !IsPartSuppressed(parentPart))
                {
                    GatherBodies(parentPart, bodies, meshes, wires, processingPreferences, suppStates);
                    if (parentPart.Components.Count > 0)
                    {
                        GatherChildPartBodies(parentPart, bodies, meshes, wires, processingPreferences, suppStates);
                    }
                    else
                    {
                        _collapsedParts.Add(parentPart);
                    }
                }
            }
        }

        /// <summary>
        /// A part counts as not suppressed if any non-sheet child part is not suppressed. Otherwise
        /// it counts as suppressed only when none of its own bodies, meshes or beams is
        /// unsuppressed. Example: a part with no children and no bodies, meshes or beams is
        /// suppressed, because each Any over an empty list is false.
        /// </summary>
        private bool IsPartSuppressed(IPart part)
        {
            if (_suppressedParts.Contains(part))
            {
                return true;
            }

            foreach (IComponent subcomponent in part.Components)
            {
                IPart parentPart = subcomponent.Content;
                if (parentPart != null && parentPart.Type != PartType.Sheet && !IsPartSuppressed(parentPart))
                {
                    return false;
                }
            }

            // The three Any checks together require every body, mesh and beam to be suppressed;
            // only this positive result is cached, so a negative one is recomputed on each query.
            if (!part.Bodies.Any(desBody => !desBody.IsSuppressed)
                && !part.Meshes.Any(meshBody => !meshBody.IsSuppressed)
                && !part.Beams.Any(beamBody => !beamBody.IsSuppressed))
            {
                _suppressedParts.Add(part);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Called only on the new path. It splits processing bodies into closed and open ones, asks
        /// the analysis for baffles and external shells between them, and links each confirmed
        /// baffle sheet to its solid.
        /// </summary>
        private void ProcessShareTopology(IPart parentPart)
        {
            List<ProcessingDesignBody> solidProcBodies = new List<ProcessingDesignBody>();
            List<ProcessingDesignBody> sheetProcBodies = new List<ProcessingDesignBody>();
            foreach (var procBody in _processingBodies)
            {
                if (procBody.Body.IsClosed)
                {
                    solidProcBodies.Add(procBody);
                }
                else
                {
                    sheetProcBodies.Add(procBody);
                }
            }

            double distForAdjacency = 0.0001;
            // Keyed by design body; Add throws if the same design body appears twice among the
            // processing bodies.
            Dictionary<IDesignBody, ProcessingDesignBody> lookupFromDesignBodyToProcessingBody = new Dictionary<IDesignBody, ProcessingDesignBody>();

            List<IDesignBody> solidDesBodies = new List<IDesignBody>();
            List<IDesignBody> sheetDesBodies = new List<IDesignBody>();
            foreach (var procBody in solidProcBodies) { solidDesBodies.Add(procBody.DesignBody); lookupFromDesignBodyToProcessingBody.Add(procBody.DesignBody, procBody); }
            foreach (var procBody in sheetProcBodies) { sheetDesBodies.Add(procBody.DesignBody); lookupFromDesignBodyToProcessingBody.Add(procBody.DesignBody, procBody); }

            // The analysis runs only when there is at least one solid and one sheet; otherwise no
            // baffles or external shells are marked.
            if (solidDesBodies.Count > 0 && sheetDesBodies.Count > 0)
            {
                // distForAdjacency is passed straight through as the adjacency distance for the
                // analysis.
                parentPart.Master.Analysis.GetBafflesAndExternalShells(solidDesBodies, sheetDesBodies, distForAdjacency,
                    out IDictionary<IDesignBody, IList<IDesignBody>> baffles, out IDictionary<IDesignBody, IList<IDesignBody>> external);

                // figure out the bodies 
                foreach (var solBody in baffles)
                {
                    var procSolBody = lookupFromDesignBodyToProcessingBody[solBody.Key];
                    foreach (var baffle in solBody.Value)
                    {
                        var procBaffleBody = lookupFromDesignBodyToProcessingBody[baffle];
                        // A candidate baffle from the analysis is linked only if FormsBaffle
                        // confirms it. A confirmed sheet is flagged DoNotFuse and later removed
                        // from _processingBodies.
                        if (FormsBaffle(procSolBody, procBaffleBody))
                        {
                            procSolBody.AddBaffle(procBaffleBody);
                            procBaffleBody.DoNotFuse = true;
                            procSolBody.IsBaffleSystem = true;
                        }
                    }
                }


                foreach (var solBody in external)
                {
                    var procSolBody = lookupFromDesignBodyToProcessingBody[solBody.Key];
                    procSolBody.HasExternalShells = true;
                }
            }


            // The groups info is built before baffle sheets are removed below, so it still sees
            // them in _processingBodies.
            if (IsNewShareTopology)
            {
                var part = parentPart.Document.MainPart;
                _shareTopologyGroupsInfo = new TransferShareTopologyGroupsInfo(part, _processingBodies, _processingBeamBodies);
            }

            // ToList snapshots the matches, since removing from the list while enumerating the
            // lazy Where over it would throw.
            foreach (var surfaceBody in _processingBodies.Where(surfaceBody => surfaceBody.DoNotFuse).ToList())
            {
                _processingBodies.Remove(surfaceBody);
            }
        }

        /// <summary>
        /// Runs the share-topology delegate. On any exception it logs the failure, posts a warning,
        /// and calls CombinePieces on the target with the same tools instead of failing the whole
        /// operation.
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
                PostWarningMessage(Properties.Resources.FailedToShareTopologyError);

                target.CombinePieces(tools);
            }
        }

        /// <summary>
        /// Compares orientation by evaluating the survivor at the center of its UV box and
        /// projecting that point onto the original surface. Each normal is flipped when its face is
        /// reversed, and a negative dot product means opposite facing. Perpendicular normals count
        /// as not reversed.
        /// </summary>
        protected bool SurvivorIsReversed(ITrimmedSurface original, ITrimmedSurface survivor)
        {
            SurfaceEvaluation eval = survivor.Geometry.Evaluate(survivor.BoxUV.Center);
            Direction normal = eval.Normal;
            if (survivor.IsReversed)
            {
                normal = -normal;
            }
            Direction projectedNormal = original.Geometry.ProjectPoint(eval.Point).Normal;
            if (original.IsReversed)
            {
                projectedNormal = -projectedNormal;
            }
            return Vector.Dot(normal.UnitVector, projectedNormal.UnitVector) < 0;
        }

        /// <summary>
        /// Curve version of the same test, using the tangent at the start of the survivor's bounds
        /// and the tangent at its projection onto the original curve.
        /// </summary>
        protected bool SurvivorIsReversed(ITrimmedCurve original, ITrimmedCurve survivor)
        {
            CurveEvaluation eval = survivor.Geometry.Evaluate(survivor.Bounds.Start);
            Direction tangent = eval.Tangent;
            if (survivor.IsReversed)
            {
                tangent = -tangent;
            }
            Direction projectedTangent = original.Geometry.ProjectPoint(eval.Point).Tangent;
            if (original.IsReversed)
            {
                projectedTangent = -projectedTangent;
            }
            return Vector.Dot(tangent.UnitVector, projectedTangent.UnitVector) < 0;
        }

        /// <summary>
        /// Builds one body component per connected face group of each processing body. Face and
        /// edge labels go into one topoToLabelMap shared by every component. visitedEdges spans all
        /// bodies, so an edge shared by two bodies is labelled only once.
        /// </summary>
        protected virtual List<TransferStandardBodyComponent> GetTransferBodyComponents()
        {
            var transferBodyComponents = new List<TransferStandardBodyComponent>();
            int faceLabel = 0;
            int edgeLabel = 0;
            Dictionary<Topology, TopologyLabel> topoToLabelMap = new Dictionary<Topology, TopologyLabel>();
            Set<IDesignEdge> visitedEdges = new Set<IDesignEdge>(_oldEdgeToNewEdge.Count);
            foreach (var bodyToTransfer in _processingBodies)
            {
                // Restarts for each processing body and counts its face groups, so group n of a
                // body is labelled n.
                int docObjIndex = 0;
                // WalkConnectedFaces is enumerated twice, once to count the groups and once to
                // walk them.
                bool partHasDisjointBodies = bodyToTransfer.WalkConnectedFaces().Count() > 1;
                foreach (var designBodyConnectedFaces in bodyToTransfer.WalkConnectedFaces())
                {
                    var faceToFaceUsageMap = new Dictionary<Face, FaceUsageInfo>();
                    foreach (DesignFace oldFace in designBodyConnectedFaces.Faces)
                    {
                        var occurrence = oldFace.GetOccurrence(bodyToTransfer.DesignBody);
                        var oldFaceOccTrimmedSurface = occurrence.Shape;
                        var newFace = bodyToTransfer.GetMappedFace(occurrence);
                        bool hasSurvivors = _tracker.TryGetSurvivors(newFace, out var survivors);
                        // An empty survivor set is treated as no survivors, so the mapped face
                        // itself is used and counts as not reversed.
                        if (hasSurvivors && survivors.Count == 0)
                        {
                            hasSurvivors = false;
                        }
                        var iFaceLabel = 0;
                        foreach (Face topFace in hasSurvivors ? survivors : Walk.Over(newFace))
                        {
                            if (!faceToFaceUsageMap.ContainsKey(topFace))
                            {
                                faceToFaceUsageMap.Add(topFace, new FaceUsageInfo(hasSurvivors && SurvivorIsReversed(oldFaceOccTrimmedSurface, topFace), false));
                            }

                            if (!topoToLabelMap.ContainsKey(topFace))
                            {
                                // The index counts new faces within one old face. Example: an old
                                // face split into three survivors yields labels 0, 1 and 2 on the
                                // same occurrence; a survivor already labelled from another face
                                // keeps its first label.
                                topoToLabelMap.Add(topFace, new SimpleLabel((IDocObject)occurrence, iFaceLabel++));
                                faceLabel++;
                            }
                        }

                        foreach (var edge in occurrence.Edges)
                        {
                            string toMerge;
                            // Only an attribute that parses as false excludes the edge; a missing
                            // attribute keeps it, and text that is not a boolean makes bool.Parse
                            // throw.
                            edge.Master.TryGetTextAttribute("SharedTopologyMerge", out toMerge);
                            if (!(toMerge == null) && !bool.Parse(toMerge)) continue;
                            if (visitedEdges.Contains(edge)) continue;
                            visitedEdges.Add(edge);
                            // The indexer throws if the edge was not mapped by any remaining
                            // processing body.
                            var oldEdgeOcc = _oldEdgeToNewEdge[edge];
                            bool hasSurvivorEdge = _tracker.TryGetSurvivors(oldEdgeOcc, out var edgeSurvivors);
                            // An edge with no survivors whose new edge was deleted by the fuse
                            // gets no label.
                            if (!hasSurvivorEdge && oldEdgeOcc.IsDeleted) continue;
                            var iEdgeLabel = 0;
                            foreach (var topEdge in hasSurvivorEdge ? edgeSurvivors : Walk.Over(oldEdgeOcc))
                            {
                                if (!topoToLabelMap.ContainsKey(topEdge))
                                {
                                    topoToLabelMap.Add(topEdge, new SimpleLabel(edge, iEdgeLabel++));
                                    edgeLabel++;
                                }
                            }
                        }
                    }


                    var bodyLabel = new SimpleLabel(bodyToTransfer.DesignBody, docObjIndex++);
                    // More than one collapsed part means bodies came from several flattened parts.
                    bool sharedAssemblyName = _collapsedParts.Count > 1;
                    var transferBodyComponent = new TransferStandardBodyComponent(null, bodyToTransfer, bodyLabel,
                                                                                  _processor.Preferences, sharedAssemblyName, true, IsNewShareTopology)
                    {
                        FaceUsage = faceToFaceUsageMap,
                        TopologyToLabel = topoToLabelMap
                    };

                    // When a body splits into several face groups, each component is scoped to its
                    // own faces and marked disjoint; a single group keeps the whole body.
                    if (partHasDisjointBodies)
                    {
                        transferBodyComponent.SetScopedFaces(designBodyConnectedFaces.Faces);
                        transferBodyComponent.IsDisjointBody = true;
                    }

                    transferBodyComponents.Add(transferBodyComponent);
                }
            }
            return transferBodyComponents;
        }



        /// <summary>
        /// Builds one component per beam body. Each old beam edge is mapped to its survivors, or to
        /// itself when there are none. Vertex labels are computed once over all beam bodies from
        /// the tracker.
        /// </summary>
        private List<TransferBeamBodyComponent> GetTransferBeamComponents()
        {
            var transferComponents = new List<TransferBeamBodyComponent>();
            var vertexLabelMaps = ProcessingBeamBody.GetVertexLabels(_processingBeamBodies, _tracker);

            foreach (var beamBody in _processingBeamBodies)
            {
                var edgeToBeamOcc = beamBody.EdgeToBeamOcc;
                var edgeToBeamUsage = new Dictionary<Edge, BeamUsage>(edgeToBeamOcc.Count);

                foreach (var edgeBeamMap in edgeToBeamOcc)
                {
                    var oldBeamEdge = edgeBeamMap.Key;
                    var oldBeam = edgeBeamMap.Value;
                    var oldBeamCurve = oldBeam.Shape;
                    bool hasSurvivorBeamEdges = _tracker.TryGetSurvivors(oldBeamEdge, out var beamEdgeSurvivors);
                    foreach (var targetEdge in hasSurvivorBeamEdges ? beamEdgeSurvivors : Walk.Over(oldBeamEdge))
                    {
                        var isReversed = hasSurvivorBeamEdges && SurvivorIsReversed(oldBeamCurve, targetEdge);

                        // When two old edges lead to the same survivor, the first BeamUsage
                        // recorded wins.
                        if (edgeToBeamUsage.ContainsKey(targetEdge))
                            continue;

                        edgeToBeamUsage.Add(targetEdge, new BeamUsage(oldBeam, isReversed));

                    }
                }

                // Beam bodies with no edges produce no component.
                if (edgeToBeamOcc.Count == 0)
                {
                    continue;
                }
                var previousAssemblyVersion = _processor.TransferManager.AssyRefreshData.PreviousAssemblyVersion;
                var savedBuildDate = _processor.TransferManager.AssyRefreshData.SavedBuildDate;
                // The label combines the beam body's edge map with the previous assembly version
                // and saved build date from the refresh data.
                var beamLabel = new VersionedBeamBodyCollectionLabel(beamBody.EdgeToBeamOcc, "BB", previousAssemblyVersion, savedBuildDate);

                transferComponents.Add(new TransferBeamBodyComponent(null, beamBody, edgeToBeamUsage,
                    beamLabel, vertexLabelMaps[beamBody], _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable));
            }
            return transferComponents;
        }

        /// <summary>
        /// Welds do not go through stitching or fusing here. Each weld edge is used as is, never
        /// reversed, and vertex labels are computed without a tracker.
        /// </summary>
        private List<TransferWeldBodyComponent> GetTransferWeldComponents()
        {
            var transferComponents = new List<TransferWeldBodyComponent>();
            var vertexLabelMaps = ProcessingCadWeldBody.GetVertexLabels(_processingCadWeldBodies, null);
            foreach (var weldBody in _processingCadWeldBodies)
            {
                var edgeToWeldOcc = weldBody.EdgeToWeldOcc;
                var edgeToWeldUsage = new Dictionary<Edge, WeldUsage>(edgeToWeldOcc.Count);

                foreach (var edgeWeldMap in edgeToWeldOcc)
                {
                    var oldWeldEdge = edgeWeldMap.Key;
                    var surviorDesignEdges = edgeWeldMap.Value;

                    var isReversed = false;
                    edgeToWeldUsage.Add(oldWeldEdge, new WeldUsage(weldBody.CadWeld, isReversed));
                }


                // Every weld body is labelled with index 0 on its own weld object.
                var cadWeldLabel = new SimpleLabel(weldBody.CadWeld, "CW", 0);

                TransferWeldBodyComponent transferWeldComponent = new TransferWeldBodyComponent
                    (null, weldBody, edgeToWeldUsage, cadWeldLabel, vertexLabelMaps[weldBody],
                    _processor.Preferences, _processor.TransferManager.AssyRefreshData.AssyRefreshIdTable);

                transferComponents.Add(transferWeldComponent);
            }
            return transferComponents;
        }

        /// <summary>
        /// Each mesh is labelled with index 0 on its master. Its region label covers all faces of
        /// the mesh shape.
        /// </summary>
        private List<TransferMeshBodyComponent> GetTransferMeshComponents()
        {
            List<TransferMeshBodyComponent> transferMeshBodies = new List<TransferMeshBodyComponent>();
            foreach (ProcessingMeshBody inputMeshBody in _processingMeshBodies)
            {
                var master = inputMeshBody.MeshBody.Master;
                var label = new SimpleLabel(master, 0);
                var collection = inputMeshBody.WalkConnectedFaces();
                SimpleLabel regionLabel = new SimpleLabel(inputMeshBody.MeshBody.GetDesignMeshRegion(
                        inputMeshBody.MeshBody.Shape.Faces),
                    0);
                var meshBodyInfo = new MeshBodyInfo(inputMeshBody.Mesh, label,  regionLabel, 
                    collection, inputMeshBody.AppliedTransform, inputMeshBody.MeshBody);
                transferMeshBodies.Add(new TransferMeshBodyComponent(null, inputMeshBody, meshBodyInfo, _processor.Preferences));
            }
            return transferMeshBodies;
        }

        private bool BoxOverlaps(Box box1, Box box2, double tol)
        {
            bool isOverlappingX = (box1.MinCorner.X > box2.MaxCorner.X + tol) || (box1.MaxCorner.X < box2.MinCorner.X - tol);
            bool isOverlappingY = (box1.MinCorner.Y > box2.MaxCorner.Y + tol) || (box1.MaxCorner.Y < box2.MinCorner.Y - tol);
            bool isOverlappingZ = (box1.MinCorner.Z > box2.MaxCorner.Z + tol) || (box1.MaxCorner.Z < box2.MinCorner.Z - tol);

            if ((isOverlappingX && isOverlappingY) || (isOverlappingZ && isOverlappingY) || (isOverlappingX && isOverlappingZ))
            { return false; }
            return true;
        }

        /// <summary>
        /// Builds an edge-to-group map from the main part's shared edge beam groups, rebuilt on
        /// every call; Add throws if one edge appears in two groups. The sheet forms a baffle if
        /// any of its edges shares a group with an edge of the solid. Otherwise the
        /// internal-baffle-pair test decides, with 1e-5 passed as its tolerance.
        /// </summary>
        private bool FormsBaffle(ProcessingDesignBody solidBody, ProcessingDesignBody sheetBody)
        {
            var masterPart = solidBody.ParentPart.Document.MainPart;
            var dictionaryOfEdgesToBeams = new Dictionary<IDesignEdge, ICollection<IDesignEdge>>();
            foreach (var edgeBeamCollection in masterPart.Analysis.SharedEdgeBeamGroups)
            {
                List<IDesignEdge> edgesInBeamCollectionGroup = new List<IDesignEdge>();
                foreach (var edgeInBeamCollectionGroup in edgeBeamCollection.Key)
                {
                    edgesInBeamCollectionGroup.Add(edgeInBeamCollectionGroup);
                }
                foreach (var edge in edgesInBeamCollectionGroup)
                {
                    dictionaryOfEdgesToBeams.Add(edge, edgesInBeamCollectionGroup);
                }

            }

            foreach (var edge in sheetBody.DesignBody.Edges)
            {
                ICollection<IDesignEdge> edges = null;
                if (dictionaryOfEdgesToBeams.TryGetValue(edge, out edges))
                {
                    foreach (var otherEdge in edges)
                    {
                        if (otherEdge.Parent == solidBody.DesignBody)
                        {
                            return true;
                        }
                    }
                }
            }

            if (masterPart.Analysis.IsInternalBafflePair(solidBody.DesignBody, sheetBody.DesignBody, 1e-5))
            {
                // the body is contained in the other body so it probably is a baffle surface, 
                // share the sheet with the solid to make this more obvious.
                return true;
            }
            return false;
        }
    }
}
