/*
 * Handles the pull tool's ribbon commands in pairs. Each Execute method reacts to a click, and the
 * matching Update method recomputes the command's Enabled and Checked state from the selection and
 * the active puller. The mode commands switch Options.PullMode between one mode and None, clear
 * PullSelectMode and call ResetHandles so the handles are rebuilt for the new mode. The body-type
 * commands switch Options.ExtrudeType between one value and Default in the same way. The
 * Possible... predicates and the AreSelectionAll... properties classify SelectionCache contents
 * for blend and fillet decisions, and most handlers return at once when the tool is not active.
 */
namespace OblaLio.UserInterface
{
    using RalvoLio.ViewModels.Immersive;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing.Drawing2D;

    using OblaLio;
    using OblaLio.Commands;
    using OblaLio.Core;
    using OblaLio.Core.Design;
    using OblaLio.Drawing;
    using OblaLio.Geometry;
    using OblaLio.Journal;
    using OblaLio.Properties;
    using OblaLio.UICommands;
    using static OblaLio.Collections.CollectionHelper;
    using OblaLio.Modeler;

    internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
    {
        /// <summary>
        /// Switches blend mode on or off. Blend counts as already on when the active puller is a
        /// BlendPuller or LoftPuller, even if PullMode is not Blend, so a click in that state
        /// switches to None rather than to Blend.
        /// </summary>
        public void ExecutePullBlend(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Returns without changing any state when LegacyBehavior.IsCurrent(1.292) reports
            // true.
            if (LegacyBehavior.IsCurrent(1.292))
                return;

            if (Options.PullMode == PullMode.Blend || ActivePuller is BlendPuller || ActivePuller is LoftPuller)
                Options.PullMode = PullMode.None;
            else
                Options.PullMode = PullMode.Blend;
            // BlendFaces mirrors the resulting mode. For example, with PullMode Extrude and a
            // LoftPuller active, the mode becomes None, BlendFaces becomes false and the loft is
            // cancelled below.
            Options.BlendFaces = Options.PullMode == PullMode.Blend;

            // Cancel the active lofting pull sequence, if it exists.
            LoftPuller active = ActivePuller as LoftPuller;
            // Cancelling happens only when this click turned blending off and a loft puller is
            // active; turning blend on leaves a running loft alone.
            if (Options.BlendFaces == false && active != null)
            {
                active.CancelLofting();
            }
            // Every mode switch in this file ends the same way: the select mode is cleared and the
            // handles are rebuilt for the new PullMode.
            PullSelectMode = PullSelectMode.None;

            ResetHandles();
        }

        /// <summary>
        /// Enabled needs more than one item of the same kind. Edges and sketch curves count
        /// together, while faces and points each count separately. One edge plus one sketch curve
        /// gives 2 &gt; 1 and enables the command; one face plus one edge gives 1 in each count and
        /// disables it.
        /// </summary>
        private void UpdatePullBlend(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;

            (sender as UICommand).Enabled = SelectionCache.SelectedOrPreselectedEdges.Count + SelectionCache.SelectedSketchCurves.Count > 1 ||
                                                       SelectionCache.SelectedOrPreselectedFaces.Count > 1 ||
                                                       SelectionCache.SelectedOrPreselectedPoints.Count > 1;
            // Checked follows the active puller rather than Options.PullMode, using the same
            // puller test as the Execute toggle.
            command.Checked = ActivePuller is BlendPuller || ActivePuller is LoftPuller;
        }

        /// <summary>
        /// Switches between Extrude and None, and always clears BlendFaces so a blend choice does
        /// not carry into extrude.
        /// </summary>
        public void ExecutePullExtrude(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (this.Options.PullMode == PullMode.Extrude)
                this.Options.PullMode = PullMode.None;
            else
                this.Options.PullMode = PullMode.Extrude;
            this.Options.BlendFaces = false;
            PullSelectMode = PullSelectMode.None;

            ResetHandles();
        }

        /// <summary>
        /// A single selected or preselected edge, face, point, sketch curve or axis is enough to
        /// enable extrude.
        /// </summary>
        private void UpdatePullExtrude(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;

            (sender as UICommand).Enabled = SelectionCache.HasSelectedOrPreselectedEdges ||
                    SelectionCache.HasSelectedOrPreselectedFaces ||
                    SelectionCache.SelectedOrPreselectedPoints.Count > 0 ||
                    SelectionCache.SelectedSketchCurves.Count > 0 ||
                    SelectionCache.SelectedAxes.Count > 0;

            // Checked covers every puller that counts as an extrude-style pull. An
            // ExtrudeEdgePuller counts only while it has exactly one handle.
            command.Checked = ((ActivePuller is ExtrudeEdgePuller) && ActivePuller.Handles.Count == 1) ||
                              ActivePuller is ExtrudePuller ||
                              ActivePuller is ExtendCurvePuller ||
                              ActivePuller is OffsetEdgePuller ||
                              ActivePuller is OffsetFacePuller ||
                              ActivePuller is OffsetPuller ||
                              ActivePuller is SlotAxisPuller ||
                              ActivePuller is ThickenPuller;
        }

        /// <summary>
        /// Switches between Revolve and None, with the same reset steps as the other mode commands.
        /// </summary>
        public void ExecutePullRevolve(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (Options.PullMode == PullMode.Revolve)
                Options.PullMode = PullMode.None;
            else
                Options.PullMode = PullMode.Revolve;
            Options.BlendFaces = false;
            PullSelectMode = PullSelectMode.None;

            ResetHandles();
        }

        private void UpdatePullRevolve(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;

            // The revolve axis is looked up in the secondary selection or preselection. Without an
            // axis the command stays disabled, whatever the primary selection holds.
            ITrimmedCurve axis = ToolHelper.GetRevolveAxis(CurrentContext, SelectionCache.SecondarySelectionOrPreselection);
            command.Enabled = axis != null && (SelectionCache.HasSelectedOrPreselectedEdges ||
                                               SelectionCache.HasSelectedOrPreselectedFaces ||
                                               SelectionCache.SelectedOrPreselectedPoints.Count > 0 ||
                                               SelectionCache.SelectedSketchCurves.Count > 0 ||
                                               SelectionCache.SelectedAxes.Count > 0);
            // A HelixPuller also shows the revolve command as checked.
            command.Checked = ActivePuller is HelixPuller || ActivePuller is RevolvePuller;
        }

        /// <summary>
        /// Switches between Sweep and None and clears BlendFaces.
        /// </summary>
        public void ExecutePullSweep(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (this.Options.PullMode == PullMode.Sweep)
                this.Options.PullMode = PullMode.None;
            else
                this.Options.PullMode = PullMode.Sweep;
            this.Options.BlendFaces = false;
            PullSelectMode = PullSelectMode.None;

            ResetHandles();
        }

        /// <summary>
        /// Enabled requires pullMode.CanSweep plus at least one edge, face, point, sketch curve or
        /// axis.
        /// </summary>
        private void UpdatePullSweep(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;

            (sender as UICommand).Enabled = pullMode.CanSweep &&
                                            (SelectionCache.HasSelectedOrPreselectedEdges ||
                                            SelectionCache.HasSelectedOrPreselectedFaces ||
                                            SelectionCache.SelectedOrPreselectedPoints.Count > 0 ||
                                            SelectionCache.SelectedSketchCurves.Count > 0 ||
                                            selectionCache.SelectedAxes.Count > 0);

            // Both the fixed and the variable sweep pullers show the sweep command as checked.
            command.Checked = ActivePuller is SweepPuller ||
                              ActivePuller is VariableSweepPuller;
        }

        /// <summary>
        /// Switches between Draft and None and clears BlendFaces.
        /// </summary>
        public void ExecutePullDraft(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (this.Options.PullMode == PullMode.Draft)
                this.Options.PullMode = PullMode.None;
            else
                this.Options.PullMode = PullMode.Draft;
            this.Options.BlendFaces = false;
            PullSelectMode = PullSelectMode.None;

            ResetHandles();
        }

        private void UpdatePullDraft(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;
            // While dragging, Enabled keeps its last computed value, so the draft reference is not
            // recomputed mid-drag; Checked is still refreshed below.
            if (!IsDragging)
            {
                ISurface surface;
                IPlane plane;
                Direction direction;
                // GetDraftReference decides from the selected faces and the secondary selection
                // whether a usable draft reference exists. Its direction, surface and plane
                // outputs are not used here.
                bool hasValidDraftInput = CommandHelper.GetDraftReference(SelectionCache.SelectedOrPreselectedFaces, SelectionCache.SecondarySelection, out direction, out surface, out plane);
                command.Enabled = hasValidDraftInput && SelectionCache.HasSelectedOrPreselectedFaces;
            }
            command.Checked = ActivePuller is DraftPuller;
        }

        /// <summary>
        /// Switches between Scale and None and clears BlendFaces.
        /// </summary>
        public void ExecutePullScale(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            if (this.Options.PullMode == PullMode.Scale)
                this.Options.PullMode = PullMode.None;
            else
                this.Options.PullMode = PullMode.Scale;
            this.Options.BlendFaces = false;
            PullSelectMode = PullSelectMode.None;

            ResetHandles();
        }

        private void UpdatePullScale(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;
            // Enabled starts false and can only become true when at least one point is in the
            // secondary selection.
            command.Enabled = false;
            if (SelectionCache.SecondarySelectedPoints.Count > 0)
            {
                ICollection<INominalFace> faces = SelectionCache.SelectedOrPreselectedFaces;
                Collections.Set<INominalBody> bodies = new Collections.Set<INominalBody>();
                bodies.AddRange(SelectionCache.SelectedBodies);

                // Each live selected item must be a body, or a face whose whole body is covered:
                // either its body is already in the set, or every face of that body is selected or
                // preselected. Any other live item disables the command and stops the scan.
                // Selecting all six faces of a box passes the first face through ContainsAll, and
                // the other five pass through the set lookup.
                foreach (IEvaluation evaluation in SelectionCache.Selection)
                {
                    if (!evaluation.IsDeleted)
                    {
                        INominalBody body = evaluation as INominalBody;
                        INominalFace face = evaluation as INominalFace;
                        if (body != null)
                        {
                            command.Enabled = true;
                        }
                        else if (face != null && (bodies.Contains(face.Parent) || faces.ContainsAll(face.Parent.Faces)))
                        {
                            command.Enabled = true;
                            // Recording the body lets later faces of the same body pass through
                            // the set lookup instead of the full face check.
                            bodies.Add(face.Parent);
                        }
                        else
                        {
                            command.Enabled = false;
                            break;
                        }
                    }
                }
            }
            command.Checked = ActivePuller is ScalePuller;
        }

        /// <summary>
        /// Returns true only for exactly one selected face and one selected edge with an empty
        /// secondary selection. The edge must lie on the same body as the face but must not be one
        /// of the face's own edges. Both items are resolved to their masters first, so occurrences
        /// compare as their master objects.
        /// </summary>
        public bool PossibleEdgeFaceBlend()
        {
            if (SelectionCache.SelectedFaces.Count != 1 || SelectionCache.SelectedEdges.Count != 1 || SelectionCache.SecondarySelection.Count != 0)
                return false;

            INominalFace face = Occurrence.GetMaster<INominalFace>(SelectionCache.FirstSelectedFace);
            INominalEdge edge = Occurrence.GetMaster<INominalEdge>(SelectionCache.FirstSelectedEdge);
            // Rejects the pair when either item is deleted, when the edge bounds the face, or when
            // the two belong to different bodies.
            if (face.IsDeleted || edge.IsDeleted || face.Edges.Contains(edge) || face.Parent != edge.Parent)
                return false;
            return true;
        }

        /// <summary>
        /// Returns true when the live selection is made up entirely of 2D vertex-fillet edges, or
        /// entirely of 2D fillet vertices, but not a mix of both. Any secondary selection rejects
        /// it.
        /// </summary>
        public bool PossibleVertexFillet2D()
        {
            if (SelectionCache.SecondarySelection.Count != 0)
                return false;

            ICollection<IEvaluation> selection = SelectionCache.Selection;
            // Falls back to selection plus preselection when nothing is actually selected.
            if (selection.Count == 0)
                selection = SelectionCache.SelectionOrPreselection;

            bool hasVertex = false;
            bool hasEdge = false;
            foreach (IEvaluation evaluation in selection)
            {
                if (!(evaluation.IsDeleted))
                {
                    INominalEdge edge = evaluation as INominalEdge;
                    IEdgePoint edgePoint = evaluation as IEdgePoint;
                    // Any live item that is neither an edge nor an edge point makes the whole
                    // selection ineligible.
                    if (edge == null && edgePoint == null)
                        return false;

                    if (edge != null)
                    {
                        edge = Occurrence.GetMaster<INominalEdge>(edge);
                        if (!FilletFace.IsVertexFillet2D(edge.ModelerEdge))
                            return false;
                        hasEdge = true;
                    }
                    if (edgePoint != null)
                    {
                        // The vertex is read from the master EdgePoint; an edge point without a
                        // vertex rejects the selection.
                        IVertex vertex = (Occurrence.GetMaster<IEvaluation>(evaluation) as EdgePoint).Vertex;
                        if (vertex == null || !FilletFace.IsFillet2DVertex(vertex))
                            return false;
                        hasVertex = true;
                    }
                }
            }
            // Exactly one of the two kinds must be present. A mix, or a selection whose items are
            // all deleted, returns false.
            if ((hasVertex && hasEdge) || (!hasEdge && !hasVertex))
                return false;
            // Chains are built only from the edges in the selection, and any closed loop among
            // them rejects the selection.
            foreach (NominalEdgeChain chain in NominalEdgeChain.CreateChains(new List<INominalEdge>(Collections.Walk.Filter<INominalEdge>(selection)), false))
            {
                if (chain.IsClosed)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// True only when at least one live item is selected and every live item passes
        /// IsFilletFace for side or corner fillets. Each item is cast with as, so non-face items
        /// reach the check as null.
        /// </summary>
        public bool AreSelectionAllFillets
        {
            get
            {
                ICollection<IEvaluation> selections = NominalHelper.GetAliveObjects(SelectionCache.Selection);
                if (selections.Count == 0)
                    return false;

                bool isFillet = true;
                foreach (IEvaluation selection in selections)
                {
                    if (!OblaLio.Fillet3DHelper.IsFilletFace(selection as INominalFace, FilletSearchType.Side | FilletSearchType.Corner))
                    {
                        isFillet = false;
                        break;
                    }
                }

                return isFillet;
            }
        }

        /// <summary>
        /// Same scan as AreSelectionAllFillets, but it tests each live item with IsChamferFace.
        /// </summary>
        public bool AreSelectionAllChamfers
        {
            get
            {
                ICollection<IEvaluation> selections = NominalHelper.GetAliveObjects(SelectionCache.Selection);
                if (selections.Count == 0)
                    return false;

                bool isFillet = true;
                foreach (IEvaluation selection in selections)
                {
                    if (!OblaLio.Chamfer3DHelper.IsChamferFace(selection as INominalFace))
                    {
                        isFillet = false;
                        break;
                    }
                }

                return isFillet;
            }
        }

        /// <summary>
        /// The live selected faces must split into exactly two smooth-connected groups, with no
        /// selected edges and no secondary selection. The first face of each group, resolved to its
        /// master, stands for that group in the checks below.
        /// </summary>
        public bool PossibleFaceFaceBlend(bool allowRounds)
        {
            IList<IList<INominalFace>> groups = NominalFaceHelper.GetSmoothConnectedGroups(NominalHelper.GetAliveObjects(SelectionCache.Selection));
            if (groups.Count != 2 || SelectionCache.SelectedEdges.Count != 0 || SelectionCache.SecondarySelection.Count != 0)
                return false;
            INominalFace face1 = Occurrence.GetMaster(groups[0][0]);
            INominalFace face2 = Occurrence.GetMaster(groups[1][0]);
            // Both bodies must be closed, or both must be open.
            if (face1.ModelerFace.Body.IsClosedBody != face2.ModelerFace.Body.IsClosedBody)
                return false;
            // A selection made only of fillet faces is accepted only when allowRounds is true.
            if (AreSelectionAllFillets)
            {
                if (!allowRounds)
                    return false;
            }

            // Any smooth edge shared by the two representative faces rules out a blend between
            // them.
            foreach (IEdge edge in face1.ModelerFace.GetCommonEdges(face2.ModelerFace))
            {
                if (edge.IsSmooth)
                    return false;
            }

            // When each group is a single face and both faces are planar, parallel plane
            // directions reject the pair. Non-planar faces give a null plane and skip this test.
            if (groups[0].Count == 1 && groups[1].Count == 1)
            {
                IPlane plane1 = (face1.ModelerFace as IHasSurface).GetSurface<IPlane>();
                IPlane plane2 = (face2.ModelerFace as IHasSurface).GetSurface<IPlane>();
                if (plane1 != null && plane2 != null)
                    if (plane1.Direction.IsParallelTo(plane2.Direction))
                        return false;
            }

            // A selection made only of chamfer faces never qualifies.
            if (AreSelectionAllChamfers)
                return false;

            return true;
        }

        private bool IsForceCopyEdge()
        {
            // True only while Ctrl is held and the pull mode is PivotEdge.
            if (!ModifierKeyHelper.IsPressed(System.Windows.Forms.Keys.Control) || Options.PullMode != PullMode.PivotEdge)
                return false;
            return true;
        }

        private void ExecutePullChamferEdge(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            // When only edges are picked and a secondary selection exists, the secondary selection
            // is cleared and chamfer mode is forced below.
            bool removeOppositeSelectedEdge = false;
            if (SelectionCache.HasSelectedOrPreselectedEdges &&
                !SelectionCache.HasSelectedOrPreselectedFaces &&
                SelectionCache.SecondarySelection.Count > 0)
            {
                CurrentContext.ClearSecondarySelection();
                removeOppositeSelectedEdge = true;
            }

            PullFilletHandle filletHandle = InteractionHandler as PullFilletHandle;
            PullEdgeHandle edgeHandle = InteractionHandler as PullEdgeHandle;
            // With a fillet or edge handle active, a single selected edge that fails IsChamferEdge
            // ends the command with nothing changed.
            if ((filletHandle != null || edgeHandle != null) &&
                SelectionCache.HasSelectedOrPreselectedEdges)
            {
                foreach (INominalEdge edge in SelectionCache.SelectedOrPreselectedEdges)
                {
                    if (!Chamfer3DHelper.IsChamferEdge(edge))
                        return;
                }
            }

            // An edge handle, or a cleared opposite edge, switches straight to chamfer mode and
            // rebuilds the handles.
            if (edgeHandle != null || removeOppositeSelectedEdge)
            {
                Options.PullMode = PullMode.ChamferEdge;
                ResetHandles();
            }

            if (filletHandle != null)
            {
                // The radius comes from the current handle and selection. Outside chamfer mode
                // with a positive radius, the fillet is converted by ChamferCommand. In chamfer
                // mode with the command checked, chamfer faces are removed. Handles are reset only
                // when outside chamfer mode and the radius is zero within tolerance. For example,
                // a 2 mm fillet outside chamfer mode runs ChamferCommand with 2 and does not reset
                // the handles.
                double radius = PullToolHelper.GetRadiusFromSelection(InteractionHandler, SelectionCache);
                bool resetHandles = Options.PullMode != PullMode.ChamferEdge && Accuracy.LengthIsZero(radius);
                UICommand command = sender as UICommand;
                if (Options.PullMode != PullMode.ChamferEdge && radius > 0)
                {
                    Session.ExecuteCommand(new ChamferCommand(Window, radius, false));

                    // The cache is refreshed after the command so the count comparison below sees
                    // the converted faces.
                    SelectionCache.Update(Window);
                    resetHandles = false;
                    // Returns before setting PullMode when some selected item is not a chamfer
                    // face after conversion, leaving the mode unchanged.
                    if (SelectionCache.Selection.Count != SelectionCache.SelectedChamferFaces.Count)
                        return;
                }
                else if (Options.PullMode == PullMode.ChamferEdge && command.Checked)
                {
                    // Only live chamfer faces among the selected or preselected faces are passed
                    // to RemoveChamferCommand.
                    List<INominalFace> roundFaces = new List<INominalFace>();
                    foreach (var item in SelectionCache.SelectedOrPreselectedFaces)
                    {
                        if (item != null && !item.IsDeleted && Chamfer3DHelper.IsChamferFace(item))
                        {
                            roundFaces.Add(item);
                        }
                    }
                    Session.ExecuteCommand(new RemoveChamferCommand(Window, roundFaces));
                    command.Checked = false;
                    resetHandles = false;
                }
                // Reached after either branch and also when neither applies, so the mode ends as
                // ChamferEdge in every case that gets here.
                Options.PullMode = PullMode.ChamferEdge;

                if (resetHandles)
                    ResetHandles();
            }
        }

        private void UpdatePullChamferEdge(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;
            // Delegates to the public overload, which other callers can use without the IsActive
            // guard.
            UpdatePullChamferEdge(command);
        }

        /// <summary>
        /// Updates the pull chamfer edge command for the specified <paramref name="command"/>.
        /// </summary>
        /// <param name="command">
        /// The UI command that shows the pull chamfer edge tool in the ribbon.
        /// </param>
        public void UpdatePullChamferEdge(UICommand command)
        {
            // Without the sheet-metal tab rework, a sheet-metal personality disables chamfer
            // unless a FilletPuller is active. With the rework, only an active
            // SheetMetalEdgePuller disables it.
            if (!LegacyHelper.SheetMetalTabRework && smtPersonality != null && smtPersonality.IsSheetMetal && !(ActivePuller is FilletPuller))
            {
                command.Enabled = false;
                return;
            }

            if (LegacyHelper.SheetMetalTabRework && (ActivePuller is SheetMetalEdgePuller))
            {
                command.Enabled = false;
                return;
            }

            // The UnusualPullFillet guard disables and unchecks the command; Add, Cut, Independent
            // and Symmetric use the same guard.
            if (Options.UnusualPullFillet)
            {
                command.Checked = false;
                command.Enabled = false;
                return;
            }

            // A selected edge that fails IsChamferEdge also drops chamfer mode back to None, so
            // this update can change Options.PullMode as a side effect.
            if (SelectionCache.HasSelectedOrPreselectedEdges)
            {
                foreach (INominalEdge edge in SelectionCache.SelectedOrPreselectedEdges)
                {
                    if (!Chamfer3DHelper.IsChamferEdge(edge))
                    {
                        if (Options.PullMode == PullMode.ChamferEdge)
                            Options.PullMode = PullMode.None;
                        command.Checked = false;
                        command.Enabled = false;
                        return;
                    }
                }
            }

            // Exclusive or: enabled with edges alone, or with chamfer or fillet faces alone, but
            // not with both or with neither. One edge plus one fillet face gives true ^ true,
            // which disables the command.
            command.Enabled = SelectionCache.HasSelectedOrPreselectedEdges ^
                              (SelectionCache.SelectedChamferFaces.Count > 0 ||
                               SelectionCache.SelectedFilletFaces.Count > 0);

            PullFilletHandle filletHandle = InteractionHandler as PullFilletHandle;
            if (filletHandle != null)
            {
                // Checked is set only with a fillet handle. It is off in blend mode and otherwise
                // mirrors chamfer mode.
                if (Options.BlendFaces == true)
                    command.Checked = false;
                else
                    command.Checked = Options.PullMode == PullMode.ChamferEdge;
                if (filletHandle.HandleFace != null && OblaLio.Fillet3DHelper.IsVariableFilletFace(filletHandle.HandleFace))
                {
                    command.Enabled = false;
                    // Pull-Gesture with a variable fillet face selected is not supported.
                    return;
                }
            }
            else
            {
                command.Checked = false;
            }
        }

        /// <summary>
        /// Resets the default extrude type first, then switches between Add and Default, so a
        /// second click returns to Default. Cut, Independent and NewSurfaceBody follow the same
        /// pattern with their own value.
        /// </summary>
        public void ExecutePullAdd(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Options.ResetDefaultExtrudeType();
            Options.ExtrudeType = Options.ExtrudeType == ExtrudeType.Add ? ExtrudeType.Default : ExtrudeType.Add;
        }

        private void UpdatePullAdd(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            if (Options.UnusualPullFillet)
            {
                command.Checked = false;
                command.Enabled = false;
                return;
            }

            command.Enabled = true;
            // Checked mirrors whether ExtrudeType is Add.
            command.Checked = Options.ExtrudeType == ExtrudeType.Add;
        }

        public void ExecutePullCut(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Options.ResetDefaultExtrudeType();
            // Switches between Cut and Default after resetting the default.
            Options.ExtrudeType = Options.ExtrudeType == ExtrudeType.Cut ? ExtrudeType.Default : ExtrudeType.Cut;
        }

        private void UpdatePullCut(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            if (Options.UnusualPullFillet)
            {
                command.Checked = false;
                command.Enabled = false;
                return;
            }

            command.Enabled = true;
            // Checked mirrors whether ExtrudeType is Cut.
            command.Checked = Options.ExtrudeType == ExtrudeType.Cut;
        }

        public void ExecutePullIndependent(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Options.ResetDefaultExtrudeType();
            // Switches between NewSolidBody and Default after resetting the default.
            Options.ExtrudeType = Options.ExtrudeType == ExtrudeType.NewSolidBody ? ExtrudeType.Default : ExtrudeType.NewSolidBody;
        }

        private void UpdatePullIndependent(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            if (Options.UnusualPullFillet)
            {
                command.Checked = false;
                command.Enabled = false;
                return;
            }

            command.Enabled = true;
            // Checked mirrors whether ExtrudeType is NewSolidBody.
            command.Checked = Options.ExtrudeType == ExtrudeType.NewSolidBody;
        }

        public void ExecutePullNewSurfaceBody(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            Options.ResetDefaultExtrudeType();
            // Switches between NewSurfaceBody and Default after resetting the default.
            Options.ExtrudeType = Options.ExtrudeType == ExtrudeType.NewSurfaceBody ? 
                ExtrudeType.Default : ExtrudeType.NewSurfaceBody;
        }

        private void UpdatePullNewSurfaceBody(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = (UICommand)sender;
            command.Enabled = true;
            // Checked comes from whether OffsetFacePuller.IsCopyFaces holds for the focused
            // handle, not from ExtrudeType. The handle is passed as null when it is not a
            // TrackTransformHandle.
            command.Checked = OffsetFacePuller.IsCopyFaces(this, FocusedHandle as TrackTransformHandle);

        }

        public void ExecutePullSymmetric(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Flips the symmetric flag and redraws the model scene so the preview reflects it.
            options.PullSymetric = !options.PullSymetric;
            Window.UpdateScenes(UpdateSceneType.Model, false, false);
        }

        private void UpdatePullSymmetric(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;

            if (Options.UnusualPullFillet)
            {
                command.Checked = false;
                command.Enabled = false;
                return;
            }

            // An empty selection disables the command. Twenty-five or more items skip the per-item
            // scan and stay enabled. Below that, every live item must be an allowed kind: a face
            // of a surface body, an edge under an extrude, extrude-edge or sheet-metal edge
            // puller, a datum axis or line, a body whose type is not the default value, a sketch
            // curve, an edge point unless a FilletPuller is active, or a curve point. Three sketch
            // curves enable it; one face of a solid body disables it.
            bool enabled = true;
            int count = SelectionCache.Selection.Count;
            if (count == 0)
                enabled = false;
            else if (count < 25)
            {
                foreach (IEvaluation evaluation in SelectionCache.Selection)
                {
                    if (!evaluation.IsDeleted)
                    {
                        INominalFace face = evaluation as INominalFace;
                        if (face != null)
                        {
                            if (NominalBody.IsSurface(face.Parent))
                                continue;
                            enabled = false;
                            break;
                        }
                        if (evaluation is INominalEdge && ((ActivePuller is ExtrudeEdgePuller) || (ActivePuller is ExtrudePuller) || (ActivePuller is SheetMetalEdgePuller)))
                            continue;
                        if (evaluation is IDatumAxis)
                            continue;
                        INominalBody body = evaluation as INominalBody;
                        if (body != null && body.Type != default(DesignBodyType))
                            continue;
                        if (evaluation is IDatumLine || evaluation is Sketch.ISketchCurve)
                            continue;
                        if (evaluation is IEdgePoint && !(ActivePuller is FilletPuller))
                            continue;
                        if (evaluation is Sketch.ICurvePoint)
                            continue;

                        enabled = false;
                        break;
                    }
                }
            }

            // The scene is redrawn only when Enabled actually flips, not on every update.
            // EnablePullSymetric is kept equal to Enabled.
            bool sendUpdate = command.Enabled != enabled;
            command.Enabled = enabled;
            command.Checked = options.PullSymetric;
            this.Options.EnablePullSymetric = enabled;

            if (sendUpdate)
                Window.UpdateScenes(UpdateSceneType.Model, false, false);
        }

        /// <summary>
        /// Runs a ConstantFilletCommand with FlipMode on, reset against the selection or
        /// preselection points, then resets the window selection. Does nothing when there is no
        /// active interaction window.
        /// </summary>
        private void ReverseRoundOrder_Execute(object sender, System.EventArgs e)
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window != null)
            {
                CommandResults results = new CommandResults();
                ConstantFilletCommand command = new ConstantFilletCommand(window);
                command.FlipMode = true;
                command.Reset(this.Window, SelectionCache.SelectionOrPreselectionPoints);
                Session.ExecuteCommand(command);
                Window.ResetSelection();
            }
        }

        private void ReverseRoundOrder_Update(object sender, System.EventArgs e)
        {
            // Leaves the command state untouched unless ApplicationHelper.Instance.IsDisco is
            // true.
            if (!ApplicationHelper.Instance.IsDisco)
                return;

            UICommand command = (UICommand)sender;

            PullFilletHandle filletHandle = InteractionHandler as PullFilletHandle;
            PullChamferSetbackEdgeHandle chamferHandle = InteractionHandler as PullChamferSetbackEdgeHandle;

            // Hidden and disabled unless a fillet handle or a chamfer setback handle is the
            // interaction handler.
            if (filletHandle == null && chamferHandle == null)
            {
                command.Visible = command.Enabled = false;
                return;
            }

            IList<double> values;
            PullToolHelper.GetValueForMiniToolbar(InteractionHandler, SelectionCache, out values);

            // Shown and enabled when the mini-toolbar value list does not hold exactly four values
            // and its first value is nonzero within tolerance. For example, a single value of 3.0
            // shows the command.
            command.Visible = command.Enabled = values.Count != 4 &&
                                                !Accuracy.LengthIsZero(values[0]);
        }

        public void ExecuteKeepLayoutSurface(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Flips whether layout surfaces are kept; the update handler only mirrors this flag
            // into Checked and never changes Enabled.
            Options.KeepLayoutSurfaces = !Options.KeepLayoutSurfaces;
        }

        private void UpdateKeepLayoutSurface(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            (sender as UICommand).Checked = Options.KeepLayoutSurfaces;
        }
    }
}
