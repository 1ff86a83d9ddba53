/*
 * Pulls geometry up to a chosen target, decides how the dimension action button and the ruler
 * dimension behave, and switches the tool's resources on and off. PullUpToBody first lets the
 * active puller try the pull. If the puller declines, the method builds up-to commands by itself:
 * for block edges, for edges or sketch curves grouped by part, or for faces grouped by part.
 * PullUpToNext and TryPullUpToHole are narrower variants. Each pull path starts a fresh
 * pullResults, runs its commands through DoCommand and then calls PostProcessPullResults. The body
 * and next paths then reset the handles and return the extrude type to single-sided unless it is
 * DoubleSidedNoMidSurface. The IsEnabled setter creates dialogs, renderers, watchers and event
 * subscriptions on enable and removes them on disable.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using Point = OblaLio.Geometry.Point3D;
using OblaLio.Collections;
using OblaLio.Drawing;
using Point3D = OblaLio.Geometry.Point3D;

#endregion

namespace OblaLio.UserInterface
{
    internal partial class PullTool :
        MoveableTool,
        IHasExpandedHudViewModelInfo,
        IHasHudViewModelInfo,
        IHasSmtToolPersonality,
        ICustomBackgroundRender,
        IHasToolOptions,
        IHasToolProxy,
        ITool,
        IContextMenu,
        ICustomCursor,
        IUndoableState<PullTool.HandlerUndoState>,
        ICustomSelectionType,
        Commands.IHasRulerDimension,
        IHasToolHints,
        ICustomSelectionBucket,
        ISupportToolComplete,
        ITreeHandler,
        ICustomSortSelectionPostFilter,
        ISelectionPostFilter,
        ICustomRenderAfterSelection,
        IHasMinimalInfo
    {
        /// <summary>
        /// The window's root context, which the up-to commands of the block pullers are made in.
        /// </summary>
        private IRootContext RootContext
        {
            get { return ((IHasRootContext)Window).RootContext; }
        }

        /// <summary>
        /// Decides in stages. Hole chamfer and fillet actions always show the button and Helix
        /// always hides it; other actions fall through. A min-distance dimension among the stalkers
        /// then shows it. After that, the ruler dimension's start anchor is compared with the first
        /// selected item. The button is hidden when both are the same object, which includes both
        /// being null. It is also hidden when the selection touches the anchor: an edge or edge
        /// point on an anchoring face, or a face or parent edge next to an anchoring edge point.
        /// </summary>
        public bool ShowDimensionActionButton
        {
            get
            {
                // With no active puller the switch value is null, so no case matches and the later
                // checks decide.
                switch (this.activePuller?.Action)
                {
                    case PullAction.HoleChamfer:
                    case PullAction.Fillet:
                    case PullAction.FilletFull:
                    case PullAction.FilletFullEnd:
                        return true;
                    case PullAction.Helix:
                        return false;
                }

                if (this.DimensionStalkers.Any(stalker => stalker.ValueInfo is MinDistanceBetweenObjectsDerivedValue.MinDistanceValueInfo))
                {
                    return true;
                }

                // With no ruler dimension the start anchor is null. In that case a non-null
                // selection matches neither pattern below and the button is shown.
                IEvaluation dimStartEval = this.RulerDimension?.StartAnchorSelection;
                IEvaluation selection = ((IHasSelection)this.CurrentContext).Selection.FirstOrDefault<IEvaluation>();
                if (dimStartEval == selection)
                {
                    return false;
                }

                if (dimStartEval is INominalFace f)
                {
                    switch (selection)
                    {
                        case INominalEdge e:
                            // Example: the anchor is the top face of a block and one of its four
                            // boundary edges is selected. That edge lists the face, so the button
                            // is hidden.
                            return !e.Faces.Any(face => face == f);
                        case IEdgePoint ep:
                            // Each adjacent entry of the edge point carries its own Faces
                            // collection. If any entry contains the anchor face, the point lies on
                            // that face's boundary and the button is hidden.
                            return !ep.AdjacentFaces.Any(face => face.Faces.Contains(f));
                        default:
                            return true;
                    }
                }
                if (dimStartEval is IEdgePoint point)
                {
                    switch (selection)
                    {
                        case INominalFace selectedFace:
                            return !point.AdjacentFaces.Any(face => face.Faces.Contains(selectedFace));
                        case INominalEdge e:
                            // An edge point anchored on an edge hides the button only when that
                            // exact parent edge is selected. Any other edge shows it.
                            return e != point.Parent;
                        default:
                            return true;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Resolves where the ruler dimension starts, as a hit object and an optional point. The
        /// button is enabled only while something is selected and no driving dimension group
        /// already matches that start and the tool's anchor point.
        /// </summary>
        public bool EnableDimensionActionButton
        {
            get
            {
                Tool.GetCreateProxy(this.RulerDimension, out IEvaluation startMeasureHitEval, out Point3D? startMeasurePoint);
                return this.CurrentContext.Selection.Any() && !NamedGroupHelper.HasExistingDrivingDimGroupMatch(InteractionWindow.ActiveWindow, this.CurrentContext, this, startMeasureHitEval, startMeasurePoint, this.AnchorPoint);
            }
        }


        public bool CreateMidSurfaceDrivingDim
        {
            set
            {
            }
        }

        /// <summary>
        /// Stores a clone of the anchor point, so later moves of the live anchor do not change the
        /// saved state. A null anchor is saved as null.
        /// </summary>
        public HandlerUndoState GetState()
        {
            AnchorPoint anchorPoint = null;
            if (AnchorPoint != null)
                anchorPoint = AnchorPoint.Clone();
            return new HandlerUndoState(PullSelectMode, anchorPoint);
        }

        public void RestoreState(HandlerUndoState state)
        {
            // The stored anchor instance is assigned directly. After a restore, the tool and the
            // undo state hold the same object.
            AnchorPoint = state.AnchorPoint;
            PullSelectMode = state.PullSelectMode;
        }

        //-------------------------------------
        private List<INominalFace> CollectFacesOfSelectedBodies()
        {
            // Only bodies in the selection contribute, and other selected kinds are skipped. An
            // empty or body-free selection gives an empty list. This serves as the face source
            // when no faces are selected or preselected.
            List<INominalFace> res = new List<INominalFace>();
            foreach (IEvaluation eval in this.SelectionCache.Selection)
            {
                if (eval is INominalBody)
                {
                    INominalBody body = eval as INominalBody;
                    res.AddRange(body.Faces);
                }
            }
            return res;
        }

        /// <summary>
        /// Pulls up to a body with the direction specified. If no direction is specified, infers the direction from the underlying command.
        /// </summary>
        /// <param name="direction">The direction in which to pull, must lie anywhere in the first or third octants.</param>
        private void PullUpToBody(Direction? direction)
        {
            // This can happen if we escape out when preselecting
            if (this.CurrentContext.Preselection == null)
            {
                // Nothing is pulled, but the handles and extrude type are still reset, as they are
                // after a completed pull.
                this.ResetHandles();
                if (Options.ExtrudeType != ExtrudeType.DoubleSidedNoMidSurface)
                {
                    this.Options.ExtrudeType = ExtrudeType.SingleSided;
                }

                return;
            }


            // Every pull writes into a new results object, and PostProcessPullResults reads it
            // afterwards. Results from an earlier pull are never mixed in.
            this.pullResults = new Commands.PullResults();

            // Captured before any reset below, so every command built here gets the extrude type
            // that was active when the pull began.
            ExtrudeType originalExtrudeType = this.Options.ExtrudeType;

            // Starts true. It is read after the active puller's up-to attempt to decide whether
            // the selection is cleared and dragging ends.
            commandResult = true;

            // Non-sticky up-to leaves the up-to select mode at once. Sticky up-to keeps the mode
            // and clears the selection at the end instead.
            if (IsStickyUpTo == false)
                this.PullSelectMode = PullSelectMode.None;

            bool isExtrudeDirection = Action == PullAction.ExtrudeDirection;

            // Stays true while the up-to commands run and is set back to false on each path that
            // completes a command.
            IsDragging = true;

            TrackTransformHandle trackTransformHandle = this.FocusedHandle as TrackTransformHandle;
            // Only when the pull is not an offset-thin pull and a track handle has focus is the
            // ruler dimensioning scheme moved to that handle and told a drag began. The handle's
            // dimension is then refreshed after the command.
            bool noRBIForDriving = !IsOffsetThin;

            if (noRBIForDriving && trackTransformHandle != null)
            {
                UpdateLinearRulerDimensioningSchemeWhenHandleChanged(trackTransformHandle);

                this.dimScheme?.HandleDragStarted(trackTransformHandle, EventArgs.Empty);
            }

            // The active puller gets the first chance. Whenever TryPullUpTo returns true this
            // method returns here and the generic edge and face paths below are skipped, even when
            // no command came back.
            if (this.ActivePuller != null)
            {
                if (this.ActivePuller.TryPullUpTo(this.FocusedHandle, this.CurrentContext.Preselection, this.pullResults, out ICommand command))
                {
                    if (command != null)
                    {
                        // Extrude-faces commands get their offset applied on mouse up, and
                        // offset-faces commands get doRBI set. Other command types run unchanged.
                        if (command is ExtrudeFacesCommand ctCommand)
                        {
                            ctCommand.offsetOption.ApplyOnMouseUp = true;
                        }
                        else if (command is OffsetFacesCommand dmCommand)
                        {
                            dmCommand.doRBI = true;
                        }

                        DoCommand(command);
                        PostProcessPullResults();

                        IsDragging = false;

                        if (trackTransformHandle != null)
                        {
                            trackTransformHandle.UpdateDimensionOnOnOperationCompleted();
                        }

                        this.ResetHandles();
                        if (Options.ExtrudeType != ExtrudeType.DoubleSidedNoMidSurface)
                        {
                            this.Options.ExtrudeType = ExtrudeType.SingleSided;
                        }
                    }

                    // Sheet metal edge and face pullers and the fillet puller end the drag
                    // whatever commandResult holds. Otherwise IsDragging is left as it stands,
                    // which is still true when the puller returned no command.
                    if (commandResult || this.ActivePuller is SheetMetalEdgePuller || this.ActivePuller is SheetMetalFacePuller || this.ActivePuller is FilletPuller)
                    {
                        if (IsStickyUpTo)
                        {
                            ((IHasSelection)this.CurrentContext).ClearSelection();
                        }
                        IsDragging = false;
                    }

                    return;
                }
            }

            // Faces come from the selection or preselection first. Only when there are none are
            // all faces of the selected bodies used.
            List<INominalFace> faces = new List<INominalFace>(this.SelectionCache.SelectedOrPreselectedFaces);
            if (faces.Count == 0)
            {
                faces = CollectFacesOfSelectedBodies();
            }

            // This block-edge path needs no faces at all. Its direction is passed only for the
            // ExtrudeDirection action and is null otherwise.
            List<IBlockEdge> bedges = new List<IBlockEdge>(this.SelectionCache.SelectedOrPreselectedBlockEdges);
            // if there is no face found, we are pulling a base body edge
            if (faces.Count == 0 && bedges.Count > 0)
            {
                Direction? bEdgesDirection = null;
                if (isExtrudeDirection)
                {
                    bEdgesDirection = direction;
                }

                bool shouldSnapAssociatedVertices = this.options.SnapAssociatedVertices;
                this.DoCommand(
                    new ExtrudeBlockEdgesUpToBodyCommand(
                        this.RootContext,
                        bedges,
                        new List<SelectionPoint> { this.CurrentContext.PreselectionPoint },
                        this.SelectionCache.SecondarySelection,
                        this.pullResults,
                        bEdgesDirection,
                        originalExtrudeType,
                        0,
                        shouldSnapAssociatedVertices));
            }

            // if there are no faces, but an edge is preselected, extrude the edges
            if (faces.Count == 0 && this.CurrentContext.Preselection != null && direction != null)
            {
                List<INominalEdge> edges = new List<INominalEdge>(this.SelectionCache.SelectedOrPreselectedEdges);
                // Curves whose trimmed curve is a point curve are left out, so only curves with
                // extent are extruded.
                IList<ISketchCurve> sketchCurves = this.SelectionCache.SelectedSketchCurves.Filter<ISketchCurve>(
                    sketchCurve => (!(sketchCurve.TrimmedCurve.Curve is IPointCurve)));

                // With no edges but at least one sketch curve, a single command takes all the
                // curves.
                if (edges.Count == 0 && sketchCurves.Count > 0)
                {
                    this.DoCommand(
                        new ExtrudeEdgesUpToBodyCommand(
                            this.RootContext,
                            (Direction)direction,
                            originalExtrudeType,
                            edges,
                            sketchCurves,
                            this.selectionCache.SelectedEdgePoints,
                            new List<SelectionPoint> { this.CurrentContext.PreselectionPoint },
                            this.pullResults));
                }
                else
                {
                    // Edges are split by part, and each part gets its own up-to command.
                    MultiValueDictionary<IPart, INominalEdge> edgesGroupedByPart =
                            PullHelper.GroupEdgesByTheirPart(edges);

                    foreach (IPart part in edgesGroupedByPart.Keys)
                    {
                        ICollection<INominalEdge> edgesSamePart = edgesGroupedByPart.GetValues(part);
                        this.DoCommand(
                            new ExtrudeEdgesUpToBodyCommand(
                                this.RootContext,
                                (Direction)direction,
                                originalExtrudeType,
                                edgesSamePart,
                                sketchCurves,
                                this.selectionCache.SelectedEdgePoints,
                                new List<SelectionPoint> { this.CurrentContext.PreselectionPoint },
                                this.pullResults));
                        // The curves are cleared after the first part's command, so only that
                        // command receives them. Example: edges in parts A and B with two sketch
                        // curves; A's command gets both curves and B's gets none.
                        sketchCurves.Clear();
                    }
                }
            }

            // if there are any faces, pull them up to the preselected body
            if (faces.Count > 0 && this.CurrentContext.Preselection != null)
            {
                // Read at the moment of the pull, so holding Ctrl when the up-to target is picked
                // asks for an offset result.
                bool offset = ModifierKeyHelper.IsPressed(Keys.Control);
                // A symmetric pull needs the option both enabled and switched on.
                bool symetric = (this.Options.EnablePullSymetric && this.Options.PullSymetric);

                MultiValueDictionary<IPart, INominalFace> facesGroupedByPart = PullHelper.GroupFacesByTheirPart(faces);

                foreach (IPart part in facesGroupedByPart.Keys)
                {
                    // Faces that are no longer alive are dropped. A part whose faces are all dead
                    // gets no command.
                    ICollection<INominalFace> facesSamePart =
                        NominalHelper.GetAliveObjects<INominalFace>(facesGroupedByPart.GetValues(part));

                    if (!facesSamePart.IsEmpty())
                    {
                        this.DoCommand(
                           new ExtrudeUpToBodyCommand(
                               this.RootContext,
                               facesSamePart,
                               new List<SelectionPoint> { this.CurrentContext.PreselectionPoint },
                               originalExtrudeType,
                               DefaultGeometryCommandOptions,
                               new List<INominalEdge>(this.SelectionCache.SelectedOrPreselectedEdges),
                               this.SelectionCache.Passengers,
                               (Direction)direction,
                               isExtrudeDirection,
                               offset,
                               symetric,
                               this.pullResults));
                    }
                }
            }

            // The sticky mode keeps the tool in up-to picking, so the selection just used is
            // cleared here.
            if (IsStickyUpTo)
            {
                ((IHasSelection)this.CurrentContext).ClearSelection();
            }

            this.PostProcessPullResults();

            IsDragging = false;

            if (trackTransformHandle != null)
            {
                trackTransformHandle.UpdateDimensionOnOnOperationCompleted();
            }

            this.ResetHandles();
            if (Options.ExtrudeType != ExtrudeType.DoubleSidedNoMidSurface)
            {
                this.Options.ExtrudeType = ExtrudeType.SingleSided;
            }
        }

        public void PullUpToNext()
        {
            this.pullResults = new Commands.PullResults();

            // pull up to next
            commandResult = true;

            this.PullSelectMode = PullSelectMode.None;

            bool? reverse = null;

            // The handle direction and location decide the pull direction of the edges below. An
            // active handle is required.
            Point3D handlePt = this.ActiveHandle.Location;
            Direction handleDir = this.ActiveHandle.Direction;

            var selectablePullEdgeHandle = this.ActiveHandle as SelectablePullEdgeHandle;
            // A handle drawn reversed points the other way on screen, so its direction is flipped
            // to match what the user sees.
            if (selectablePullEdgeHandle != null && selectablePullEdgeHandle.ReverseRendered)
                handleDir = -handleDir;

            List<INominalEdge> edges = new List<INominalEdge>(this.SelectionCache.SelectedOrPreselectedEdges.Count);
            foreach (INominalEdge edge in this.SelectionCache.SelectedOrPreselectedEdges)
            {
                // Only alive edges that border exactly one face are pulled. Edges shared by two
                // faces are skipped.
                if (edge.IsAlive() && edge.Faces.Count == 1)
                {
                    edges.Add(edge);

                    // The direction is fixed by the first kept edge that contains the handle
                    // location. Later edges are added to the list without changing it.
                    if (!reverse.HasValue)
                    {
                        IDesignEdge designEdge = edge;
                        if (designEdge.ModelerEdge.ContainsPoint(handlePt))
                        {
                            IDesignFace designFace = edge.Faces.GetFirstMember();
                            Direction normal = EdgeHelper.OutwardNormal(designFace.ModelerFace, designEdge.ModelerEdge, handlePt);

                            // Example: the outward normal is +X and the handle points along -X.
                            // The dot product is -1, so reverse is false. A dot product of zero or
                            // more, including a perpendicular handle, gives true.
                            if (Vector.Dot(handleDir, normal) < 0)
                                reverse = false;
                            else
                                reverse = true;
                        }
                    }
                }
            }

            // If no kept edge contains the handle location, no command runs, but results are still
            // post-processed and the handles reset.
            if (reverse.HasValue)
            {
                Commands.PullEdgesUpToNextCommand command = new Commands.PullEdgesUpToNextCommand(
                    this.RootContext, reverse.Value, null, false, false, edges,
                    this.selectionCache.SelectedEdgePoints, null, this.pullResults);
                this.DoCommand(command);
            }

            this.PostProcessPullResults();

            this.ResetHandles();
            if (this.Options.ExtrudeType != ExtrudeType.DoubleSidedNoMidSurface)
            {
                this.Options.ExtrudeType = ExtrudeType.SingleSided;
            }
        }

        private bool TryPullUpToHole()
        {
            // Any selected item that is not a hole stops the attempt.
            if (!((IHasSelection)this.CurrentContext).Selection.All<IEvaluation>(e => e is INominalHole))
                return false;

            // Get all the holes we're changing into a list of INominalHoles
            List<INominalHole> selectedHoles = System.Linq.Enumerable.ToList(this.CurrentContext.Selection.Filter<INominalHole>());
            // All is true for an empty selection, so this check is what turns away a selection
            // with no holes.
            if (!selectedHoles.Any())
                return false;

            // Get the hole we are referencing and see if it's valid for use in a mod standard hole command.
            INominalHole referenceHole = null;
            if (this.CurrentContext.Preselection != null)
            {
                referenceHole = this.CurrentContext.Preselection as INominalHole;
            }

            // The preselected hole is the template. Without a preselected hole nothing is changed.
            if (referenceHole == null)
                return false;

            // Creation info is taken from the reference hole, and the command applies it to every
            // selected hole.
            NominalHoleCreationInfo creationInfo = new NominalHoleCreationInfo(referenceHole);
            ModifyStandardHolesCommand cmd = new ModifyStandardHolesCommand(this.Window, selectedHoles, creationInfo);

            bool result = this.Session.ExecuteCommand(cmd);
            if (result == true)
            {
                // The up-to mode is left only when the session runs the command successfully. On
                // failure the mode stays and false is returned.
                this.PullSelectMode = PullSelectMode.None;
                return true;
            }
            return false;
        }

        void OblaLio.IContextMenu.MenuOpening(MenuEventArgs e)
        {
            // Menu items are added only in a design context.
            if (this.CurrentContext is IDesignContext == false)
                return;

            // The tool's own items go at the top in order, each taking the next slot. Example: for
            // Revolve with three faces of one body selected, Rotate360 goes at 0, FullRound at 1
            // and the separator at 2.
            int insertPosition = 0;

            if (this.Action == PullAction.Revolve)
            {
                e.InsertMenuItem(insertPosition++, "Rotate360");
            }

            if (this.Action == PullAction.Blend || this.Action == PullAction.Loft)
            {
                e.InsertMenuItem(insertPosition++, "BlendFull");
            }

            // A full round needs exactly three faces from the same body, and it is not offered on
            // a sheet metal part.
            if (this.SelectionCache.SelectedOrPreselectedFaces.Count == 3 && PullHelper.AreNominalFacesInSameBody(this.SelectionCache.SelectedOrPreselectedFaces) && !this.SelectionCache.IsSheetMetalPart)
            {
                e.InsertMenuItem(insertPosition++, "FullRound");
            }

            // The active puller can add its own items after the tool's items are placed.
            IContextMenu cm = this.activePuller as IContextMenu;
            if (cm != null)
                cm.MenuOpening(e);

            // A separator is inserted after the tool's items only when at least one was added.
            if (insertPosition > 0)
            {
                e.InsertMenuSeparator(insertPosition);
            }
        }

        public TransformSelectMode TransformSelectMode
        {
            get { return this.transformSelectMode; }
        }

        public bool IsSrEnclosureEdit
        {
            get { return this.isSrEnclosureEdit; }
        }

        public bool AllowRoundFacesBlend
        {
            get { return this.faceFaceRoundFirst; }
        }

        /// <summary>
        /// Answers in order. Up-to mode always says no, and an existing dimensioning scheme always
        /// says yes. Otherwise the code probes: it builds a scheme for the chosen handle and
        /// disposes of it at once. The answer is yes only if a scheme could be made.
        /// </summary>
        public bool CanCreateRulerDimension()
        {
            if (this.PullSelectMode == PullSelectMode.UpTo)
                return false;

            if (this.dimScheme != null)
                return true;

            if (this.ActivePuller == null)
                return false;
            if (!this.ActivePuller.AllowRulerDimensions)
                return false;

            // The handle is picked in this order: the selected handle, then the focused one, then
            // the first handle, then null.
            IInteractionHandler handle = (this.SelectedHandle ?? this.FocusedHandle ?? (this.Handles.Count > 0 ? this.Handles[0] : null));

            RulerDimensioningScheme scheme = RulerDimensioningScheme.Create(this.Window, handle, false, false, null);
            if (scheme != null)
            {
                scheme.Dispose();
                return true;
            }

            return false;
        }

        public double? Dimension
        {
            get
            {
                // Null when no ruler dimension exists.
                return this.RulerDimension?.Value;
            }
        }

        public bool IsFlipped
        {
            get
            {
                // A missing ruler dimension counts as not flipped.
                return this.RulerDimension?.IsFlipped ?? false;
            }
        }

        /// <summary>
        /// The current dimension is removed first. If one is still present after that, creation is
        /// abandoned. The handle is picked in the same order as in CanCreateRulerDimension.
        /// </summary>
        public void CreateRulerDimension(bool startInReanchor)
        {
            this.RemoveRulerDimension();

            if (this.RulerDimension != null)
                return;

            if (this.ActivePuller == null)
                return;
            if (!this.ActivePuller.AllowRulerDimensions)
                return;

            IInteractionHandler handle = (this.SelectedHandle ?? this.FocusedHandle ?? (this.Handles.Count > 0 ? this.Handles[0] : null));

            this.CreateDimScheme(handle, true, startInReanchor, null);
        }

        // Methods

        /// <summary>
        /// Makes the tool's state; the event subscriptions, dialogs and renderers are made when the
        /// tool is enabled. The option list commands are looked up by name (made and registered when
        /// no command of that name is there yet), so the handlers InitializeUICommands hangs on them
        /// reach the same commands.
        /// </summary>
        public PullTool(IInteractionWindow window) : base(window)
        {
            this.options = new PullToolOptions();
            this.pullMode = new PullModeManager(this, OblaLio.UserInterface.Session.Current);
            this.contextFactory = new PullToolContextFactory(this);
            this.editOffsetValues = new List<string>();
            this.toolGuideAltButtonGroupCommands = new List<OblaLio.UICommands.UICommand>();
            this.refilteringSelection = new Flag();
            this.rulerDimensionIgnoreSelectionChanged = new Flag();
            this.handlingSelectionChanged = new Flag();
            this.boxSelectedGroups = new List<ICollection<IEvaluation>>();
            this.pullAddCommand = GetOrAddCommand("PullAdd");
            this.pullCutCommand = GetOrAddCommand("PullCut");
            this.pullIndependentCommand = GetOrAddCommand("PullIndependent");
            this.pullNewSurfaceBodyCommand = GetOrAddCommand("PullNewSurfaceBody");
            this.pullToolSubDProportionalCommand = GetOrAddCommand("PullToolSubDProportional");
        }

        /// <summary>
        /// Looks up the command by name and registers a new one only when the lookup returns null.
        /// Later calls with the same name reach the command already registered.
        /// </summary>
        private static OblaLio.UICommands.UICommand GetOrAddCommand(string commandName)
        {
            return OblaLio.UICommands.UICommandManager.Instance.GetUICommand(commandName) ?? OblaLio.UICommands.UICommandHelper.AddCommand(commandName);
        }

        /// <summary>
        /// Runs the main constructor first. The flag set here makes IsEnabled take over and later
        /// restore the window's special results enclosure selection setting.
        /// </summary>
        public PullTool(IInteractionWindow window, bool isSrEnclosureEdit) : this(window)
        {
            this.isSrEnclosureEdit = isSrEnclosureEdit;
        }

        /// <summary>
        /// Sender and arguments are ignored. The default bend relief type is simply read again into
        /// the options. It is hooked up through a settings watcher only while the tool is enabled.
        /// </summary>
        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            // If the default was changed we need to use it.
            this.options.SheetMetalBendReliefType = SheetMetalCommandHelper.DefaultBendReliefType;
        }

        /// <summary>
        /// Gives access to the base class's factory, which the sealed override below hides behind
        /// the pull tool's own context factory.
        /// </summary>
        private IContextFactory GetBaseCurrentContextFactory()
        {
            return base.CurrentContextFactory;
        }
        /// <summary>
        /// Always returns the factory made in the constructor, so every current context this tool
        /// creates comes from PullToolContextFactory.
        /// </summary>
        protected override sealed IContextFactory CurrentContextFactory
        {
            get
            {
                return this.contextFactory;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning on an unchanged value keeps each event below from being subscribed
                // twice or removed when it was never added.
                if (value == this.IsEnabled)
                    return;

                this.InitializeUICommands(value);
                this.InitializeToolGuideCommands(value);
                this.InitGestureHints(value);
                // Any ruler dimension is removed on both enabling and disabling.
                this.RemoveRulerDimension();

                if (value)
                {
                    // Options are reset on enable unless the previous tool was the measure tool or
                    // a physics tool whose Id is "GeometryParameterization". Coming back from
                    // either keeps the current options.
                    bool pmToolWithId = this.PreTool is IPhysicsTool && !string.IsNullOrEmpty(((IPhysicsTool)this.PreTool).Id) && ((IPhysicsTool)this.PreTool).Id.Equals("GeometryParameterization");
                    if (!(this.PreTool is MeasureTool) && !pmToolWithId)
                        this.options.Reset();
                }
                else
                {
                    this.CleanRoundData();
                    // Disabling drops the selection cache, and round data is cleaned first.
                    this.selectionCache = null;
                }
                if (value)
                {
                    // Dialogs and renderers are created only when missing, so enabling again
                    // reuses any that already exist.
                    if (this.axisDialog == null)
                        this.axisDialog = new AxisDialog(Window.ActiveView, this);
                    if (this.mirrorRenderer == null)
                        this.mirrorRenderer = new MirrorFaceRenderer(Window);
                    if (this.compositeRelationshipRenderer == null)
                        this.compositeRelationshipRenderer = new CompositeRelationshipRenderer(Window);
                }
                else
                {
                    if (this.axisDialog != null)
                    {
                        this.axisDialog.Dispose();
                        this.axisDialog = null;
                    }
                    this.mirrorRenderer = null;
                    this.compositeRelationshipRenderer = null;

                }
                if (value)
                {
                    if (this.smtEdgeDialog == null)
                    {
                        this.smtEdgeDialog = new SheetMetalEdgeDialog(Window.ActiveView, this);
                    }
                }
                else
                {
                    if (this.smtEdgeDialog != null)
                    {
                        this.smtEdgeDialog.Dispose();
                        this.smtEdgeDialog = null;
                    }
                }

                if (OblaLio.LegacyHelper.SheetMetalTabRework == false)
                {
                    // With the legacy sheet metal flag off, the sheet metal personality is
                    // switched along with the tool. Otherwise the selection cache just has sheet
                    // metal turned on.
                    SmtToolHelper.EnablePersonality(this.Window, this, ref this.smtPersonality, value);
                }
                else
                {
                    this.SelectionCache.SheetMetalEnabled = true;
                }

                // The base state changes after the dialogs are set up and before the renderers and
                // window events are switched.
                base.IsEnabled = value;
                this.EnableRenderers(value);

                if (value)
                    Window.KeyDown += this.OnKeyDown;
                else
                    Window.KeyDown -= this.OnKeyDown;
                if (value)
                    Window.KeyUp += this.OnKeyUp;
                else
                    Window.KeyUp -= this.OnKeyUp;
                if (value)
                    Window.PreselectionHitListChanged += this.window_PreselectionHitListChanged;
                else
                    Window.PreselectionHitListChanged -= this.window_PreselectionHitListChanged;

                if (value)
                {
                    // On enable, a selection made in a section view is turned into the matching 3D
                    // selection before the post filter is pushed.
                    SelectionHelper.ConvertSectionSelectionToThreeDSelection(this.CurrentContext);
                }

                // The flag is raised only while the post filter is pushed or popped, so handlers
                // that check refilteringSelection can tell a refilter is in progress.
                using (new SetFlag(this.refilteringSelection, true, true))
                {
                    if (value)
                    {
                        ((IHasSelectionPostFilters)Window).PushSelectionPostFilter(this, true);
                    }
                    else
                    {
                        ((IHasSelectionPostFilters)Window).PopSelectionPostFilter(this, true);
                    }
                }
                if (value)
                {
                    // The watcher calls SettingsChanged when the default bend relief type changes.
                    // It is disposed on disable.
                    this.watchProperty = new WatchSettingsProperty("SheetMetalSettings", "DefaultBendReliefType", this.SettingsChanged);
                }
                else
                {
                    if (this.watchProperty != null)
                    {
                        this.watchProperty.Dispose();
                        this.watchProperty = null;
                    }
                }
                if (value)
                {
                    this.CheckBlendMode();
                    if (!LegacyHelper.NewSectionModes)
                    {
                        // Unless the newer section modes are on, the view's plane projection from
                        // before is restored on enable.
                        this.Window.ActiveView.RestorePrePlaneProjection();
                    }
                }

                if (value)
                    Window.SectionModeChanged += this.SectionModeChanged;
                else
                    Window.SectionModeChanged -= this.SectionModeChanged;
                if (value)
                    base.OnHandleLoseFocus += this.OnPullHandleLoseFocus;
                else
                    base.OnHandleLoseFocus -= this.OnPullHandleLoseFocus;

                // The active puller is disposed and cleared only on disable.
                if (value == false && this.activePuller != null)
                {
                    this.activePuller.Dispose();
                    this.activePuller = null;
                }
                this.ProcessSheetMetalToolOptionsSettings(value);

                if (isSrEnclosureEdit)
                {
                    if (value)
                    {
                        // The window's earlier value is saved on enable and put back on disable,
                        // so this depends on enabling coming before disabling.
                        allowSpecialResultsEnclosureSelection = this.Window.AllowSpecialResultsEnclosureSelection;
                        this.Window.AllowSpecialResultsEnclosureSelection = true;
                    }
                    else
                    {
                        this.Window.AllowSpecialResultsEnclosureSelection = allowSpecialResultsEnclosureSelection;
                    }
                }

                if (value && optionsPanel != null)
                {
                    // An existing options panel is refreshed on enable so it shows the current
                    // options.
                    optionsPanel.Update(this, true);
                }
            }
        }        
    }
}
