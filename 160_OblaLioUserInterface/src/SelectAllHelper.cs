/*
 * Works out what "select all" should select in an interaction window. The legacy command collects
 * sketch curves from the active sketches that are not section sketches, restricted to the
 * sketching plane when there is one; with no section shown, it selects body faces instead.
 * SelectAll takes the current selection. When it is empty, it picks a collector by the window's
 * section mode: sketch, section or 3D. Otherwise it widens each selected item to its visible
 * siblings of the same kind. Either way, blocking items then contribute their children, and
 * anything the post filter rejects is removed. FilterSettingsStateGuard turns a smart filter into
 * allow-all while the 3D collector runs and puts the previous settings back when it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds no state of its own: each call builds its result in a fresh set, which is either
    /// returned or assigned to the context's selection.
    /// </summary>
    public static class SelectAllHelper
    {
        /// <summary>
        /// Writes its result straight into the context's Selection and returns nothing. It does
        /// nothing when the active root context is not an IInteractionContext. The window must also
        /// implement IHasSectionSite and IHostWindow, because the casts below throw otherwise.
        /// </summary>
        public static void legacySelectAllCommand_Execute(IInteractionWindow activeWindow)
        {
            if (activeWindow.GetActiveContext<IRootContext>() is IInteractionContext context)
            {
                // Section sketches are dropped. The rest are copied into a List so that Count can
                // size the per-sketch array below.
                var activeSketches = new List<ISketchCurveContainer>(context.ActiveSketches.Filter((c) => !(c is ISectionSketch)));
                // Slot i holds the curves of the i-th sketch in activeSketches, filled in order
                // through whichsketch.
                var curvesPerSketch = new ICollection<ISketchCurve>[activeSketches.Count];

                // With no sketching plane, each sketch contributes all its curves; otherwise it
                // contributes only the curves that lie on that plane.
                var p = context.SketchingPlane;
                int whichsketch = 0;
                foreach (var sketch in activeSketches)
                {
                    curvesPerSketch[whichsketch++] = p == null ? sketch.SketchCurves : SectionPlaneInfo.GetCurvesOnPlane(sketch, p);
                }
                // Joins the per-sketch collections into one collection, so the Count test below
                // covers every sketch together.
                ICollection<ISketchCurve> curvesInScope = CompoundCollection<ISketchCurve>.Create(curvesPerSketch);

                // Curves replace the selection only when at least one was found and the section is
                // shown. Either way they are wrapped as evaluations.
                if (curvesInScope.Count > 0 && ((IHasSectionSite)activeWindow).ShowSection)
                {
                    if (((IHostWindow)activeWindow).ActiveTool is ISelectionTool)
                    {
                        ((IHasSelection)context).Selection = new CollectionConverter<ISketchCurve, IEvaluation>(curvesInScope);
                    }
                    else
                    {
                        ((IHasSelection)context).Selection = new CollectionConverter<ISketchCurve, IEvaluation>(curvesInScope);
                    }
                }
                else if (!((IHasSectionSite)activeWindow).ShowSection)
                {
                    // Reached only when the section is hidden. If the section is shown but no
                    // curves were found, the selection is left as it was.
                    IPart part = CurrentPartHelper.GetCurrentPart((IHostWindow)activeWindow);
                    // With no current part, the selection stays unchanged.
                    if (part != null)
                    {
                        ((IHasSelection)context).Selection = SelectAllFaces(((IHostWindow)activeWindow).ActiveView, part, ((IHasSelection)context).Selection);
                    }
                }
            }
        }

        /// <summary>
        /// Adds every face of every body in the part that is visible under the view's overrides. A
        /// null view passes null overrides to the visibility test.
        /// </summary>
        private static ICollection<IEvaluation> GetAllVisibleFaces(GraphicsScene view, IPart part)
        {
            Set<IEvaluation> set = new Set<IEvaluation>();
            IHasVisualOverride visualOverride = view == null ? null : view.VisualOverrides;
            foreach (INominalBody inominalBody in part.WalkAllBodies)
            {
                if (AppearanceHelper.IsVisible(inominalBody, visualOverride))
                {
                    foreach (INominalFace face in inominalBody.Faces)
                    {
                        set.Add(face);
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// A null or empty selection yields all visible faces. Otherwise each selected item's body
        /// contributes all of its faces, and a selected face on a surface body also brings in other
        /// visible surface bodies on the same plane.
        /// </summary>
        private static ICollection<IEvaluation> SelectAllFaces(GraphicsScene view, IPart part, ICollection<IEvaluation> selection)
        {
            Set<IEvaluation> evaluations = new Set<IEvaluation>();
            if ((selection == null) || (selection.Count == 0))
            {
                return GetAllVisibleFaces(view, part);
            }

            // Tracks bodies already handled, so a body with several selected faces is expanded
            // once. Only the first selected item of each body reaches the coplanar search below.
            List<INominalBody> checkedBodies = new List<INominalBody>();
            IHasVisualOverride visualOverride = (view == null) ? null : view.VisualOverrides;
            foreach (IEvaluation evaluation in selection)
            {
                INominalFace face2;
                // Gets the item itself if it is a body, or the body containing it. Items outside
                // any body give null and are skipped.
                INominalBody parentOrSelf = evaluation.GetParentOrSelf<INominalBody>();
                if ((parentOrSelf == null) || checkedBodies.Contains(parentOrSelf))
                {
                    continue;
                }
                // The body is recorded before the visibility test, so a hidden body is tested only
                // once and then skipped.
                checkedBodies.Add(parentOrSelf);
                if (!AppearanceHelper.IsVisible(parentOrSelf, visualOverride))
                {
                    continue;
                }
                foreach (INominalFace face in parentOrSelf.Faces)
                {
                    evaluations.Add(face);
                }
                // The coplanar search runs only for surface bodies, and only when the selected
                // item is a face. Selecting a whole surface body adds just its own faces.
                if ((parentOrSelf.Type != DesignBodyType.Surface) || ((face2 = evaluation as INominalFace) == null))
                {
                    continue;
                }
                IPlane surface1 = face2.ModelerFace.GetSurface<IPlane>();
                foreach (INominalBody body2 in part.WalkAllBodies)
                {
                    if (body2 == parentOrSelf)
                    {
                        continue;
                    }
                    if (body2.Type != DesignBodyType.Surface)
                    {
                        continue;
                    }
                    if (!AppearanceHelper.IsVisible(body2, visualOverride))
                    {
                        continue;
                    }
                    // Each other surface body is judged by its first face alone. That face is the
                    // one compared with the selected face's plane, and the one added when the
                    // planes coincide.
                    INominalFace firstMember = CollectionHelper.GetFirstMember<INominalFace>(body2.Faces);
                    IPlane surface = firstMember.ModelerFace.GetSurface<IPlane>();
                    if (!Plane.Coincident(surface1, surface))
                    {
                        continue;
                    }
                    evaluations.Add(firstMember);
                }
            }
            return evaluations;
        }

        /// <summary>
        /// Returns a new set and never changes the passed selection, which must not be null because
        /// its Count is read. The post filter stage at the end applies to both the empty and
        /// non-empty paths.
        /// </summary>
        public static ICollection<IEvaluation> SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection)
        {
            Set<IEvaluation> newSelection = new Set<IEvaluation>();

            if (selection.Count == 0)
            {
                // A section mode not listed here leaves the set empty before the post filter runs.
                switch (window.SectionMode)
                {
                    case SectionMode.Sketch:
                        SelectAllSketch(window, context, newSelection);
                        break;
                    case SectionMode.Section:
                        SelectAllSection(window, context, newSelection);
                        break;
                    case SectionMode.ThreeD:
                        SelectAll3D(window, context, newSelection);
                        break;
                }
            }
            else
            {
                // Each item goes through the checks in order, and the first branch that matches
                // ends its handling with continue.
                foreach (IEvaluation curEval in selection)
                {
                    // Parts are kept as they are and are never widened to siblings.
                    if (curEval is IPart)
                    {
                        newSelection.Add(curEval);
                        continue;
                    }

                    // An extension object that does not opt into AddSiblings stays selected on its
                    // own.
                    if (curEval is IExtensionObjectSelection extSelection && !extSelection.SelectAllBehavior.HasFlag(ExtensionSelectAllBehavior.AddSiblings))
                    {
                        newSelection.Add(curEval);
                        continue;
                    }

                    // An item that an earlier item already added as a sibling is not widened
                    // again. For example, a second curve of a sketch already expanded is skipped.
                    if (newSelection.Contains(curEval))
                    {
                        continue;
                    }

                    ISketchCurve curve = curEval as ISketchCurve;
                    // In sketch mode a curve widens to all curves of its parent sketch that lie on
                    // the section plane, except generated or invisible ones. The selected curve
                    // survives only if it passes those same tests.
                    if (window.SectionMode == SectionMode.Sketch && curve != null)
                    {
                        foreach (ISketchCurve curve2 in SectionPlaneInfo.GetCurvesOnPlane(curve.Parent, window.SectionPlane))
                        {
                            if (curve2.IsGeneratedCurve)
                            {
                                continue;
                            }
                            if (AppearanceHelper.IsVisible(curve2, window.VisualOverrides))
                            {
                                newSelection.Add(curve2);
                            }
                        }
                        continue;
                    }

                    // Section mesh points become the section outlines from the window's mesh
                    // section manager. Profile and bead points become one mesh point made of all
                    // facets. Any other code falls through to the generic sibling handling below.
                    if (curEval is IMeshPoint meshPoint)
                    {
                        if (meshPoint.Code == MeshPointCode.Section)
                        {
                            MeshSectionManager section = window.MeshSectionManager;
                            newSelection.AddRange(section.GetMeshSectionOutlines(meshPoint));
                            continue;
                        }
                        else if (meshPoint.Code == MeshPointCode.Profile || meshPoint.Code == MeshPointCode.Bead)
                        {
                            // For an occurrence, the facets are read from its master, and the new
                            // mesh point is mapped back to the matching occurrence.
                            ITransformOcc occ = meshPoint as ITransformOcc;
                            IMeshPoint parentMesh = meshPoint;
                            if (occ != null)
                            {
                                parentMesh = occ.Master as IMeshPoint;
                            }

                            int[] facets = parentMesh.GetAllFacets();
                            // When there are no facets, the item adds nothing, not even itself.
                            if (facets is null)
                            {
                                continue;
                            }
                            IMeshPoint profile = MeshPoint.Create(parentMesh.Parent, facets);

                            if (occ != null)
                            {
                                profile = Occurrence.GetEquivalentOccurrence<IMeshPoint>(meshPoint, profile);
                            }

                            newSelection.Add(profile);

                            continue;
                        }
                    }

                    // Siblings are matched against the master's runtime type, so occurrences and
                    // masters compare alike.
                    Type type = Occurrence.GetMaster(curEval).GetType();
                    IEdgePoint edgePoint = curEval as IEdgePoint;
                    IEvaluation parent = curEval.Parent;
                    IPart parentPart = parent as IPart;
                    // When the parent is a part, siblings are gathered from the parent part itself
                    // and from every part its walk yields whose type is not MasterPart.
                    if (parentPart != null)
                    {
                        foreach (IPart part in parentPart.WalkParts)
                        {
                            if (part == parentPart || part.Type != PartType.MasterPart)
                            {
                                newSelection.AddRange(GetSiblingChildren(window, part, curEval, type));
                            }
                        }
                        continue;
                    }

                    // An edge point that is not an end point of its edge, such as an interior
                    // point, stays selected alone. An end point widens to one end point for every
                    // vertex of the master body.
                    if (edgePoint != null)
                    {
                        IDesignEdge parentEdge = edgePoint.Parent;
                        // Checks whether the point's position matches either end point of its
                        // parent edge.
                        if (parentEdge.GetEndPoints().Where((p) => p.Point == edgePoint.Point).Count() == 0)
                        {
                            newSelection.Add(edgePoint);
                        }
                        else
                        {
                            var edgeBody = parentEdge.Parent;
                            var masterEdgeBody = Occurrence.GetMaster(edgeBody);
                            var edge = masterEdgeBody.Form;
                            // The master body's form must implement IBodyWithVerticesInternal, or
                            // this cast throws.
                            var vertices = ((IBodyWithVerticesInternal)(masterEdgeBody.Form.Body)).Vertices;
                            foreach (var vertex in vertices)
                            {
                                // A vertex without edges has no design edge to take an end point
                                // from, so it is skipped.
                                if (vertex.Edges.Count == 0)
                                {
                                    continue;
                                }
                                // The vertex is reached through its first edge. Whichever end
                                // point of that edge lies within the vertex's own precision of its
                                // position stands for the vertex.
                                var dEdge = CollectionHelper.GetFirstMember(vertex.Edges);
                                var tedge = edge.GetDesignEdge(dEdge);
                                var epoints = tedge.GetEndPoints();
                                foreach (var p in epoints)
                                {
                                    if (p.Point.IsInVicinity(vertex.Position, vertex.ComputePrecision()))
                                    {
                                        // The master's end point is mapped to the occurrence under
                                        // the selected edge's body. The break keeps it to one
                                        // point per vertex even if both ends are within tolerance.
                                        newSelection.Add(Occurrence.GetEquivalentOccurrence(edgeBody, p));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Every other kind of item widens to same-kind children of its parent.
                        newSelection.AddRange(GetSiblingChildren(window, parent, curEval, type));
                    }
                }
            }

            // The window must implement IHasSelectionPostFilters. With no current post filter, the
            // collected set is returned as it is.
            ISelectionPostFilter currentSelectionPostFilter = ((IHasSelectionPostFilters)window).CurrentSelectionPostFilter;
            if (currentSelectionPostFilter != null)
            {
                // Additions go through a modifier obtained for the set rather than into the set
                // directly while it is being enumerated.
                using (CollectionModifier<IEvaluation> modifier = CollectionHelper.GetModifier(newSelection))
                {
                    foreach (IEvaluation evaluation in newSelection)
                    {
                        IBlocking blockingOutput = evaluation as IBlocking;
                        if (blockingOutput != null)
                        {
                            // The volumes, faces, edges and vertices of a blocking item are added
                            // before filtering, so they face the same post filter test.
                            modifier.AddRange(blockingOutput.BlockVolumes);
                            modifier.AddRange(blockingOutput.BlockFaces);
                            modifier.AddRange(blockingOutput.BlockEdges);
                            modifier.AddRange(blockingOutput.BlockVertices);
                        }
                    }
                }

                // Runs after the first modifier is disposed, so the blocking children added above
                // are tested too. Anything IsValid rejects is removed.
                using (CollectionModifier<IEvaluation> outerModifier = CollectionHelper.GetModifier(newSelection))
                {
                    foreach (IEvaluation evaluation in newSelection)
                    {
                        if (!currentSelectionPostFilter.IsValid(evaluation, false))
                        {
                            outerModifier.Remove(evaluation);
                        }
                    }
                }
            }

            return newSelection;
        }

        /// <summary>
        /// A design context supplies its own current part. Any other context falls back to the host
        /// window's current part.
        /// </summary>
        private static IPart GetCurrentPart(IInteractionWindow window, IInteractionContext context)
        {
            if (context is IDesignContext designContext)
            {
                return designContext.CurrentPart;
            }
            else
            {
                return CurrentPartHelper.GetCurrentPart((IHostWindow)window);
            }
        }

        /// <summary>
        /// When both incubator options are on and the context is a design context, visible curve
        /// groups in the current part's sketch containers are added as groups, and their curves are
        /// kept out of the individual curve pass.
        /// </summary>
        private static void SelectAllSketch(IInteractionWindow window, IInteractionContext context, Set<IEvaluation> newSelection)
        {
            List<ISketchCurve> curvesInGroup = new List<ISketchCurve>();

            if (IncubatorOptions.ValdanoMark && IncubatorOptions.CurveGroups)
            {
                if (context is IDesignContext designContext)
                {
                    foreach (var group in designContext.CurrentPart.GetChildren<ISketchCurveContainer>().SelectMany(container => container.GetChildren<ISketchCurveGroup>()))
                    {
                        // A group's visibility is judged by its first curve alone. An empty group
                        // gives null and is skipped.
                        ISketchCurve curve = group.SketchCurves.FirstOrDefault();
                        if (curve != null && AppearanceHelper.IsVisible(curve, window.VisualOverrides))
                        {
                            curvesInGroup.AddRange(group.SketchCurves);
                            newSelection.Add(group);
                        }
                    }
                }
            }

            // Adds curves from the active sketches that are not generated, are visible, and do not
            // belong to a group added above.
            newSelection.AddRange(context.CurvesInActiveSketches.Filter(curve => !curve.IsGeneratedCurve && AppearanceHelper.IsVisible(curve, window.VisualOverrides) && !curvesInGroup.Contains(curve)));

            // Under this option the visible open planar bodies lying on the section plane are
            // added as well. With no current part, the curves gathered so far are kept.
            if (IncubatorOptions.ValdanoMark)
            {
                IPart part = GetCurrentPart(window, context);

                if (part == null)
                {
                    return;
                }

                newSelection.AddRange(GetAllBodiesOnPlaneValdanoTCHL(window, part, window.SectionPlane));
            }
        }

        /// <summary>
        /// Adds each face of a visible body that has at least one cross-section curve in the
        /// context. With no current part, nothing is added.
        /// </summary>
        private static void SelectAllSection(IInteractionWindow window, IInteractionContext context, Set<IEvaluation> newSelection)
        {
            IPart part = GetCurrentPart(window, context);
            if (part == null)
            {
                return;
            }

            foreach (var body in part.WalkAllBodies)
            {
                if (AppearanceHelper.IsVisible(body, window.VisualOverrides))
                {
                    foreach (var face in body.Faces)
                    {
                        if (SelectionHelper.GetCrossSectionCurves(context, face).Count > 0)
                        {
                            newSelection.Add(face);
                        }
                    }
                }
            }

            if (IncubatorOptions.ValdanoMark)
            {
                newSelection.AddRange(GetAllBodiesOnPlaneValdanoTCHL(window, part, window.SectionPlane));
            }
        }

        /// <summary>
        /// Keeps visible bodies that are not closed, whose faces form a planar set, and whose plane
        /// is geometrically coincident with the given plane. Because &amp;&amp; short-circuits,
        /// bodyPlane is read only after IsPlanarSet has returned true.
        /// </summary>
        internal static ICollection<INominalBody> GetAllBodiesOnPlaneValdanoTCHL(IInteractionWindow window, IPart part, IPlane plane)
        {
            LazyList<INominalBody> list = new LazyList<INominalBody>();
            foreach (INominalBody body in part.WalkAllBodies)
            {
                if (AppearanceHelper.IsVisible(body, window.VisualOverrides)
                    && !body.Form.Body.IsClosedBody
                    && NominalFaceHelper.IsPlanarSet(body.Faces.Select(nomFace => nomFace.ModelerFace).ToList(), false, out IPlane bodyPlane)
                    && bodyPlane.CompareGeometry(plane).CoincidentForms())
                {
                    list.Add(body);
                }
            }
            return list.List;
        }

        /// <summary>
        /// Walks each unconcealed part through its master's children and maps every child back to
        /// its occurrence in that part. Curve containers contribute their curves, or the beams that
        /// hold them. Other children contribute themselves, except default coordinate systems.
        /// </summary>
        private static void SelectAll3D(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> newSelection)
        {
            IPart part = GetCurrentPart(window, context);
            if (part == null)
            {
                return;
            }

            // For the whole walk, a smart filter is turned into allow-all. The using block
            // restores the previous settings even if an exception is thrown.
            using (new FilterSettingsStateGuard(window.FilterSettings))
            {
                foreach (IPart childPart in part.WalkUnConcealedParts)
                {
                    // A fresh path helper per part stores that part's path, so children read from
                    // the master can be turned back into their occurrences in this part.
                    PartPathHelper pathHelper = new PartPathHelper();
                    pathHelper.StorePath(childPart);
                    foreach (IEvaluation child in Occurrence.GetMaster(childPart).GetChildren<IEvaluation>())
                    {
                        if (child is ISketchCurveContainer container)
                        {
                            foreach (ISketchCurve curve in pathHelper.GetOriginal(container).SketchCurves)
                            {
                                // A curve that belongs to a beam is added as that beam rather than
                                // as the curve.
                                IBeam beam = BeamReferenceHelper.GetBeamFromEval(curve);
                                if (CanSelect(window, curve))
                                {
                                    if (beam != null)
                                    {
                                        newSelection.Add(beam);
                                    }
                                    else
                                    {
                                        newSelection.Add(curve);
                                    }
                                }
                                // When this legacy behavior check passes and the filter is
                                // non-smart with vertices on and bodies off, the end points of
                                // plain curves are added even if CanSelect rejected the curve
                                // itself.
                                if (LegacyBehavior.IsCurrent(1.331))
                                {
                                    if (beam == null && !window.FilterSettings.IsSmart && window.FilterSettings.Vertex && !window.FilterSettings.Body)
                                    {
                                        foreach (ICurvePoint point in curve.GetEndPoints())
                                        {
                                            newSelection.Add(point);
                                        }
                                    }
                                }
                            }
                        }
                        else if (!(child is ICoordinateSystem cs) || !cs.IsDefault)
                        {
                            // Reached for every child that is not a curve container, except a
                            // coordinate system marked as default.
                            if (LegacyBehavior.IsCurrent(1.331))
                            {
                                if (!window.FilterSettings.IsSmart)
                                {
                                    INominalBody nomBody = child as INominalBody;
                                    // Each of the three blocks below runs only for bodies and only
                                    // when the body filter is off. Faces, edges and vertices each
                                    // depend on their own filter flag.
                                    if (nomBody != null && window.FilterSettings.Face && !window.FilterSettings.Body)
                                    {
                                        foreach (INominalFace nomFace in nomBody.Faces)
                                        {
                                            newSelection.Add(nomFace);
                                        }
                                    }

                                    if (nomBody != null && window.FilterSettings.Edge && !window.FilterSettings.Body)
                                    {
                                        foreach (INominalEdge nomFace in nomBody.Edges)
                                        {
                                            newSelection.Add(nomFace);
                                        }
                                    }

                                    if (nomBody != null && window.FilterSettings.Vertex && !window.FilterSettings.Body)
                                    {
                                        INominalBody masterBody = Occurrence.GetMaster(nomBody);
                                        // This cast throws if the master body's form does not
                                        // implement IBodyWithVerticesInternal.
                                        foreach (var vertex in ((IBodyWithVerticesInternal)(masterBody.Form.Body)).Vertices)
                                        {
                                            // As in the edge-point branch above, vertices with no
                                            // edges are skipped before the first edge is taken.
                                            if (vertex.Edges.Count == 0)
                                            {
                                                continue;
                                            }
                                            var edge = CollectionHelper.GetFirstMember(vertex.Edges);
                                            var edgepoints = masterBody.Form.GetDesignEdge(edge).GetEndPoints();
                                            foreach (var edgepoint in edgepoints)
                                            {
                                                // The first end point within the vertex's precision
                                                // stands for that vertex, the same as in the
                                                // edge-point branch of SelectAll.
                                                if (edgepoint.Point.IsInVicinity(vertex.Position, vertex.ComputePrecision()))
                                                {
                                                    //found equivalent edgepoint
                                                    newSelection.Add(Occurrence.GetEquivalentOccurrence(nomBody, edgepoint));
                                                    break;//keep checking other vertices
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The child itself is added only when it maps to an occurrence and
                            // passes CanSelect. A null original adds nothing.
                            IEvaluation original = pathHelper.GetOriginal(child);
                            if (original != null && CanSelect(window, original))
                            {
                                newSelection.Add(original);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// An item passes only if it has a layer, is an extension object allowing Global select-all
        /// (or is not an extension object), is visible, and is allowed by the filter. Which flag a
        /// body needs depends on the legacy behavior check: Body when it passes, Face otherwise.
        /// </summary>
        private static bool CanSelect(IInteractionWindow window, IEvaluation eval)
        {
            if (!(eval is IHasLayer evalLayer))
            {
                return false;
            }
            if (eval is IExtensionObjectSelection extSelection && !extSelection.SelectAllBehavior.HasFlag(ExtensionSelectAllBehavior.Global))
            {
                return false;
            }
            if (!AppearanceHelper.IsVisible(evalLayer, window.VisualOverrides))
            {
                return false;
            }
            if (!FilterSettings.IsObjectAllowedByFilter(window.FilterSettings, eval, window.VisualOverrides))
            {
                return false;
            }
            if (LegacyBehavior.IsCurrent(1.331)) 
            {                
                if (eval is INominalBody && !window.FilterSettings.Body)
                {
                    return false;
                }
            }
            else
            {
                if (eval is INominalBody && !window.FilterSettings.Face)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Collects the children of the parent's master that match the sample. Bodies match on
        /// being closed or open, custom objects match on Type, and everything else matches by type
        /// assignability. Each match is mapped back through the parent's path and checked for
        /// visibility.
        /// </summary>
        private static ICollection<IEvaluation> GetSiblingChildren(IInteractionWindow window, IEvaluation parent, IEvaluation sample, Type type)
        {
            Set<IEvaluation> evaluations = new Set<IEvaluation>();
            IEvaluation master = Occurrence.GetMaster(parent);
            PartPathHelper helper = new PartPathHelper();
            // The return value is used only in the generic branch. The body and custom branches
            // call GetOriginal whatever it is.
            bool partHasPath = helper.StorePath(parent);
            IExtensionObjectSelection extSample = sample as IExtensionObjectSelection;
            foreach (IEvaluation child in master.GetChildren<IEvaluation>())
            {
                if (TypeHelper.IsType<INominalBody>(type))
                {
                    INominalBody childBody = child as INominalBody;
                    INominalBody sampleBody = sample as INominalBody;
                    if ((childBody != null) && (sampleBody != null))
                    {
                        INominalBody realChild = helper.GetOriginal<INominalBody>(childBody);
                        // For example, a closed solid as the sample gathers only closed bodies,
                        // and an open sheet gathers only open ones.
                        if ((realChild.Form.Body.IsClosedBody == sampleBody.Form.Body.IsClosedBody) && AppearanceHelper.IsVisible(realChild, window.VisualOverrides))
                        {
                            evaluations.Add(realChild);
                        }
                    }
                }
                else if (TypeHelper.IsType<ICustomObject>(type))
                {
                    ICustomObject childCustom = child as ICustomObject;
                    ICustomObject sampleCustom = sample as ICustomObject;
                    if ((childCustom != null) && (sampleCustom != null))
                    {
                        ICustomObject realChild = helper.GetOriginal<ICustomObject>(childCustom);
                        if ((realChild.Type == sampleCustom.Type) && AppearanceHelper.IsVisible(realChild, window.VisualOverrides))
                        {
                            evaluations.Add(realChild);
                        }
                    }
                }
                else if (child.GetType().IsAssignableFrom(type))
                {
                    // Falls back to the child itself when the parent stored no path or GetOriginal
                    // returns null.
                    IEvaluation realChild = partHasPath ? helper.GetOriginal(child) ?? child : child;
                    // Children without a layer skip the visibility test and are kept.
                    if (!(realChild is IHasLayer realChildWithLayer) || AppearanceHelper.IsVisible(realChildWithLayer, window.VisualOverrides))
                    {
                        if (extSample != null)
                        {
                            // With an extension sample, a child is kept only if it also opts into
                            // AddSiblings and the sample reports it as a sibling.
                            if (realChild is IExtensionObjectSelection extChild && extChild.SelectAllBehavior.HasFlag(ExtensionSelectAllBehavior.AddSiblings) && extSample.IsSibling(realChild))
                            {
                                evaluations.Add(realChild);
                            }
                        }
                        else
                        {
                            evaluations.Add(realChild);
                        }
                    }
                }
            }
            return evaluations;
        }
    }

    /// <summary>
    /// Snapshots a FilterSettings object, changes the live object, and writes the snapshot back on
    /// Dispose. It is meant to be constructed and disposed in pairs, as the using block in
    /// SelectAll3D does.
    /// </summary>
    internal class FilterSettingsStateGuard : IDisposable
    {
        private readonly FilterSettings _prevState;
        private readonly FilterSettings _currentState;

        public FilterSettingsStateGuard(FilterSettings fs)
        {           
            // The clone is taken before any change, so the snapshot keeps IsSmart as it was.
            _prevState = fs.Clone();
            _currentState = fs;
            if (_currentState.IsSmart)
            {
                // A smart filter is replaced by one that allows everything. Settings that were not
                // smart are left as they are.
                _currentState.AllAllowed = true;
                _currentState.IsSmart = false;
            }                        
        }

        public void Dispose()
        {
            // Writes the snapshot back into the same object, so anyone holding the window's
            // settings sees the restored state.
            _currentState.UpdateFrom(_prevState);
        }
    }
}
