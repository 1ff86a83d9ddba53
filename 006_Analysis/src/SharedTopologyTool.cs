/*
 * Shows where bodies in parts set to share or merge topology would join. For each such part it
 * copies every visible body into the part's frame, stitches open bodies when tolerant stitching is
 * on, and fuses them together with bodies built from beams. It then sorts the fused edges and
 * vertices into junctions, laminar edges, wire edges, wire junctions and free wire ends, and
 * caches a separate graphic for each. Recomputing is lazy: the dirty flag is set when a session
 * change adds an undo step, and UpdateIfActive recomputes only for the active window. With merge
 * override enabled, selection is limited to merged edges, and clicks toggle a
 * "SharedTopologyMerge" text attribute on the edge master.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using OblaLio.Api.V18;
using OblaLio.Api.V18.Extensibility;
using OblaLio.Api.V18.Geometry;
using OblaLio.Api.V18.Modeler;
using OblaLio.Api.V18.Display;
using Analysis.Properties;

namespace Analysis
{
    partial class SharedTopologyTool : Tool
    {
        /// <summary>
        /// Each option is used directly as a bool condition in UpdateGraphics to decide whether its
        /// cached graphic is drawn.
        /// </summary>
        OptionState showEdgeJunctions;
        OptionState showLaminarEdges;
        OptionState showWireEdges;
        OptionState showWireJunctions;
        OptionState showWireEnds;
        /// <summary>
        /// Static, so every instance shares it. When true and merge override is on, AdjustSelection
        /// accepts only edges whose master is in mergedDesEdges; when false it accepts only edges
        /// whose master shape has exactly one fin.
        /// </summary>
        public static bool AllowSelectionOfOnlyMergedEdges = true;
        /// <summary>
        /// Starts true so the first UpdateSharedTopology call computes. It is cleared at the start
        /// of that computation and set again only by SessionChanged.
        /// </summary>
        bool dirty = true;
        /// <summary>
        /// Cached graphics built by UpdateSharedTopology and the preselection handler. They stay
        /// null until built, and UpdateGraphics skips any that are null.
        /// </summary>
        Graphic edgeJunctionGraphic;
        Graphic laminarEdgeGraphic;
        Graphic wireEdgeGraphic;
        Graphic vertexJunctionGraphic;
        Graphic freeVertexGraphic;
        Graphic mergeOverrideGraphic;
        /// <summary>
        /// Rebuilt on every preselection change, and set to null when nothing is preselected or the
        /// preselection is not a design edge.
        /// </summary>
        Graphic preselectionGraphic;
        /// <summary>
        /// Design edges found at merged junctions during the last recompute. The list is cleared at
        /// the start of each recompute and can hold the same edge more than once, which does not
        /// affect the Contains checks made against it.
        /// </summary>
        List<IDesignEdge> mergedDesEdges = new List<IDesignEdge>();
        public SharedTopologyTool()
          : base(InteractionMode.Solid)
        {
        }

        /// <summary>
        /// The options must be created before UpdateIfActive runs, because the recompute ends in
        /// UpdateGraphics, which reads them.
        /// </summary>
        protected override void OnInitialize()
        {
            // Each option is keyed by its string id and defaults to shown.
            showEdgeJunctions = new OptionState(this, "Analysis.ShowEdgeJunctions", true);
            showLaminarEdges = new OptionState(this, "Analysis.ShowLaminarEdges", true);
            showWireEdges = new OptionState(this, "Analysis.ShowWireEdges", true);
            showWireJunctions = new OptionState(this, "Analysis.ShowWireJunctions", true);
            showWireEnds = new OptionState(this, "Analysis.ShowWireEnds", true);
            // Computes straight away when this tool's window is active, so graphics appear without
            // waiting for a session change.
            UpdateIfActive();
            if (AddIn.EnableMergeOverride)
            {
                // Turns off pickbox upselection to bodies so single edges can be preselected and
                // toggled.
                this.PickboxUpselectBodies = false;
            }
        }

        /// <summary>
        /// Filters what can be preselected and selected. Without merge override every object passes
        /// unchanged. With it, only design edges can pass, and anything else maps to null, which
        /// rejects it.
        /// </summary>
        protected override IDocObject AdjustSelection(IDocObject docObject)
        {
            if (AddIn.EnableMergeOverride == false)
            {
                return docObject;
            }
            if (docObject is IDesignEdge edge)
            {
                if (AllowSelectionOfOnlyMergedEdges)
                {
                    // mergedDesEdges is compared against the edge's Master rather than the edge
                    // occurrence itself.
                    if (mergedDesEdges.Contains((IDesignEdge)edge.Master))
                    {
                        return docObject;
                    }
                    return null;
                }
                // Ignore edges shared by multiple fins, only select naked edges
                if (edge.Master.Shape.Fins.Count != 1)
                {
                    return null;
                }
                return docObject;
            }
            return null;
        }

        /// <summary>
        /// The options panel layout comes from a resource string.
        /// </summary>
        public override string OptionsXml
        {
            get
            {
                return Resources.TopologyOptions;
            }
        }

        protected override void OnEnable(bool enable)
        {
            // Handlers are added on enable and removed on disable in matching pairs. The
            // merge-override pair relies on AddIn.EnableMergeOverride having the same value at
            // both times.
            if (enable)
            {
                OblaLio.Api.V18.Application.SessionChanged += Application_SessionChanged;
                Window.ActiveWindowChanged += Window_ActiveWindowChanged;
                if (AddIn.EnableMergeOverride)
                {
                    this.Window.PreselectionChanged += Window_PreselectionChanged;
                    this.Window.SelectionChanged += Window_SelectionChanged;
                }
            }
            else
            {
                OblaLio.Api.V18.Application.SessionChanged -= Application_SessionChanged;
                Window.ActiveWindowChanged -= Window_ActiveWindowChanged;
                if (AddIn.EnableMergeOverride)
                {
                    this.Window.PreselectionChanged -= Window_PreselectionChanged;
                    this.Window.SelectionChanged -= Window_SelectionChanged;

                }
            }
            // The display options are enabled and disabled together with the tool.
            showEdgeJunctions.Enable(enable);
            showLaminarEdges.Enable(enable);
            showWireEdges.Enable(enable);
            showWireJunctions.Enable(enable);
            showWireEnds.Enable(enable);
        }

        /// <summary>
        /// Every directly selected edge whose master is in mergedDesEdges is toggled, and so is
        /// every edge of a selected body that is in the list.
        /// </summary>
        private void Window_SelectionChanged(object sender, EventArgs e)
        {
            var selection = this.InteractionContext.Selection;
            foreach (var edge in selection.OfType<IDesignEdge>())
            {
                if (mergedDesEdges.Contains((IDesignEdge)edge.Master))
                {
                    ToggleEdge(edge);
                }
            }
            foreach (var designBody in selection.OfType<IDesignBody>())
            {
                foreach (var edge in designBody.Edges)
                {
                    if (mergedDesEdges.Contains(edge))
                    {
                        ToggleEdge(edge);
                    }
                }
            }
            // clear the selection once the selected edges have been toggled
            System.Windows.Forms.Application.OpenForms[0].BeginInvoke(new Task(() =>
            {
                this.InteractionContext.Selection = new IDocObject[] { };
            }));
        }

        /// <summary>
        /// Builds a two-layer highlight of the preselected edge. A wide, translucent white halo
        /// sits under a narrower lime line, and both ignore occlusion. Its status text is empty
        /// except when the edge already carries the "false" override.
        /// </summary>
        private void Window_PreselectionChanged(object sender, EventArgs e)
        {
            string statusText = string.Empty;
            if (this.InteractionContext.Preselection is IDesignEdge edgeOverride)
            {
                var edge = edgeOverride.Master;
                // The curve comes from the master edge, so it is moved by the inverse of
                // TransformToMaster to draw it where this occurrence sits.
                Edge shape = edge.Shape;
                var trans = edgeOverride.TransformToMaster;
                var curveprim = CurvePrimitive.Create(CreateTransformedCurveCopy(shape, trans.Inverse));
                this.preselectionGraphic = Graphic.Create(
                    curveprim,
                    null,
                    Matrix.Identity,
                    MeshEdgeDisplay.None,
                    ShowWhen.Default,
                    isFlatOn: false,
                    isLocked: true,
                    ignoresOcclusion: true,
                    tint: System.Drawing.Color.FromArgb(100, System.Drawing.Color.White),
                    measureColor: null,
                    pdmColor: null,
                    thickness: 12f,
                    isColorDirectionOn: false,
                    hasDirectionIndicator: false);
                // Set existing edge color to override
                var display = Graphic.Create(
                    curveprim,
                    null,
                    Matrix.Identity,
                    MeshEdgeDisplay.None,
                    ShowWhen.Default,
                    isFlatOn: false,
                    isLocked: true,
                    ignoresOcclusion: true,
                    tint: System.Drawing.Color.FromArgb(255, System.Drawing.Color.Lime),
                    measureColor: null,
                    pdmColor: null,
                    thickness: 6f,
                    isColorDirectionOn: false,
                    hasDirectionIndicator: false);
                // Groups the halo and the lime line under one graphic. The halo comes first in the
                // group, and the group replaces the halo as preselectionGraphic.
                this.preselectionGraphic = Graphic.Create(null, null, this.preselectionGraphic, display);
                // display status related to status of existing edge merge override setting
                if (edge.TryGetTextAttribute("SharedTopologyMerge", out string mergeOverride) && mergeOverride == "false")
                {
                    statusText = "Click to remove the merge override";
                }
            }
            else
            {
                this.preselectionGraphic = null;
            }
            // Assigning the empty string clears any earlier hint when the hovered edge has no
            // override.
            this.StatusText = statusText;
            this.UpdateGraphics();
        }

        /// <summary>
        /// With merge override, drag handling is skipped so dragging does not start a selection.
        /// Otherwise the base behaviour applies.
        /// </summary>
        protected override bool OnDragEvent(System.Drawing.Point cursorPos, OblaLio.Api.V18.Geometry.Line cursorRay)
        {
            if (AddIn.EnableMergeOverride)
            {
                return false;
            }
            return base.OnDragEvent(cursorPos, cursorRay);
        }

        /// <summary>
        /// With merge override, a click toggles the preselected edge, and a click on anything else
        /// does nothing. Otherwise the preselection becomes the single selection. Both paths return
        /// false.
        /// </summary>
        protected override bool OnClickStart(System.Drawing.Point cursorPos, OblaLio.Api.V18.Geometry.Line cursorRay)
        {
            if (AddIn.EnableMergeOverride)
            {
                if (this.InteractionContext.Preselection is IDesignEdge edge)
                {
                    ToggleEdge(edge);
                }
            }
            else
            {
                // select existing edge or body instead of creating default selection
                this.InteractionContext.SingleSelection = this.InteractionContext.Preselection;
            }
            return false;
        }

        /// <summary>
        /// An attribute value of "false" is removed, restoring the merge. Any other value, or no
        /// attribute at all, is set to "false". Each change runs in its own labelled WriteBlock
        /// task on the edge master, so every occurrence of that master sees it.
        /// </summary>
        private void ToggleEdge(IDesignEdge desEdge)
        {
            // if toggling false to true, then remove check for special merge override
            if (desEdge.Master.TryGetTextAttribute("SharedTopologyMerge", out string mergeOverride))
            {
                if (mergeOverride == "false")
                {
                    WriteBlock.ExecuteTask("Set edge to merge", () =>
                    {
                        desEdge.Master.RemoveTextAttribute("SharedTopologyMerge");
                    });
                }
                else
                {
                    WriteBlock.ExecuteTask("Set edge to not merge", () =>
                    {
                        desEdge.Master.SetTextAttribute("SharedTopologyMerge", "false");
                    });
                }
            }
            else
            {
                WriteBlock.ExecuteTask("Set edge to not merge", () =>
                {
                    desEdge.Master.SetTextAttribute("SharedTopologyMerge", "false");
                });
            }
            // Refreshes the override graphic immediately after the attribute change.
            UpdateMergeOverrideGraphic();
        }

        /// <summary>
        /// Session changes that add no undo step are ignored. Those that do add one mark the cache
        /// stale and recompute only if this window is active.
        /// </summary>
        void Application_SessionChanged(object sender, SessionChangedEventArgs e)
        {
            if (!e.UndoStepAdded)
                return;
            dirty = true;
            UpdateIfActive();
        }

        /// <summary>
        /// Switching windows recomputes only when this tool's window becomes active.
        /// UpdateSharedTopology then does the work only if the cache is stale, while the override
        /// graphic is always refreshed.
        /// </summary>
        void Window_ActiveWindowChanged(object sender, System.EventArgs e)
        {
            UpdateIfActive();
        }

        void UpdateIfActive()
        {
            if (this.Window == OblaLio.Api.V18.Window.ActiveWindow)
            {
                UpdateSharedTopology();
                if (AddIn.EnableMergeOverride)
                {
                    UpdateMergeOverrideGraphic();
                }
            }
        }

        /// <summary>
        /// Copies the curve's geometry with the given transform and keeps the same parameter
        /// bounds.
        /// </summary>
        private static ITrimmedCurve CreateTransformedCurveCopy(ITrimmedCurve trimmedCurve, Matrix trans)
        {
            if (trimmedCurve.IsReversed)
            {
                // If the curve is trimmed and reversed it is necessary to recreate
                // the trimmed curve since default trim removes the sense
                return CurveSegment.Create(trimmedCurve.Geometry.CreateTransformedCopy(trans), trimmedCurve.Bounds).CreateReversedCopy();
            }
            return CurveSegment.Create(trimmedCurve.Geometry.CreateTransformedCopy(trans), trimmedCurve.Bounds);
        }

        // HACK: It is unclear if Beams are guaranteed to always start and end at a Body Edge.
        // Robustly, one would have to check the distance to each Edge.
        private static bool EdgeHasBeamContributor(Edge edge, HashSet<Edge> beamEdges, Tracker tracker)
        {
            // True only when the tracker records contributors for the edge and at least one of
            // them is an edge of a beam body gathered in UpdateSharedTopology.
            return tracker.TryGetContributors(edge, out var contributedEdges) && contributedEdges.Any(beamEdges.Contains);
        }

        /// <summary>
        /// Returns true at the first face loop that has no edges and whose first vertex is this
        /// one. A vertex with no faces returns false.
        /// </summary>
        private static bool VertexIsDegenerateLoop(Vertex vertex)
        {
            // Check whether the Vertex is a wire body circle
            foreach (var face in vertex.Faces)
            {
                foreach (var loop in face.Loops)
                {
                    if (loop.Edges.Count == 0 && loop.Vertices.First() == vertex)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Gathers an IPart tree collecting any component or part with ShareTopology property set to Share or Merge.
        /// </summary>
        /// <param name="part">Part to gather from</param>
        /// <param name="sharedTopologyParts">List to add parts to</param>
        private static void GatherSharedTopologyParts(IPart part, List<IPart> sharedTopologyParts)
        {
            if (part.ShareTopology == OblaLio.Api.V18.ShareTopology.Share || part.ShareTopology == OblaLio.Api.V18.ShareTopology.Merge)
            {
                sharedTopologyParts.Add(part);
            }
            foreach (var component in part.Components)
            {
                if (component.Content is IPart compPart)
                {
                    GatherSharedTopologyParts(compPart, sharedTopologyParts);
                }
            }
        }

        /// <summary>
        /// Runs the stitch or fuse delegate. On any exception it combines the tools into the target
        /// as pieces, so later steps still find every body inside the target, and it returns false
        /// so the caller can report the failure.
        /// </summary>
        private static bool ShareTopology(Body target, ICollection<Body> tools, Task shareTopology)
        {
            bool success = false;
            try
            {
                shareTopology();
                success = true;
            }
            // This is repairing an edge case using the default 0 absolute tolerance.
            // Breakage did not affect OblaLio's ShareTopology command.
            catch
            {
                target.CombinePieces(tools);
            }
            return success;
        }

        /// <summary>
        /// Rebuilds Rendering from the cached graphics whose options are on, with any preselection
        /// highlight first and the merge override graphic last.
        /// </summary>
        public void UpdateGraphics()
        {
            var graphics = new List<Graphic>();
            if (AddIn.EnableMergeOverride && this.preselectionGraphic != null)
            {
                graphics.Add(this.preselectionGraphic);
            }
            if (showEdgeJunctions && edgeJunctionGraphic != null)
            {
                graphics.Add(edgeJunctionGraphic);
            }
            if (showLaminarEdges && laminarEdgeGraphic != null)
            {
                graphics.Add(laminarEdgeGraphic);
            }
            if (showWireEdges && wireEdgeGraphic != null)
            {
                graphics.Add(wireEdgeGraphic);
            }
            if (showWireJunctions && vertexJunctionGraphic != null)
            {
                graphics.Add(vertexJunctionGraphic);
            }
            if (showWireEnds && freeVertexGraphic != null)
            {
                graphics.Add(freeVertexGraphic);
            }
            if (AddIn.EnableMergeOverride && mergeOverrideGraphic != null)
            {
                graphics.Add(mergeOverrideGraphic);
            }
            this.Rendering = Graphic.Create(null, null, graphics, Matrix.Identity);
        }

        /// <summary>
        /// Passed as the second argument of every Fuse call.
        /// </summary>
        private static bool skipProblemBodies = true;

        /// <summary>
        /// Computes the shared topology graphics.
        /// </summary>
        public void UpdateSharedTopology()
        {
            // Skips the whole recompute when nothing has changed since the last one.
            if (dirty == false)
                return;
            dirty = false;
            // Cleared before the rebuild, so AdjustSelection and the selection handler only see
            // edges from this run.
            mergedDesEdges.Clear();
            var sharedTopologyParts = new List<IPart>();
            GatherSharedTopologyParts(this.Window.Document.MainPart, sharedTopologyParts);
            var wirePrimitives = new List<Primitive>();
            var junctionPrimitives = new List<Primitive>();
            var junctionVertices = new List<OblaLio.Api.V18.Geometry.Point>();
            var freeVertices = new List<OblaLio.Api.V18.Geometry.Point>();
            var laminarPrimitives = new List<Primitive>();
            // Created only with merge override enabled, and every use below checks the same flag.
            MegaTracker megaTracker = null;
            if (AddIn.EnableMergeOverride)
            {
                megaTracker = new MegaTracker();
            }

            // Read once, so every part in this recompute uses the same setting.
            bool useTolerantStitching = Settings.Default.UseTolerantStitching;
            foreach (var part in sharedTopologyParts)
            {
                var bodiesToStitch = new List<OblaLio.Api.V18.Modeler.Body>();
                var bodiesToFuse = new List<OblaLio.Api.V18.Modeler.Body>();
                // Maps each copied face to its body's number, so classification can tell whether
                // an edge's two faces came from different bodies. Beam bodies get no number.
                var bodyIdFromFace = new Dictionary<Face, int>();
                int bodyId = 0;
                foreach (var designBody in part.GetDescendants<IDesignBody>())
                {
                    // Hidden bodies are left out of the shared-topology check.
                    if (designBody.IsVisible(null))
                    {
                        var designBodyMaster = designBody.Master;
                        if (AddIn.EnableMergeOverride)
                        {
                            megaTracker.AddDesignBody(designBodyMaster);
                        }
                        // Works on a copy so stitching and fusing never change the document's own
                        // bodies. The face and edge maps are kept for tracing results back.
                        var body = designBodyMaster.Shape.Copy(out var originalFaceToCopiedFace, out var originalEdgeToCopiedEdge);
                        if (AddIn.EnableMergeOverride)
                        {
                            foreach (var kv in originalEdgeToCopiedEdge)
                            {
                                megaTracker.AddOriginalEdgeToCopiedEdge(kv.Key, kv.Value);
                            }
                        }
                        var trans = designBody.TransformToMaster;
                        // The master shape is moved by the inverse of TransformToMaster, placing
                        // the copy where this occurrence sits within the part.
                        body.Transform(trans.Inverse);
                        // Incremented before use, so numbering starts at 1.
                        bodyId++;
                        foreach (var face in body.Faces)
                        {
                            bodyIdFromFace[face] = bodyId;
                        }
                        // Open bodies are stitched only when tolerant stitching is on. Closed
                        // bodies, and all bodies when it is off, go straight to the fuse list.
                        if (useTolerantStitching && body.IsClosed == false)
                        {
                            //stitch open bodies
                            bodiesToStitch.Add(body);
                        }
                        else
                        {
                            bodiesToFuse.Add(body);
                        }
                    }
                }
                var tracker = Tracker.Create();
                // Stitching needs at least two bodies, so a single open body simply joins the fuse
                // list.
                if (bodiesToStitch.Count > 1)
                {
                    // The first open body becomes the target and is removed from the list. For
                    // example, with three open sheets the first is stitched to the other two.
                    var stitchTarget = bodiesToStitch[0];
                    bodiesToStitch.RemoveAt(0);
                    bool success = ShareTopology(stitchTarget, bodiesToStitch,
                        () => stitchTarget.Stitch(bodiesToStitch, Settings.Default.StitchingTolerance, tracker));
                    if (!success)
                    {
                        OblaLio.Api.V18.Application.ReportStatus(Resources.FailedToStitchError);
                    }
                    // The stitched result is split into its pieces, and each piece is fused like
                    // any other body.
                    var pieces = stitchTarget.SeparatePieces();
                    foreach (var body in pieces)
                    {
                        bodiesToFuse.Add(body);
                    }
                }
                else
                {
                    bodiesToFuse.AddRange(bodiesToStitch);
                }
                var beamEdges = new HashSet<Edge>();
                // Visible beams are grouped, and each connected group becomes one body. Its edges
                // are recorded so EdgeHasBeamContributor can recognize results that came from
                // beams.
                foreach (var beams in part.GetDescendants<IBeam>()
                    .Where(beam => BeamHelper.IsVisible(beam))
                    .ToArray()
                    .WalkSimilarBeams())
                {
                    foreach (var connectedBeams in beams.WalkConnectedBeams())
                    {
                        var bodyFromBeams = new BeamBody(connectedBeams);
                        var body = bodyFromBeams.Body;
                        beamEdges.UnionWith(body.Edges);
                        bodiesToFuse.Add(body);
                    }
                }
                // A part with no visible bodies or beams is skipped entirely.
                if (bodiesToFuse.Count == 0)
                    continue;
                // Fuse together all the resulting bodies
                var fuseTarget = bodiesToFuse[0];
                // A single body is not fused, but its edges are still sorted below.
                if (bodiesToFuse.Count > 1)
                {
                    bodiesToFuse.RemoveAt(0);
                    bool success = ShareTopology(fuseTarget, bodiesToFuse, () => fuseTarget.Fuse(bodiesToFuse, skipProblemBodies, tracker));
                    if (!success)
                    {
                        OblaLio.Api.V18.Application.ReportStatus(Resources.FailedToShareError);
                    }
                }
                //Seperate into different cases: Wire Body, Edge Junction, Vertex Junction, Laminar Edge
                var vertices = new HashSet<Vertex>();

                // track the fused edges back to the copied bodies
                if (AddIn.EnableMergeOverride)
                {
                    // Set after the fuse, so the tracker already holds the fuse results when edges
                    // are traced back.
                    megaTracker.SetFuseTracker(tracker);
                }

                // Each fused edge is sorted by how many fins use it.
                foreach (var edge in fuseTarget.Edges)
                {
                    switch (edge.Fins.Count)
                    {
                        case 1:
                            // A fin with no loop marks a wire edge, and its end vertices are kept
                            // for the vertex pass below. A closed wire with one shared vertex adds
                            // it once.
                            if (edge.Fins.First().Loop == null)
                            {
                                wirePrimitives.Add(CurvePrimitive.Create(edge));
                                var startVertex = edge.StartVertex;
                                if (startVertex != null)
                                {
                                    vertices.Add(startVertex);
                                }
                                var endVertex = edge.EndVertex;
                                if (endVertex != null && endVertex != startVertex)
                                {
                                    vertices.Add(endVertex);
                                }
                            }
                            else if (EdgeHasBeamContributor(edge, beamEdges, tracker))
                            {
                                junctionPrimitives.Add(CurvePrimitive.Create(edge));
                            }
                            else
                            {
                                laminarPrimitives.Add(CurvePrimitive.Create(edge));
                            }
                            break;
                        case 2:
                            {
                                // Flag as an Edge Junction when the faces stem from more than one body
                                if (CollectionHelper.TryGetMembers(edge.Faces, out Face edgeFace0, out Face edgeFace1))
                                {
                                    if (!tracker.TryGetContributors(edgeFace0, out var contributors0))
                                    {
                                        contributors0 = new[] { edgeFace0 };
                                    }
                                    if (!tracker.TryGetContributors(edgeFace1, out var contributors1))
                                    {
                                        contributors1 = new[] { edgeFace1 };
                                    }
                                    var bodyIds = new List<int>();
                                    foreach (var face in Walk.Over(contributors0, contributors1))
                                    {
                                        if (bodyIdFromFace.TryGetValue(face, out int id))
                                        {
                                            CollectionHelper.AddUnique(bodyIds, id);
                                        }
                                    }
                                    if (bodyIds.Count > 1)
                                    {
                                        if (AddIn.EnableMergeOverride)
                                        {
                                            // With merge override, the original design edges
                                            // behind this fused edge are recorded as merged.
                                            mergedDesEdges.AddRange(megaTracker.GetOriginalDesignEdges(edge));
                                        }
                                        junctionPrimitives.Add(CurvePrimitive.Create(edge));
                                        // Leaves the switch, so the beam check below does not add
                                        // the edge a second time.
                                        break;
                                    }
                                }

                                // Flag as an Edge Junction in case the Beam body passed through the sheet without intersecting
                                if (EdgeHasBeamContributor(edge, beamEdges, tracker))
                                {
                                    junctionPrimitives.Add(CurvePrimitive.Create(edge));
                                }

                                break;
                            }
                        // Edges with no fins are not drawn.
                        case 0:
                            break;
                        default:
                            // Edges with more than two fins are always junctions
                            if (AddIn.EnableMergeOverride)
                            {
                                mergedDesEdges.AddRange(megaTracker.GetOriginalDesignEdges(edge));
                            }
                            junctionPrimitives.Add(CurvePrimitive.Create(edge));
                            break;
                    }
                }

                // Only end vertices of wire edges are checked. An edge that starts and ends at the
                // vertex counts twice, so a vertex with three edges is a junction, a vertex with
                // one open edge is a free end, and a vertex with two edges, or with one closed
                // loop, is neither.
                foreach (var vertex in vertices)
                {
                    var edges = vertex.Edges;
                    int edgesCount = edges.Count;
                    foreach (var edge in edges)
                    {
                        if (edge.StartVertex == vertex && edge.EndVertex == vertex)
                        {
                            //count the endpoint twice for loops
                            ++edgesCount;
                        }
                    }
                    // A vertex that is itself a degenerate loop is also shown as a junction,
                    // whatever its edge count.
                    if (edgesCount > 2 || VertexIsDegenerateLoop(vertex))
                    {
                        junctionVertices.Add(vertex.Position);
                    }
                    else if (edgesCount == 1)
                    {
                        freeVertices.Add(vertex.Position);
                    }
                }
            }

            // Both styles draw in pixel space and flat.
            var style1 = new GraphicStyle()
            {
                IsPixelSpace = true,
                IsFlatOn = true
            };
            var style2 = new GraphicStyle()
            {
                IsPixelSpace = true,
                IsFlatOn = true
            };
            this.edgeJunctionGraphic = Graphic.Create(style1, junctionPrimitives);
            this.laminarEdgeGraphic = Graphic.Create(style1, laminarPrimitives);
            this.wireEdgeGraphic = Graphic.Create(style1, wirePrimitives);
            // Vertex junctions are drawn as triangles and free wire ends as pentagons, sized by
            // JunctionSize and FreeSize.
            this.vertexJunctionGraphic = Graphic.Create(style2, CreateMarkers(CreatePolygon(3, this.JunctionSize), junctionVertices));
            this.freeVertexGraphic = Graphic.Create(style2, CreateMarkers(CreatePolygon(5, this.FreeSize), freeVertices));
            // Pushes the freshly built graphics into Rendering.
            this.UpdateGraphics();
        }

        /// <summary>
        /// Makes one graphic per location by translating the shared marker primitive to that point,
        /// so markers keep their pixel size at every location.
        /// </summary>
        private static ICollection<Graphic> CreateMarkers(Primitive marker, IEnumerable<OblaLio.Api.V18.Geometry.Point> locations, MeshEdgeDisplay meshEdgeDisplay = MeshEdgeDisplay.None)
        {
            var markerStyle = new GraphicStyle()
            {
                IsPixelSpace = true,
                IsFlatOn = true,
            };
            var primitives = new[] { marker };
            return locations.Select(location => Matrix.CreateTranslation(location.Vector))
                            .Select(trans => Graphic.Create(markerStyle, primitives, null, trans, meshEdgeDisplay))
                            .ToList();
        }

        /// <summary>
        /// Builds a filled regular polygon of the given radius in the XY plane, centred on the
        /// origin, with a fan of triangles.
        /// </summary>
        private static MeshPrimitive CreatePolygon(int nSides, double radius)
        {
            // describe the points at the corners of the polygon
            // all points are in a plane, and the z-axis is perpendicular to the plane
            var vertices = new OblaLio.Api.V18.Geometry.Point[nSides];
            // For example, with 3 sides the step is 120 degrees and the half-step offset puts the
            // corners at 60, 180 and 300 degrees.
            var rotateDelta = Math.PI * 2.0 / nSides;
            for (var i = 0; i < nSides; i++)
            {
                var a = (i + 0.5) * rotateDelta;
                var x = radius * Math.Cos(a);
                var y = radius * Math.Sin(a);
                vertices[i] = OblaLio.Api.V18.Geometry.Point.Create(x, y, 0);
            }
            // Describe the area that is to be used. Use triangles to describe the
            // area. Each Facet describes a single triangle with 3 references to points
            // which form the vertices of the triangle. The MeshFacet consists of all
            // the triangles required to describe the filled area.
            var triangleCount = nSides - 2;
            var triangles = new Facet[triangleCount];
            // The fan shares corner 0. With 5 sides it makes three triangles: (0,1,2), (0,2,3) and
            // (0,3,4).
            for (var i = 0; i < triangleCount; i++)
            {
                // tri.BaseIndex specifies the offset in the vertices array to the point that should be used for point 0 in the triangle
                // tri.I specifies the offset in a 2 triangle square of the vertex for point 1 of the triangle
                // tri.J specifies the offset in a 2 triangle square of the vertex for point 2 of the triangle
                triangles[i] = new Facet(baseIndex: 0, i: i + 1, j: i + 2);
            }
            // Direction.DirZ is the normal of the planar mesh, matching the plane the corners lie
            // in.
            return MeshPrimitive.CreatePlanar(vertices, Direction.DirZ, triangles);
        }
    }
}
