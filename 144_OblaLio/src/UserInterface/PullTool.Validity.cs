/*
 * Decides whether the pull tool accepts a hovered or clicked object, and whether the current
 * selection qualifies for blend or tangent-surface behaviour. IsValid is the entry point. It
 * applies general rejections first, then hands over to the dynamic plane plugin, or to the section
 * rules, or to the 3D rules. The section and 3D paths both call IsValidCommon, whose nullable
 * result is either a final verdict or null, meaning the caller goes on with its own mode-specific
 * rules. The face, edge, point and tangent-surface predicates all read SelectionCache, and
 * CheckBlendMode combines them to set Options.BlendFaces once, so later IsValid calls can see it.
 * The remaining members are small state queries built from the select mode, the action, the
 * options and the active handles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SheetMetal;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, OblaLio.IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState> , ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
    {
        /// <summary>
        /// Enables the blend mode if the allowable conditions are satisfied.
        /// </summary>
        private bool CheckBlendMode()
        {
            // Any existing value of BlendFaces, including false, blocks this path, so blend is
            // switched on at most once until the value is cleared to null. Nothing changes while
            // the undo manager is rolling.
            if (this.Options.BlendFaces != null || UndoManagerBase.Instance.IsRolling)
            {
                return false;
            }
            else if (this.IsFaceBlendMode() || this.IsEdgeBlendMode() || this.IsPointBlendMode() || this.IsTangentSurfacingMode())
            {
                // BlendFaces field should not null. We need that, when IsValid method is called.
                this.Options.BlendFaces = true;
                // ResetHandles runs only on this transition to blend mode, never when the method
                // returns false.
                this.ResetHandles();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Applies the static test to the tool's current primary and secondary selection.
        /// </summary>
        public bool IsPossibleToEnableTangentSurface()
        {
            return IsPossibleToEnableTangentSurface(this.SelectionCache.Selection, this.SelectionCache.SecondarySelection);
        }

        /// <summary>
        /// Accepts one or two primary items: faces, plus at most one curve-like item (an edge,
        /// sketch curve or datum axis). Any other kind of object rejects at once. For example, two
        /// edges give a surfaceCount of 2 and fail, while a face plus an edge passes this stage.
        /// The secondary selection must then supply a reference curve that does not intersect all
        /// of the faces.
        /// </summary>
        public static bool IsPossibleToEnableTangentSurface(ICollection<IEvaluation> selection, ICollection<IEvaluation> secondarySelection)
        {
            if (selection.Count != 1 && selection.Count != 2)
            {
                return false;
            }

            // Coincident faces are rejected before the per-item loop runs.
            if (ToolHelper.AreSomeFacesCoincident(selection.OfType<INominalFace>().ToArray()))
            {
                return false;
            }

            // surfaceCount counts curve-like items, not faces, and is capped at one below.
            int surfaceCount = 0;
            IList<INominalFace> faces = new List<INominalFace>();
            foreach (IEvaluation e in selection)
            {
                if (e is INominalFace nominalFace)
                {
                    faces.Add(nominalFace);
                }
                else if (e is INominalEdge || e is ISketchCurve || e is IDatumAxis)
                {
                    surfaceCount++;
                }
                else
                {
                    return false;
                }
            }

            if (surfaceCount > 1)
            {
                return false;
            }

            // The reference curve returned here is the one tested against the faces in the next
            // step.
            if (!PullToolHelper.HasRefDirectionForTangentSurfacing(secondarySelection, out ITrimmedCurve refCurve))
            {
                return false;
            }

            // If the reference curve intersects every collected face, tangent surfacing is
            // refused.
            if (TangentSurfaceHelper.IsAllIntersected(refCurve, faces))
            {
                return false;
            }

            return true;
        }

        internal bool IsTangentSurfacingMode()
        {
            // Unlike the static test, a single selected item never counts here, so tangent
            // surfacing mode means either two faces or one face plus one curve-like item.
            if (this.SelectionCache.Selection.Count != 2)
            {
                return false;
            }

            return this.IsPossibleToEnableTangentSurface();
        }

        public bool IsFaceBlendMode()
        {
            // Uses selected or preselected faces, so a hovered face can complete a pair.
            var faces = this.SelectionCache.SelectedOrPreselectedFaces;

            // A box selection rejected by IsBoxSelectedMoreThanTwo fails before any geometric
            // test.
            if (this.IsBoxSelectedMoreThanTwo(faces))
            {
                return false;
            }

            // Needs at least two faces. It rejects when AreTwoNominalFacesInSameBody reports true,
            // when any faces coincide, or when the selection has no single common part.
            if (faces.Count < 2 || PullHelper.AreTwoNominalFacesInSameBody(faces) || ToolHelper.AreSomeFacesCoincident(faces) ||
                ToolHelper.GetSameParent<IPart>(this.SelectionCache.SelectionOrPreselection) is null)
            {
                // TangentSurface operation does not support faces which are in the different parts.
                return false;
            }

            // A single fillet face, found with the full fillet search, disables face blending for
            // the whole set.
            foreach (var face in faces)
            {
                // Block the if the face is Fillet.
                if (face.IsFilletFace(FilletSearchType.Full))
                {
                    return false;
                }
            }

            // Block when a command other than Loft is running.
            var cmd = this.Session.CurrentCommand;
            // If the window is not a DesignWindow, the command test below is skipped entirely.
            var designWindow = this.Window as DesignWindow;
            // Rejects only when a command other than loft is running while the design window is
            // raising a selection change. A running loft command never blocks.
            if (cmd is not null && !(cmd is NewLoftCommand) && designWindow is not null && designWindow.RaisingSelectionChanged)
            {
                return false;
            }

            // Block the Tangent Surface if the selected faces are planar, angle between faces is almost 180
            if (ToolHelper.AreTwoPlanarSolidFacesAlmostInSameDirection(faces))
            {
                return false;
            }

            return true;
        }

        public bool IsEdgeBlendMode()
        {
            // Edges and sketch curves are combined only for the box-selection check. The counts
            // below use SelectedTrimmedCurves instead.
            Collections.Set<IEvaluation> edgesLikeCurvesOrSketchCurves = new Collections.Set<IEvaluation>(this.SelectionCache.SelectedOrPreselectedEdges.Filter<IEvaluation>());
            edgesLikeCurvesOrSketchCurves.AddRange(this.SelectionCache.SelectedSketchCurves.Filter<IEvaluation>());

            if (this.IsBoxSelectedMoreThanTwo(edgesLikeCurvesOrSketchCurves))
            {
                return false;
            }

            int countTrimmedCurves = this.SelectionCache.SelectedTrimmedCurves.Count;
            if (countTrimmedCurves < 2)
            {
                return false;
            }

            // Exactly two curves that share a vertex are rejected. With three or more curves,
            // shared vertices are not checked.
            if (countTrimmedCurves == 2 && EdgeHelper.AreCurvesHaveSameVertice(this.SelectionCache.SelectedTrimmedCurves))
            {
                return false;
            }

            var edges = this.SelectionCache.SelectedOrPreselectedEdges;
            var sketches = this.SelectionCache.SelectedSketchCurves;

            // Sketch curves without edges are accepted unless there are several of them, the
            // secondary selection is empty and they form a planar set. For example, two coplanar
            // sketch lines with nothing secondary give false, and adding a secondary item gives
            // true.
            if (edges.Count == 0)
            {
                if (sketches.Count > 1 && this.SelectionCache.SecondarySelection.Count == 0 &&
                    TrimmedCurve.IsPlanarSet(this.SelectionCache.SelectedTrimmedCurves))
                {
                    return false;
                }

                return true;
            }

            bool areAnySketchesSelected = sketches.Count > 0;

            // Any edge or sketch curve in the secondary selection accepts immediately.
            if (ToolHelper.GetSelectedEdges(this.SelectionCache.SecondarySelection).Count + ToolHelper.GetSelectedSketches(this.SelectionCache.SecondarySelection).Count > 0)
            {
                return true;
            }

            // Edges that all share one body, with no sketch curves selected, are rejected.
            if (ToolHelper.GetSameParent<INominalBody>(edges.Filter<IEvaluation>()) is not null && !areAnySketchesSelected)
            {
                return false;
            }

            // Remaining cases are edges from different bodies, or edges mixed with sketch curves.
            // These are accepted only if some edge does not have exactly two faces, such as an
            // open boundary edge of a surface body. If every edge has two faces, the result is
            // false.
            bool areAllNominalEdgesHave2Faces = true;
            foreach (var edge in edges)
            {
                if (edge.Faces.Count != 2)
                {
                    areAllNominalEdgesHave2Faces = false;
                    break;
                }
            }

            return !areAllNominalEdgesHave2Faces;
        }

        public bool IsPointBlendMode()
        {
            // Counts SelectedPoints here, while the box check and loop below use
            // SelectedSegmentNodes.
            int countSegmentNodesSelected = this.SelectionCache.SelectedPoints.Count;
            int countEdgesSelected = this.SelectionCache.SelectedOrPreselectedEdges.Count;

            if (countSegmentNodesSelected < 2)
            {
                return false;
            }

            // The selection must consist only of points and edges. For example, two points plus
            // one face gives 2 + 0 ≠ 3, so the result is false.
            if (countSegmentNodesSelected + countEdgesSelected != this.SelectionCache.Selection.Count)
            {
                return false;
            }

            if (this.IsBoxSelectedMoreThanTwo(this.SelectionCache.SelectedSegmentNodes))
            {
                return false;
            }

            // With exactly one edge, the selection is accepted as soon as one node is not an edge
            // point lying on that edge. If every node lies on it, the result is false. With zero
            // or several edges, the selection is accepted.
            if (countEdgesSelected == 1)
            {
                INominalEdge singleEdge = this.selectionCache.SelectedOrPreselectedEdges.GetFirstMember();

                foreach (var selectedNode in this.SelectionCache.SelectedSegmentNodes)
                {
                    if (!(selectedNode is IEdgePoint edgePoint))
                    {
                        return true;
                    }

                    if (!IsPointOnEdge(edgePoint, singleEdge))
                    {
                        return true;
                    }
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// A point counts as on the edge if the edge is its parent or if it equals either vertex
        /// point of the modeler edge. A point inside some other edge does not count.
        /// </summary>
        private static bool IsPointOnEdge(IEdgePoint edgePoint, INominalEdge nomEdge)
        {
            if (edgePoint.Parent == nomEdge)
            {
                return true;
            }

            if (edgePoint.Point == nomEdge.ModelerEdge.StartVertexPoint || edgePoint.Point == nomEdge.ModelerEdge.EndVertexPoint)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True for either rotate select mode, or whenever the action is Revolve, whatever the
        /// select mode.
        /// </summary>
        private bool IsRotateMode { get => this.PullSelectMode == PullSelectMode.Rotate || this.PullSelectMode == PullSelectMode.SelectRotate || Action == PullAction.Revolve; }

        public bool IsPullingAxes
        {
            get
            {
                // Needs at least one axis and no faces, edges or sketch curves. Other selected
                // kinds are not considered.
                return this.SelectionCache.SelectedAxes.Count >= 1 &&
                    this.SelectionCache.SelectedOrPreselectedFaces.Count == 0 &&
                    this.SelectionCache.SelectedOrPreselectedEdges.Count == 0 &&
                    this.SelectionCache.SelectedSketchCurves.Count == 0;
            }
        }

        public bool IsPullingSketchCurves
        {
            get
            {
                // Axes and other kinds are not checked, so sketch curves together with axes still
                // count as pulling sketch curves.
                return this.SelectionCache.SelectedOrPreselectedFaces.Count == 0 &&
                    this.SelectionCache.SelectedOrPreselectedEdges.Count == 0 && this.SelectionCache.SelectedSketchCurves.Count > 0;
            }
        }

        public bool IsSymmetric
        {
            get
            {
                // Under legacy behaviour, holding Control also makes the pull symmetric. Otherwise
                // only the option decides, and Control is used instead to reach faces outside the
                // current part in IsValidCommon.
                if (LegacyBehavior.IsLegacy(1.148))
                {
                    return options.PullSymetric || ModifierKeyHelper.IsPressed(Keys.Control);
                }
                return options.PullSymetric;
            }
        }

        /// <summary>
        /// Requires both the alternate next-selection flag and Scale select mode.
        /// </summary>
        private bool IsScaleToolGuideChecked => ((IHostWindow)base.Window).NextSelectionAlt && this.PullSelectMode == PullSelectMode.Scale;

        internal bool IsOffsetThin
        {
            get
            {
                return this.pullMode.IsOffsetThinMode;
            }
        }

        public bool IsValid(IEvaluation target, bool preselection)
        {
            if (target is null || target.IsDeleted)
            {
                return false;
            }

            // In dynamic plane mode the plugin's answer is final, and none of the later filters
            // apply.
            if (base.DynamicPlaneMode)
            {
                return base.DynamicPlanePlugin.IsValid(target);
            }

            // When the mesh-offset incubator option is not on together with one of the two license
            // flags, mesh points are allowed only in UpTo and Scale modes. Otherwise they fall
            // through to the normal checks.
            if ((target is IMeshPoint) && (!(IncubatorOptions.MeshOffset && (License.Instance.AdditiveMfg || License.Instance.IsTorbeFen))))
            {
                return ((this.PullSelectMode == PullSelectMode.UpTo) || (this.PullSelectMode == PullSelectMode.Scale));
            }

            // Whole meshes are rejected under the same condition that restricts mesh points.
            if ((target is IMesh) && !(IncubatorOptions.MeshOffset && (License.Instance.AdditiveMfg || License.Instance.IsTorbeFen)))
            {
                return false;
            }

            if (target is IPart)
            {
                return false;
            }
            if (target is INoteHandleBox)
            {
                return false;
            }
            // Objects whose context carries a source configuration are never selectable.
            if (target.Context.SourceConfiguration != null) 
            {
                return false;
            }

            // The section path is used only when a section is shown and the new section modes are
            // on. Every other case goes to the 3D rules.
            if (((IHasSectionSite)base.Window).ShowSection && LegacyHelper.NewSectionModes)
            {
                return this.IsValidSection(target);
            }
            else
            {
                return IsValid3D(target);
            }
        }

        /// <summary>
        /// True or false is a final verdict, while null means no rule here decided. The checks run
        /// in this order: enclosure editing, hidden bodies, the selected handle's post filter, UpTo
        /// rules, part scoping, datum axes and lines, and origin points.
        /// </summary>
        private bool? IsValidCommon(IEvaluation target)
        {
            if (IncubatorOptions.SpecialResultsTab)
            {
                if (target is INominalBoundaryCondition)
                {
                    return false;
                }

                // While editing an enclosure in Position mode, unless the base-point gizmo is
                // selected, this block gives a definitive answer for every target. It is true only
                // when the owning body has exactly one enclosure aspect child. Loop proxies reach
                // their body through two parent steps.
                if (this.isSrEnclosureEdit && this.PullSelectMode == PullSelectMode.Position && !(base.SelectedHandle is MoveBasePointGizmo))
                {
                    var body = target as INominalBody;
                    var edge = target as INominalEdge;
                    var face = target as INominalFace;
                    var loopProxy = target as LoopEdgesProxy;
                    var loopProxyOCC = target as LoopEdgesProxyOcc;

                    if (edge is not null)
                    {
                        body = edge.Parent;
                    }
                    else if (face is not null)
                    {
                        body = face.Parent;
                    }
                    else if (loopProxy is not null)
                    {
                        body = loopProxy.Parent.Parent;
                    }
                    else if (loopProxyOCC is not null)
                    {
                        body = loopProxyOCC.Parent.Parent;
                    }

                    if (body is not null && body.GetChildren<IEnclosureBodyAspect>().Count == 1)
                    {
                        return true;
                    }

                    return false;
                }
            }

            INominalBody body1;

            // The body is either the target itself or its parent body. Hidden bodies are rejected
            // except in UpTo mode, where they can still serve as targets.
            if ((body1 = (target as INominalBody)) != null || (body1 = target.GetParent<INominalBody>()) != null)
            {
                if (this.PullSelectMode != PullSelectMode.UpTo && !body1.IsVisible(((IHasVisualOverrideProvider)base.Window).VisualOverrides))
                {
                    return false;
                }
            }

            // A selected handle that is not a MoveToolHandle decides alone, but only if it is a
            // post filter and is in the middle of a mouse operation.
            if (!(base.SelectedHandle is MoveToolHandle))
            {
                ISelectionPostFilter postFilter = base.SelectedHandle as ISelectionPostFilter;
                if (postFilter!= null && base.SelectedHandle.MouseOperation != MouseOperation.None)
                {
                    return postFilter.IsValid(target, false);
                }
            }

            // In UpTo mode, an all-hole selection allows only holes. Because All is true for an
            // empty sequence, an empty selection also lands in this first branch. Block edges
            // whose first parent's blocking dimension is not 2 allow only block faces. Otherwise
            // the active puller decides, and with no puller anything passes.
            if (this.PullSelectMode == PullSelectMode.UpTo)
            {
                if (CurrentContext.Selection.All(e => e is INominalHole))
                {
                    return target is INominalHole;
                }
                if (CurrentContext.Selection.All(e => e is IBlockEdge))
                {
                    var edge = CurrentContext.Selection.OfType<IBlockEdge>().FirstOrDefault();
                    if (edge != null && edge.Parent.BlockingDimension != 2)
                    {
                        return target is IBlockFace;
                    }
                }
                return activePuller == null || activePuller.IsValidPullUpToTarget(target);
            }

            // Part scoping applies only without the alternate next selection and outside drawing
            // sheets. Layout sketch curves are accepted here except in Cross section mode.
            if (!((IHostWindow)(this.Window)).NextSelectionAlt && base.Window.GetActiveContext<Drawing.IDrawingSheetContext>() == null)
            {
                if (((IHostWindow)(this.Window)).SectionMode != SectionMode.Cross)
                {
                    if (PullTool.IsLayoutSketchCurve(target))
                    {
                        return true;
                    }
                }

                IPart part = target.GetParent<IPart>();

                // A target in a part outside the current part is rejected. The one exception is a
                // face under current behaviour, with Control held and the symmetric option off.
                if (part != null && !Part.IsChildOfPart(CurrentPartHelper.GetCurrentPart((IHostWindow)(this.Window)), part))
                {
                    if (target is INominalFace && LegacyBehavior.IsCurrent(1.148) && ModifierKeyHelper.IsPressed(Keys.Control) && !options.PullSymetric)
                    {
                        return true;
                    }
                    return false;
                }
            }

            // Datum axes are accepted at this point unless LegacyBehavior.IsLegacy(1.128) holds.
            if (target is IDatumAxis && !LegacyBehavior.IsLegacy(1.128))
            {
                return true;
            }

            // Outside Scale mode, datum lines pass in these cases: during refiltering only if
            // already in the secondary selection, in Anchor transform mode, when a scale anchor
            // point is found from the secondary points, or else only with the alternate next
            // selection.
            if (target is IDatumLine && this.PullSelectMode != PullSelectMode.Scale)
            {
                if (this.refilteringSelection)
                {
                    return this.CurrentContext.SecondarySelection.Contains(target);
                }

                if (this.transformSelectMode == TransformSelectMode.Anchor)
                {
                    return true;
                }

                Direction? dir;
                if (PullScaleHelper.TryGetScaleAnchorPoint(this.SelectionCache.SecondarySelectedPoints, this.selectionCache.SecondarySelection, out dir) != null)
                {
                    return true;
                }

                return ((IHostWindow)(this.Window)).NextSelectionAlt;
            }

            // IEdgePoint on OriginPoint should show that user cannot select it.
            var v = target as IEdgePoint;
            if (v != null && v.Evaluation is OriginPoint && this.PullSelectMode != PullSelectMode.UpTo)
            {
                return false;
            }

            // Null leaves the verdict to the section or 3D rules that called this method.
            return null;
        }

        /// <summary>
        /// A layout sketch curve is a live, non-section sketch curve whose container is neither a
        /// drawing sheet nor usable for geometry.
        /// </summary>
        public static bool IsLayoutSketchCurve(IEvaluation target)
        {
            if (target == null || target.IsDeleted)
            {
                return false;
            }

            if (!(target is ISketchCurve))
            {
                return false;
            }

            if (target is ISectionCurve)
            {
                return false;
            }

            OblaLio.Sketch.ISketchCurveContainer container = ((ISketchCurve)target).Parent;

            if (container is Drawing.IDrawingSheet || container.UsableForGeometry)
            {
                return false;
            }

            return true;
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Section3DViewSupportPressPull;
            }
        }

        private bool IsValidSection(IEvaluation target)
        {
            // Section3DView accepts everything except components, without running the common
            // rules. Cross runs the common rules, then accepts edges and faces. Every other
            // section mode gives false.
            switch (((IHostWindow)(this.Window)).SectionMode)
            {
                case SectionMode.Section3DView:
                    return !(target is IComponent);

                case SectionMode.Cross:
                    {
                        bool? ret = this.IsValidCommon(target);

                        if (ret != null)
                        {
                            return (bool)ret;
                        }

                        if (target is INominalEdge)
                        {
                            return true;
                        }

                        if (target is INominalFace)
                        {
                            return true;
                        }
                        break;
                    }
            }
            return false;
        }

        /// <summary>
        /// The rules are applied in this order: unfolded sheet metal, the meshing tab, the active
        /// pullers, the common rules, the move handle, the select mode, the action, and finally
        /// coordinate systems. The first definite answer wins.
        /// </summary>
        private bool IsValid3D(IEvaluation target)
        {
            // Unfolded sheet metal short-circuits every later rule. It allows corner edges,
            // direction-capable objects in SelectDirection mode, faces, notes, datum axes, sketch
            // curves and smooth edges, and rejects everything else.
            if (IsUnfoldedSheetMetalPart(target))
            {
                if ((target is INominalEdge) && PullModeManager.IsCornerEdge(target as INominalEdge))
                {
                    return true;
                }

                if (this.PullSelectMode == PullSelectMode.SelectDirection)
                {
                    return LineFactory.GetAxisFromObject(target) != null || target is INominalFace || PlaneFactory.GetPointFromObject(target).HasValue || target is IDatum || target is IPlanarEvaluation;
                }

                if ((target is INominalFace) || (target is INote) || (target is IDatumAxis) || (target is ISketchCurve))
                {
                    return true;
                }
                INominalEdge edge;
                if ((edge = (target as INominalEdge)) != null && edge.ModelerEdge.IsSmooth)
                {
                    return true;
                }


                return false;
            }

            // With meshing integration on, its ribbon tab active and Position mode set, targets
            // that BlockingHelper does not accept are rejected.
            if (IncubatorOptions.MelmedexMeshingIntegration && AmiToolRibbonHelper.AmiMeshingTabActive() && !BlockingHelper.IsValidSelection(target) && (PullSelectMode == PullSelectMode.Position))
            {
                return false;
            }

            {
                // Loft
                var loftPuller = ActivePuller as LoftPuller;
                // With a loft puller, its own targets are valid. Any other target is valid only
                // with Alt held, exactly two primary items and no secondary ones, and only if it
                // would work as the secondary item for a tangent surface.
                if (loftPuller != null)
                {
                    if (loftPuller.IsValidTarget(target))
                    {
                        return true;
                    }

                    return (ModifierKeyHelper.IsPressed(Keys.Alt) && SelectionCache.SecondarySelection.Count == 0 && SelectionCache.Selection.Count == 2 && IsPossibleToEnableTangentSurface(SelectionCache.Selection, CollectionHelper.Create(new IEvaluation[] { target })));
                }

                // Edge push
                SheetMetalEdgePuller edgePuller = ActivePuller as SheetMetalEdgePuller;
                // The edge and fillet pullers can only veto targets, and only outside UpTo mode.
                // Targets they accept continue to the common rules.
                if (edgePuller != null && this.PullSelectMode != PullSelectMode.UpTo && !edgePuller.IsValidTarget(target))
                {
                    return false;
                }

                // Fillet
                FilletPuller filletPuller = ActivePuller as FilletPuller;
                if (filletPuller != null && this.PullSelectMode != PullSelectMode.UpTo && !filletPuller.IsValidTarget(target))
                {
                    return false;
                }
            }

            bool? ret1 = this.IsValidCommon(target);

            if (ret1 != null)
            {
                return (bool)ret1;
            }

            // A move tool handle can accept a target, but its rejection is not final, and checking
            // continues with the select mode.
            MoveToolHandle mtHandle = base.SelectedHandle as MoveToolHandle;
            if (mtHandle != null && mtHandle.IsValid(target, false))
            {
                return true;
            }

            // SelectDirection, SelectRotate, Draft, Sweep and Scale always return here. None
            // returns only for sketch curves, and other modes fall through to the action rules.
            switch (this.PullSelectMode)
            {
                case PullSelectMode.None:
                    if (target is SketchCurve)
                    {
                        return true;
                    }
                    break;

                case PullSelectMode.SelectDirection:
                    return LineFactory.GetAxisFromObject(target) != null || target is INominalFace || PlaneFactory.GetPointFromObject(target).HasValue || target is IDatum || target is IPlanarEvaluation || target is IBlockEdge;

                case PullSelectMode.SelectRotate:
                    return LineFactory.GetAxisFromObject(target) != null || PlaneFactory.GetPointFromObject(target).HasValue;
                case PullSelectMode.Draft:
                    // When the selection is a drape-surface candidate, only the Alt-click rules
                    // apply. Otherwise datums, axis-producing objects, edges and faces are
                    // accepted, and anything else is rejected.
                    if (IsSelectionCandidateForDrapeSurface())
                    {
                        return IsAltSelectionCandidateForDrapeSurface(target);
                    }

                    if (target is IDatum) { return true; }
                    if (LineFactory.GetAxisFromObject(target) != null) { return true; }

                    if (target is INominalEdge) { return true; }
                    {
                        if (!(target is INominalFace))
                        {
                            return false;
                        }
                        return true;
                    }
                case PullSelectMode.Sweep:
                    // Sweep accepts objects with curve geometry, or block edges, provided the
                    // IsFilletFace test is false.
                    return !(target as INominalFace).IsFilletFace() && (target.GetHasGeometry<ICurve>() != null || target is IBlockEdge);

                case PullSelectMode.Scale:
                    // Scale accepts anything from which a point can be derived.
                    return PullSelectionCache.GetPointFromObject(target).HasValue;
            }

            switch (this.Action)
            {
                case PullAction.Blend:
                    {
                        // While BlendFaces is true, edges are rejected unless Control or Alt is
                        // held. A null or false value has no effect here.
                        if (this.Options.BlendFaces != null)
                        {
                            if (this.Options.BlendFaces.Value && target is INominalEdge && !ModifierKeyHelper.IsPressed(Keys.Control) && !ModifierKeyHelper.IsPressed(Keys.Alt))
                            {
                                return false;
                            }
                        }
                    }
                    break;

                case PullAction.Loft:
                    return (this.activePuller as LoftPuller).IsValidTarget(target);
            }

            // Coordinate systems and their axes need the alternate next selection. Any other
            // target that reaches this point is valid.
            if (target is ICoordinateSystem && !((IHostWindow)base.Window).NextSelectionAlt)
            {
                return false;
            }
            if (target is ICoordinateSystemAxis && !((IHostWindow)base.Window).NextSelectionAlt)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Hold Alt & Click on a single-face body opens a Drape Surface box.
        /// Hold Alt & Click on the same body allows using Point Pick tool.
        /// </summary>
        /// <remarks>WBPLUG-4350</remarks>
        private bool IsSelectionCandidateForDrapeSurface()
        {
            // A candidate is exactly one selected face that is the only face of its body, with a
            // surface type equal to the SurfaceType enum's default value.
            if (this.SelectionCache.SelectedFaces.Count != 1)
            {
                return false;
            }

            var face = (INominalFace)this.SelectionCache.FirstSelectedFace;
            if (face.Parent.Faces.Count != 1)
            {
                return false;
            }

            if (face.ModelerFace.SurfaceType != default(SurfaceType))
            {
                return false;
            }

            return true;
        }

        private bool IsAltSelectionCandidateForDrapeSurface(IEvaluation target)
        {
            INominalBody body;
            // The target's body comes from a face's parent or from the target itself. Anything
            // else has no body and is rejected.
            if (target is INominalFace face)
            {
                body = face.Parent;
            }
            else
            {
                body = target as INominalBody;
            }

            if (body is null)
            {
                return false;
            }

            // A target on the same body as the first selected face gives false.
            if (this.SelectionCache.FirstSelectedFace.Parent == body)
            {
                return false;
            }

            return true;
        }

        private static bool IsUnfoldedSheetMetalPart(IEvaluation eval)
        {
            // Checks the target's own part, or the target itself if it is a part, for unfold
            // information.
            return SheetMetalUnfoldInfo.GetUnfoldInfo(eval.GetParentOrSelf<IPart>()) != null;
        }
        /// <summary>
        /// Distance-distance is forced whenever distance-angle is impossible. The stored setting
        /// only takes effect when CanChamferDistanceAngle is true.
        /// </summary>
        public bool ChamferDistanceDistanceMode { get => chamferDistanceDistanceMode || !CanChamferDistanceAngle; set => chamferDistanceDistanceMode = value; }


        private bool CanChamferDistanceAngle
        {
            get
            {
                // The interaction handler takes precedence over the focused handle as the source
                // of the setback handle.
                PullChamferSetbackEdgeHandle setbackHandle = base.InteractionHandler as PullChamferSetbackEdgeHandle;
                if (setbackHandle == null)
                {
                    setbackHandle = this.FocusedHandle as PullChamferSetbackEdgeHandle;
                }

                if (setbackHandle == null)
                {
                    return false;
                }

                // Distance-angle needs a setback handle that has a twin. Without one, or without a
                // setback handle at all, the result is false.
                if (setbackHandle.TwinBrother == null)
                {
                    return false;
                }

                return true;
            }
        }
    }
}
