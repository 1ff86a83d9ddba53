/*
 * Runs pull commands on the session, works out a pull direction from a handle and a signed drag
 * value, and rebuilds the tool's interaction handles whenever selection, puller, modifier keys or
 * mode change. ResetHandles decides whether a rebuild is needed, saves what must survive it
 * (focused tracking id, fillet mini toolbar), removes the old handles and calls SetupHandles.
 * SetupHandles refreshes the selection cache, picks the active puller, lets it create handles,
 * adds them to the tool, restores focus, and updates the ruler dimension scheme, dimension
 * stalkers and status text. Key and mouse handlers feed Alt/Ctrl state and clicks into that
 * rebuild path or into up-to pulls, and the tool guide methods register UI commands and lay out
 * the guide dialog.
 */
namespace OblaLio.UserInterface
{
    using OblaLio.Commands;
    using OblaLio.Geometry;
    using OblaLio.UICommands;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    internal partial class PullTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IContextMenu, ICustomCursor, IUndoableState<PullTool.HandlerUndoState>, ICustomSelectionType, OblaLio.Commands.IHasRulerDimension, IHasToolHints, ICustomSelectionBucket, ISupportToolComplete, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, ICustomRenderAfterSelection, IHasMinimalInfo
    {
        /// <summary>
        /// Runs a pull command. A driven command goes through DoDrivenCommand, with a UI-state undo
        /// entry whose before and after states are both the current state. Otherwise it is executed
        /// or applied on the session. The result is folded into commandResult.
        /// </summary>
        /// <summary>
        /// Runs an up-to pull as a command of its own on the session (executed, not driven).
        /// </summary>
        private void DoCommand(OblaLio.Commands.ICommand command)
        {
            DoCommand(command, true, false);
        }

        private void DoCommand(OblaLio.Commands.ICommand command, bool execute, bool isDriven)
        {
            for (; ; )
            {
                TrackTransformHandle activeHandle = this.ActiveHandle;
                if (activeHandle != null)
                {
                    // Runs before the command on whichever handle is active at that moment;
                    // nothing happens here when no handle is active.
                    activeHandle.TrackRulerDimensionFlip();
                }
                bool succeeded;
                if (isDriven)
                {
                    // The delegate passed to DoDrivenCommand always returns true once it has
                    // recorded the UI-state undo entry.
                    succeeded = DoDrivenCommand(command, delegate
                    {
                        UIStateChangeHelper.AddUIStateUndoAction(this, this.GetState(), this.GetState());
                        return true;
                    });
                    // ForceSurface is kept across commands; after a successful driven command any
                    // other extrude type is cleared to None.
                    if (succeeded && this.options.ExtrudeType != OblaLio.Commands.ExtrudeType.ForceSurface)
                    {
                        this.options.ExtrudeType = OblaLio.Commands.ExtrudeType.None;
                    }
                }
                else
                {
                    // execute picks ExecuteCommand; when false the command goes through
                    // ApplyCommand instead.
                    succeeded = (execute ? this.Session.ExecuteCommand(command) : this.Session.ApplyCommand(command));
                }
                // commandResult works as a sticky AND: once any command fails it stays false, and
                // a later success never sets it back to true.
                if (this.commandResult)
                {
                    this.commandResult = succeeded;
                }
                break;
            }
        }

        /// <summary>
        /// Every case falls back to DirZ: unknown handle types, and a zero value on a PullHandle or
        /// PullEdgeHandle. For example, value 2.5 on a PullHandle gives its Direction, -1 gives
        /// -Direction and 0 gives DirZ.
        /// </summary>
        internal static Direction GetPullDirection(IInteractionHandler handle, double value)
        {
            Direction result = OblaLio.Geometry.Direction.DirZ;
            PullHandle pullHandle = handle as PullHandle;
            if (pullHandle != null)
            {
                PullHandle pullHandle2 = handle as PullHandle;
                if (value != 0.0)
                {
                    result = ((value >= 0.0) ? pullHandle2.Direction : (-pullHandle2.Direction));
                }
            }
            else
            {
                PullRotateHandle pullRotateHandle = handle as PullRotateHandle;
                if (pullRotateHandle != null)
                {
                    PullRotateHandle pullRotateHandle2 = handle as PullRotateHandle;
                    // The sign rule is the reverse of the linear handles: value 0 or below gives
                    // RotateDirection and a positive value gives its negation, so value 0 yields
                    // RotateDirection rather than DirZ.
                    result = ((value <= 0.0) ? pullRotateHandle2.RotateDirection : (-pullRotateHandle2.RotateDirection));
                }
                else
                {
                    PullHelixHandle pullHelixHandle = handle as PullHelixHandle;
                    if (pullHelixHandle != null)
                    {
                        // A helix handle ignores value and its sign entirely.
                        result = (handle as PullHelixHandle).Direction;
                    }
                    else
                    {
                        PullSweepHandle pullSweepHandle = handle as PullSweepHandle;
                        if (pullSweepHandle != null)
                        {
                            PullSweepHandle pullSweepHandle2 = handle as PullSweepHandle;
                            // A sweep handle also ignores value; it prefers the first drag
                            // direction and uses its own Direction only while that is still zero.
                            result = (pullSweepHandle2.InitialDragDirection.IsZero ? pullSweepHandle2.Direction : pullSweepHandle2.InitialDragDirection);
                        }
                        else
                        {
                            PullEdgeHandle pullEdgeHandle = handle as PullEdgeHandle;
                            if (pullEdgeHandle != null)
                            {
                                PullEdgeHandle pullEdgeHandle2 = handle as PullEdgeHandle;
                                if (value != 0.0)
                                {
                                    // Edge handles follow the same rule as PullHandle: sign of
                                    // value picks the direction, zero leaves DirZ.
                                    result = ((value >= 0.0) ? pullEdgeHandle2.Direction : (-pullEdgeHandle2.Direction));
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A forced extrude type is left untouched. Otherwise the type becomes Solid when
        /// PullHelper.IsExtrude accepts the selected or preselected face normal with this
        /// direction, and Surface when it does not.
        /// </summary>
        public static void SetExtrudeMode(PullTool tool, Direction direction)
        {
            for (; ; )
            {
                if (PullHelper.IsForceExtrude(tool.Options.ExtrudeType))
                {
                    break;
                }
                bool isExtrude = PullHelper.IsExtrude(tool.SelectionCache.SelectedOrPreselectedFaceNormal, direction);
                tool.Options.ExtrudeType = (isExtrude ? OblaLio.Commands.ExtrudeType.Solid : OblaLio.Commands.ExtrudeType.Surface);
                break;
            }
        }

        protected override void UpdatePullResults(PullResults pullResults)
        {
            this.pullResults = pullResults;
        }

        internal void PostProcessPullResults()
        {
            bool result = this.commandResult;
        }

        public bool IsThinFaceSelected => this.SelectionCache.IsThinFaceSelected;

        /// <summary>
        /// Any panel update leads to a full ResetHandles pass.
        /// </summary>
        public void PanelUpdated()
        {
            this.ResetHandles();
        }

        /// <summary>
        /// Either rebuilds every handle or returns early and keeps the current ones. A change of
        /// puller action always forces a rebuild unless a driven drag is running, and
        /// forceHandleRebuild skips the early-return checks once.
        /// </summary>
        protected override void ResetHandles()
        {
            // In dynamic plane mode handles are removed and not rebuilt.
            if (base.DynamicPlaneMode)
            {
                this.RemoveHandles();
                return;
            }
            // The selection cache is refreshed before the puller lookup so that lookup sees the
            // window's current selection.
            this.SelectionCache.Update(base.Window);
            IPuller pullerWithNewAction = this.pullMode.GetPuller(this.ActivePuller);
            // While either the selected or the focused handle is in a driven drag, the active
            // puller is kept and no action change is signalled.
            bool drivenDrag = IsDrivenDrag(this.SelectedHandle) || IsDrivenDrag(this.FocusedHandle);
            // A null puller counts as PullAction.None, so losing the puller while an action is set
            // also raises OnPullActionChanged.
            if (!drivenDrag && ((pullerWithNewAction != null) ? pullerWithNewAction.Action : PullAction.None) != this.Action)
            {
                this.OnPullActionChanged();
            }
            else if (!this.forceHandleRebuild)
            {
                if (this.Options.ShowBlendTakeOffVectors && this.SelectionCache.Selection.Count > 0)
                {
                    return;
                }
                if (this.ActivePuller != null && this.ActivePuller.IgnorePreselection)
                {
                    return;
                }
                if (this.FocusedHandle is SelectablePullEdgeHandle)
                {
                    if (!(this.ActivePuller is SheetMetalEdgePuller))
                    {
                        return;
                    }
                    if (this.PullSelectMode != PullSelectMode.UpTo)
                    {
                        return;
                    }
                }
            }
            if (!drivenDrag)
            {
                this.ActivePuller = pullerWithNewAction;
            }
            // Only in up-to mode does a focused track handle hand its direction on to the rebuilt
            // handles.
            Direction? userDefinedDirection = new Direction?();
            if (this.PullSelectMode == PullSelectMode.UpTo && this.FocusedHandle is TrackTransformHandle)
            {
                userDefinedDirection = new Direction?(((TrackTransformHandle)this.FocusedHandle).Direction);
            }
            // A zero direction is dropped so SetupHandles gets null instead.
            if (userDefinedDirection.HasValue && userDefinedDirection.Value.IsZero)
            {
                userDefinedDirection = default(Direction?);
            }
            // The slot axis puller is given the current transform handles before they are removed
            // below.
            if (this.ActivePuller is SlotAxisPuller)
            {
                (this.ActivePuller as SlotAxisPuller).UpdateDraggedHandle(this.TransformHandles);
            }
            // The focused tracking id and the fillet mini toolbar are captured before
            // RemoveHandles, so SetupHandles can refocus the matching new handle and the toolbar
            // moves onto the new fillet handle.
            TrackTransformHandle focusedTrackHandle = this.FocusedHandle as TrackTransformHandle;
            IHandleIdentity focusHandleID = (focusedTrackHandle != null) ? focusedTrackHandle.TrackingId : null;
            PullFilletHandle filletHandle = this.FilletHandle;
            MiniToolbarBase toolbar = (filletHandle == null) ? null : filletHandle.MiniToolbar;
            this.RemoveHandles();
            this.SetupHandles(false, userDefinedDirection, focusHandleID);
            filletHandle = this.FilletHandle;
            if (filletHandle != null && toolbar != null)
            {
                filletHandle.MiniToolbar = toolbar;
            }
            // The dimensioning scheme is updated after the new handles exist.
            if (this.ActivePuller != null)
            {
                this.ActivePuller.UpdateDimensioningScheme();
            }
            this.UpdateHudPanel();
            this.Window.UpdateScenes();
            // Cleared only after a full rebuild, so the next call may take the early returns
            // again.
            this.forceHandleRebuild = false;
        }

        /// <summary>
        /// Returns the first PullFilletHandle among the tool's handles, or null when there is none.
        /// </summary>
        public PullFilletHandle FilletHandle
        {
            get
            {
                PullFilletHandle pullFilletHandle = null;
                foreach (IInteractionHandler interactionHandler in base.Handles)
                {
                    pullFilletHandle = (interactionHandler as PullFilletHandle);
                    if (pullFilletHandle != null)
                    {
                        break;
                    }
                }
                return pullFilletHandle;
            }
        }

        /// <summary>
        /// The parameterless form refreshes the selection and passes no direction or focus id.
        /// </summary>
        protected override void SetupHandles()
        {
            this.SetupHandles(true, null, null);
        }

        /// <summary>
        /// True as soon as one selected part is not a child of the current part in the current
        /// context; an empty part selection gives false. The current part is looked up again for
        /// each part.
        /// </summary>
        private bool HasSelectedInactiveParts
        {
            get
            {
                foreach (OblaLio.IPart part in this.SelectionCache.SelectedParts)
                {
                    OblaLio.IPart currentPart = CurrentPartHelper.GetCurrentPart(this.Window);
                    if (!OblaLio.Part.IsChildOfPart(this.CurrentContext.ConvertToContext<OblaLio.IPart>(currentPart), part))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Builds handles from the active puller. The caller must already have removed the old
        /// handles, since this method only adds.
        /// </summary>
        private void SetupHandles(bool updateSelection, Direction? userDefinedDirection, IHandleIdentity focusHandleID)
        {
            // Without a pull mode nothing is built and the stalkers and status text are not
            // touched.
            if (this.pullMode == null)
            {
                return;
            }
            // The same puller selection as in ResetHandles, but with no driven-drag guard, so the
            // puller is always replaced here.
            if (updateSelection)
            {
                this.SelectionCache.Update(base.Window);
                IPuller pullerWithNewAction = this.pullMode.GetPuller(this.ActivePuller);
                if (((pullerWithNewAction != null) ? pullerWithNewAction.Action : PullAction.None) != this.Action)
                {
                    this.OnPullActionChanged();
                }
                this.ActivePuller = pullerWithNewAction;
            }
            // With parts outside the current part selected, handles are built only for a Ctrl face
            // pull, a layout sketch curve or a clip view; in every other case the method returns
            // with no handles.
            if (this.HasSelectedInactiveParts)
            {
                bool ctrlPullFace = false;
                // A Ctrl face pull needs the legacy check, Ctrl held, no symmetric pull, some
                // selection or preselection, no secondary selection, and a first selected face.
                if (LegacyBehavior.IsCurrent(1.148) && ModifierKeyHelper.IsPressed(Keys.Control) && !this.options.PullSymetric && this.SelectionCache.SelectionOrPreselection.Count > 0 && this.SelectionCache.SecondarySelection.Count == 0)
                {
                    ctrlPullFace = ((this.SelectionCache.FirstSelectedFace != null));
                }
                bool hasLayoutCurve = false;
                bool hasClipView = false;
                // The loop stops at the first item that is either a layout curve or a clip view;
                // one match is enough.
                foreach (OblaLio.IEvaluation evaluation in this.SelectionCache.Selection)
                {
                    if (IsLayoutSketchCurve(evaluation))
                    {
                        hasLayoutCurve = true;
                        break;
                    }
                    if (evaluation is IClipView)
                    {
                        hasClipView = true;
                        break;
                    }
                }
                if (!ctrlPullFace && !hasLayoutCurve && !hasClipView)
                {
                    return;
                }
            }
            // Selecting a thin face turns MaintainThin on unless the thin options have been made
            // sticky.
            if (!this.stickyThinOptions && this.SelectionCache.IsThinFaceSelected)
            {
                this.Options.MaintainThin = true;
            }
            // With nothing selected, preselected or secondarily selected, no handles are made;
            // only the dimension stalkers and status text are set. A fillet command initializer is
            // passed only while script recording is on.
            if (this.SelectionCache.SelectionOrPreselection.Count == 0 && this.SelectionCache.SecondarySelection.Count == 0)
            {
                FilletPuller filletPuller = this.ActivePuller as FilletPuller;
                ConstantFilletCommandInitializer constantFilletCommandInitializer = null;
                if (filletPuller != null && filletPuller.FilletCommand != null && this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                {
                    constantFilletCommandInitializer = (filletPuller.FilletCommand.StartExecutableCommand() as ConstantFilletCommandInitializer);
                }
                this.SetupDimensionStalkers(this.selectionCache.Selection, constantFilletCommandInitializer);
                this.SetStatusText();
                return;
            }
            // True when the handles come only from preselection and nothing is actually selected.
            this.isOnlyPreselection = (this.CurrentContext.Selection.Count == 0 && this.CurrentContext.Preselection != null);
            bool focusRestored = false;
            if (this.activePuller != null)
            {
                Point3D? point3D;
                Direction? direction;
                // handleCenter is set only while it is empty, so an anchor centre stays until
                // OnMouseUp clears it in anchor mode.
                if (this.GetAnchorFrame(out point3D, out direction) && !this.handleCenter.HasValue)
                {
                    this.handleCenter = point3D;
                }
                // A defined-direction puller gets the caller's direction first, otherwise the
                // anchor direction; both may be null.
                IDefinedDirectionPuller definedDirectionPuller = this.activePuller as IDefinedDirectionPuller;
                if (definedDirectionPuller != null)
                {
                    if (userDefinedDirection == null)
                    {
                        userDefinedDirection = direction;
                    }
                    definedDirectionPuller.SetupHandles(userDefinedDirection, this.handleCenter);
                }
                else
                {
                    this.activePuller.SetupHandles();
                }
                // Every lockable handle gets the same lock state: locked when any selected body is
                // locked.
                bool anyLockedBodies = this.SelectionCache.AnyLockedBodies;
                foreach (IInteractionHandler interactionHandler in this.activePuller.Handles)
                {
                    ILockableHandle lockableHandle = interactionHandler as ILockableHandle;
                    if (lockableHandle != null)
                    {
                        lockableHandle.IsLocked = anyLockedBodies;
                    }
                }
                // All puller handles are added to the tool; the first one is kept for placing at
                // the move tool handle further down.
                IInteractionHandler firstHandle = null;
                foreach (IInteractionHandler interactionHandler2 in this.activePuller.Handles)
                {
                    base.AddHandle(interactionHandler2);
                    if (firstHandle == null)
                    {
                        firstHandle = interactionHandler2;
                    }
                }
                // Focus is re-chosen when nothing is focused, when a chamfer setback handle is
                // focused, or for pivot, extrude and sheet metal edge pullers.
                if (this.FocusedHandle == null || this.FocusedHandle is PullChamferSetbackEdgeHandle || this.ActivePuller is PivotEdgePuller || this.ActivePuller is ExtrudeEdgePuller || this.ActivePuller is SheetMetalEdgePuller)
                {
                    // The new handle whose TrackingId equals the saved id becomes selected,
                    // interaction handler and focused at once; handles that are not track handles
                    // compare against a null id.
                    if (focusHandleID != null)
                    {
                        foreach (IInteractionHandler interactionHandler3 in this.Handles)
                        {
                            TrackTransformHandle trackTransformHandle = interactionHandler3 as TrackTransformHandle;
                            IHandleIdentity handleIdentity = (trackTransformHandle != null) ? trackTransformHandle.TrackingId : null;
                            if (focusHandleID.Equals(handleIdentity))
                            {
                                this.SelectedHandle = interactionHandler3;
                                this.InteractionHandler = interactionHandler3;
                                this.FocusedHandle = interactionHandler3;
                                focusRestored = true;
                                break;
                            }
                        }
                    }
                    // If no id matched, the puller's own selected handle becomes the focus.
                    if (this.FocusedHandle == null)
                    {
                        this.FocusedHandle = this.activePuller.SelectedHandle;
                    }
                }
                // The puller's selected handle is enabled only when focus was not restored by
                // tracking id.
                if (!focusRestored && this.activePuller.SelectedHandle != null)
                {
                    base.EnableHandler(this.activePuller.SelectedHandle, true);
                }
                this.UpdateDimSchemeInSetupHandles(CommandHelper.GetFirstNominalFace(this.SelectionCache.SelectionOrPreselection), this.FocusedHandle as TrackTransformHandle);
                // The move tool handle is set up only for a real selection, not preselection
                // alone, and only for pullers that expose a move handle.
                if (this.SelectionCache.Selection.Count > 0)
                {
                    IHasMoveHandle hasMoveHandle = this.activePuller as IHasMoveHandle;
                    if (hasMoveHandle != null)
                    {
                        this.InitializeMoveToolHandle(hasMoveHandle.Center, hasMoveHandle.Frame);
                        if (this.MoveToolHandle != null)
                        {
                            TrackTransformHandle trackTransformHandle2 = firstHandle as TrackTransformHandle;
                            if (trackTransformHandle2 != null)
                            {
                                trackTransformHandle2.SetLocationFromMoveToolHandle(this.MoveToolHandle);
                            }
                        }
                    }
                }
            }
            UIObject uiobject = this.FocusedHandle as UIObject;
            if (uiobject != null)
            {
                bool focusLengthDimension = true;
                // If a restored fillet point handle had its Length dimension active, percentage
                // dimensions are skipped; for example, a handle with a length and a percentage
                // dimension then focuses the length text.
                FilletPointHandleID filletPointHandleID = focusHandleID as FilletPointHandleID;
                if (focusRestored && filletPointHandleID != null)
                {
                    if (filletPointHandleID.ActiveDimensionType == TrackHandleUIDimensionType.Length)
                    {
                        focusLengthDimension = false;
                    }
                    MoveFilletPointHandle moveFilletPointHandle = uiobject as MoveFilletPointHandle;
                    if (moveFilletPointHandle != null)
                    {
                        moveFilletPointHandle.IsJustDragged = filletPointHandleID.IsJustDragged;
                    }
                }
                // Focus is set on each matching dimension in turn, so the last one wins; for a
                // MoveFilletPointHandle the loop stops after the first.
                foreach (UIDimension uidimension in Collections.Walk.Filter<UIDimension>(uiobject.UIObjects))
                {
                    if (!focusLengthDimension)
                    {
                        if (uidimension.SpecialValueInfo is OblaLio.Numeric.PercentageValueInfo)
                        {
                            continue;
                        }
                    }
                    base.Window.RootUIObject.SetFocus(uidimension.DimensionText);
                    if (uiobject is MoveFilletPointHandle)
                    {
                        break;
                    }
                }
            }
            // The puller is looked up again here, so the stalkers use whatever the pull mode
            // returns now rather than the active puller as such.
            FilletPuller filletPuller2 = this.pullMode.GetPuller(this.ActivePuller) as FilletPuller;
            ConstantFilletCommandInitializer constantFilletCommandInitializer2 = null;
            if (filletPuller2 != null && filletPuller2.FilletCommand != null && this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
            {
                constantFilletCommandInitializer2 = (filletPuller2.FilletCommand.StartExecutableCommand() as ConstantFilletCommandInitializer);
            }
            this.SetupDimensionStalkers(this.selectionCache.Selection, constantFilletCommandInitializer2);
            this.SetStatusText();
        }

        /// <summary>
        /// Returns true only when a move tool handle exists with zero length and an anchor whose
        /// target is outside the selection and preselection. Then direction comes from that target
        /// and center is the handle's location; in every other case both outputs are null.
        /// </summary>
        private bool GetAnchorFrame(out Point3D? center, out Direction? direction)
        {
            for (; ; )
            {
                center = default(Point3D?);
                direction = default(Direction?);
                if (this.MoveToolHandle != null)
                {
                    if (!Accuracy.LengthIsZero(this.MoveToolHandle.Length))
                    {
                        break;
                    }
                    if (!this.MoveToolHandle.AnchorPoint.SelectionPoint.IsEmpty)
                    {
                        if (this.MoveToolHandle.AnchorPoint.SelectionPoint.Target != null)
                        {
                            OblaLio.IEvaluation target = this.MoveToolHandle.AnchorPoint.SelectionPoint.Target;
                            if (this.SelectionCache.SelectionOrPreselection.Contains(target))
                            {
                                break;
                            }
                            Point3D? point3D = null;
                            direction = TransformHelper.GetDirectionFromObject(target, out point3D);
                            center = new Point3D?(this.MoveToolHandle.Location);
                            return true;
                        }
                    }
                }
                return false;
            }
            return false;
        }

        private void InitializeMoveToolHandle(Point3D center, IFrame frame)
        {
            // frame is only checked for null; a null frame means no move tool handle is set up.
            if (frame != null)
            {
                double handleSize = 0.0;
                // handleSize stays 0 unless the legacy behaviour check applies.
                if (LegacyBehavior.IsLegacy(1.185))
                {
                    handleSize = 0.0005;
                }
                this.InitializeMoveToolHandle(center, handleSize, true);
            }
        }

        /// <summary>
        /// An existing ruler dimension on a PullHandle is removed when its face is neither the
        /// current nominal face nor deleted and selection changes are not being ignored. Otherwise
        /// the ruler dimension follows newHandle, and nothing happens when newHandle is null.
        /// </summary>
        private void UpdateDimSchemeInSetupHandles(OblaLio.INominalFace selectedOrPreselectedNomFace, TrackTransformHandle newHandle)
        {
            for (; ; )
            {
                PullHandle pullHandle = null;
                if (this.dimScheme != null)
                {
                    pullHandle = (this.dimScheme.Handle as PullHandle);
                }
                if (pullHandle == null || this.rulerDimensionIgnoreSelectionChanged || pullHandle.Face == selectedOrPreselectedNomFace || (pullHandle.Face != null && (pullHandle.Face).IsDeleted))
                {
                    if (newHandle == null)
                    {
                        break;
                    }
                    base.UpdateRulerDimension(newHandle);
                }
                else
                {
                    this.RemoveRulerDimension();
                }
                break;
            }
        }

        /// <summary>
        /// A null handle or an equivalent ruler curve keeps the current scheme. Otherwise the old
        /// dimension is removed and a new scheme is created only when the active puller allows
        /// ruler dimensions.
        /// </summary>
        internal void UpdateLinearRulerDimensioningSchemeWhenHandleChanged(TrackTransformHandle transformHandle)
        {
            if (transformHandle != null)
            {
                if (this.dimScheme == null || !RulerDimensioningScheme.CurvesAreEquivalent(this.dimScheme.Curve, transformHandle.GetCurveForRuler()))
                {
                    this.RemoveRulerDimension();
                    if (this.ActivePuller == null || !this.ActivePuller.AllowRulerDimensions)
                    {
                        return;
                    }
                    this.CreateDimScheme(transformHandle, false, false, null);
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // The Alt key event itself is ignored; only other keys pressed while Alt selection is
            // on are handled.
            if (e.KeyCode == Keys.Menu)
            {
                return;
            }
            // During Alt selection the handles are rebuilt unless a secondary selection exists or
            // Ctrl is held; either early return also skips the Ctrl branch below.
            if (this.Window.NextSelectionAlt)
            {
                this.altKeyPressed = true;
                if (this.CurrentContext.SecondarySelection.Count > 0)
                {
                    return;
                }
                if (ModifierKeyHelper.IsPressed(Keys.Control))
                {
                    return;
                }
                this.ResetHandles();
            }
            // With Ctrl held, handles are rebuilt only when no drag is running and no interaction
            // handler is active.
            if (ModifierKeyHelper.IsPressed(Keys.Control))
            {
                this.ctrlKeyPressed = true;
                if (!base.IsDragging && base.InteractionHandler == null)
                {
                    this.ResetHandles();
                }
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            for (; ; )
            {
                if (e.KeyCode != Keys.Menu)
                {
                    // Releasing a key after Alt selection rebuilds the handles; with a secondary
                    // selection the method stops here and the Ctrl check below is skipped.
                    if (this.altKeyPressed)
                    {
                        this.altKeyPressed = false;
                        if (this.CurrentContext.SecondarySelection.Count <= 0)
                        {
                        }
                        else
                        {
                            break;
                        }
                        this.ResetHandles();
                    }
                    // For key value 17 after Ctrl was seen pressed, handles are removed only when
                    // nothing is dragging, an interaction handler is active and inactive parts are
                    // selected.
                    if (e.KeyValue == 17 && this.ctrlKeyPressed)
                    {
                        this.ctrlKeyPressed = false;
                        if (!base.IsDragging && base.InteractionHandler != null && this.HasSelectedInactiveParts)
                        {
                            this.RemoveHandles();
                        }
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Returns false when the puller is not a fillet puller or offers no delete command. An end
        /// point handle returns true without deleting anything; otherwise the result is whether the
        /// session executed the delete command.
        /// </summary>
        public bool DeleteDeletableHandles()
        {
            FilletPuller filletPuller = this.ActivePuller as FilletPuller;
            if (filletPuller == null)
            {
                return false;
            }
            IInteractionHandler focusedHandle = this.FocusedHandle;
            PullFilletPointHandle pullFilletPointHandle = focusedHandle as PullFilletPointHandle;
            if (pullFilletPointHandle != null && pullFilletPointHandle.IsEnd)
            {
                return true;
            }
            MoveFilletPointHandle moveFilletPointHandle = focusedHandle as MoveFilletPointHandle;
            if (moveFilletPointHandle != null && moveFilletPointHandle.IsEnd)
            {
                return true;
            }
            OblaLio.Commands.ICommand deleteHandleCommand = filletPuller.GetDeleteHandleCommand(focusedHandle);
            if (deleteHandleCommand == null)
            {
                return false;
            }
            return this.Session.ExecuteCommand(deleteHandleCommand);
        }

        private void OnPullHandleLoseFocus(object sender, EventArgs e)
        {
            // Only TransformHandle senders are passed the lose-focus event; other senders are
            // ignored.
            TransformHandle transformHandle = sender as TransformHandle;
            if (transformHandle != null)
            {
                transformHandle.OnLoseFocus(e);
            }
        }

        /// <summary>
        /// Returns Body when a window exists, Alt selection is off, exactly one secondary point is
        /// selected, the mode is not up-to and the item is a face or edge; otherwise the base rule
        /// applies.
        /// </summary>
        public override Tool.UpSelectType GetUpSelectType(OblaLio.IEvaluation evaluation)
        {
            for (; ; )
            {
                if (base.Window != null && !this.Window.NextSelectionAlt && this.SelectionCache.SecondarySelectedPoints.Count == 1 && this.PullSelectMode != PullSelectMode.UpTo && (evaluation is OblaLio.INominalFace || evaluation is OblaLio.INominalEdge))
                {
                    break;
                }
                return base.GetUpSelectType(evaluation);
            }
            return Tool.UpSelectType.Body;
        }

        private bool TryPullUpto()
        {
            // The direction is taken with value 1.0, so the handle's positive sense is used; a
            // PullHandle, for example, gives its own Direction.
            Direction? direction = null;
            if (this.ActiveHandle != null)
            {
                direction = new Direction?(PullTool.GetPullDirection(this.ActiveHandle, 1.0));
            }
            if (this.PullSelectMode != PullSelectMode.UpTo)
            {
                return false;
            }
            // A hole target is tried first; if none is found the pull goes up to a body, and in
            // up-to mode the method returns true either way.
            if (this.TryPullUpToHole())
            {
                return true;
            }
            this.PullUpToBody(direction);
            return true;
        }

        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            for (; ; )
            {
                if (eventArgs.Button == MouseButtons.Left)
                {
                    // Anchor mode ends on a left click: handleCenter is cleared so the next setup
                    // takes the new anchor centre, and a full down/end drag is replayed on the
                    // move tool handle at the cursor ray.
                    if (this.transformSelectMode == TransformSelectMode.Anchor)
                    {
                        if (this.MoveToolHandle != null)
                        {
                            this.handleCenter = null;
                            this.MoveToolHandle.MouseDown(cursorRay.Ray);
                            this.MoveToolHandle.EndDrag(cursorRay.Ray);
                        }
                        this.transformSelectMode = TransformSelectMode.None;
                        // Unlike the up-to path, the anchor path still runs base.OnMouseUp
                        // afterwards.
                        eventArgs.Cancel = true;
                    }
                    else if (this.TryPullUpto())
                    {
                        eventArgs.Cancel = true;
                        break;
                    }
                }
                base.OnMouseUp(eventArgs, cursorRay);
                // Alt selection is switched off when the preselected item is the first member of
                // the secondary selection.
                if (this.CurrentContext.Preselection != null && this.CurrentContext.SecondarySelection.Count > 0 && this.CurrentContext.Preselection == OblaLio.Collections.CollectionHelper.GetFirstMember<OblaLio.IEvaluation>(this.CurrentContext.SecondarySelection))
                {
                    this.Window.NextSelectionAlt = false;
                    break;
                }
                break;
            }
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            // The base handler runs first, and only the left button gets the extra handling below.
            base.OnMouseDown(eventArgs, cursorRay);
            if (eventArgs.Button != MouseButtons.Left)
            {
                return;
            }
            if (this.Action == PullAction.Blend)
            {
                BlendHandle blendHandle = base.SelectedHandle as BlendHandle;
                if (blendHandle != null)
                {
                    blendHandle.OnMouseDown(eventArgs, cursorRay);
                }
            }
            else if (this.Action == PullAction.ExtrudeEdge && base.SelectedHandle is SelectablePullEdgeHandle)
            {
                SelectablePullEdgeHandle selectablePullEdgeHandle = base.SelectedHandle as SelectablePullEdgeHandle;
                // In edge extrude mode, clicking a selectable edge handle also makes it the
                // focused handle.
                if (this.FocusedHandle != selectablePullEdgeHandle)
                {
                    this.FocusedHandle = selectablePullEdgeHandle;
                }
            }
        }

        public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            for (; ; )
            {
                base.OnMouseMove(eventArgs, cursorRay);
                // The extra work is skipped when the base cancelled the event, during a drag, or
                // while the view is being manipulated.
                if (eventArgs.Cancel)
                {
                    break;
                }
                if (base.IsDragging)
                {
                    break;
                }
                if (this.Window.ViewManipulation != ViewManipulation.NoDrag)
                {
                    break;
                }
                if (this.Window.ViewManipulation == ViewManipulation.NoDrag && this.Window.ActiveView.Cursor != this.Cursor)
                {
                    this.Window.ActiveView.Cursor = this.Cursor;
                }
                this.SetStatusText();
                // With cursor hints on and a selection present, scenes are redrawn as
                // BodyModified, or as ResultFailed while the special results solver is running;
                // SpecialResults is not read when IsDisco is set.
                if (UserSettings.Default.ShowCursorHints && this.CurrentContext.Selection.Count > 0)
                {
                    UpdateSceneType updateSceneType = UpdateSceneType.BodyModified;
                    SpecialResultsModule specialResultsModule = ApplicationHelper.Instance.IsDisco ? null : MainForm.Instance.SpecialResults;
                    if (specialResultsModule != null && specialResultsModule.IsSolverRunning)
                    {
                        updateSceneType = UpdateSceneType.ResultFailed;
                    }
                    this.Window.UpdateScenes(updateSceneType, false, false);
                }
                break;
            }
        }


        protected override void InitializeToolGuideCommands(bool enable)
        {
            // The alt group list is cleared first, so repeated calls do not add the same commands
            // twice; Direction, Rotate, Draft, Sweep and ScaleBody go into that group.
            this.toolGuideAltButtonGroupCommands.Clear();
            UICommandHelper.SetCommandHandlers("ToolGuidePullSelect", new UICommandEventHandler(this.ToolGuidePullSelect_Execute), new EventHandler(this.ToolGuidePullSelect_Update), enable);
            UICommandHelper.SetCommandHandlers("ToolGuidePullDirection", new UICommandEventHandler(this.ToolGuidePullDirection_Execute), new EventHandler(this.ToolGuidePullDirection_Update), enable, this.toolGuideAltButtonGroupCommands);
            UICommandHelper.SetCommandHandlers("ToolGuideRotate", new UICommandEventHandler(this.ToolGuideRotate_Execute), new EventHandler(this.ToolGuideRotate_Update), enable, this.toolGuideAltButtonGroupCommands);
            UICommandHelper.SetCommandHandlers("ToolGuidePullDraft", new UICommandEventHandler(this.ToolGuidePullDraft_Execute), new EventHandler(this.ToolGuidePullDraft_Update), enable, this.toolGuideAltButtonGroupCommands);
            UICommandHelper.SetCommandHandlers("ToolGuideSweep", new UICommandEventHandler(this.ToolGuideSweep_Execute), new EventHandler(this.ToolGuideSweep_Update), enable, this.toolGuideAltButtonGroupCommands);
            UICommandHelper.SetCommandHandlers("ScaleBody", new UICommandEventHandler(this.ExecuteGuideScaleBody), new EventHandler(this.UpdateGuideScaleBody), enable, this.toolGuideAltButtonGroupCommands);
            UICommandHelper.SetCommandHandlers("ToolGuideUpTo", new UICommandEventHandler(this.ToolGuideUpTo_Execute), new EventHandler(this.ToolGuideUpTo_Update), enable);
            // The minitoolbar up-to command shares its handlers with ToolGuideUpTo.
            UICommandHelper.SetCommandHandlers("ToolGuideUpToMinitoolbar", new UICommandEventHandler(this.ToolGuideUpTo_Execute), new EventHandler(this.ToolGuideUpTo_Update), enable);
            UICommandHelper.SetCommandHandlers("ToolGuideCompleteLoft", new UICommandEventHandler(this.ToolGuideCompleteLoft_Execute), new EventHandler(this.ToolGuideCompleteLoft_Update), enable);
            UICommandHelper.SetCommandHandlers("AdvParamComplete", new UICommandEventHandler(this.AdvParamCompleteCommand_Execute), new EventHandler(this.AdvParamCompleteCommand_Update), enable);
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The sheet metal layout, used only without the tab rework, shows select, a
            // rotate/direction group and up-to; every other case uses the full layout below.
            if (!LegacyHelper.SheetMetalTabRework && this.smtPersonality != null && this.smtPersonality.IsSheetMetal)
            {
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuidePullSelect"));
                dialog.AddButtonGroup(new UICommand[]
                {
                    UICommandManager.Instance.GetUICommand("ToolGuideRotate"),
                    UICommandManager.Instance.GetUICommand("ToolGuidePullDirection")
                }
                , ButtonGroupAlignment.Middle);
                dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideUpTo"));
                return;
            }
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuidePullSelect"));
            dialog.AddButtonGroup(this.toolGuideAltButtonGroupCommands, 2, 3);
            dialog.AddButtonGroup(new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("ToolGuideUpTo"),
                UICommandManager.Instance.GetUICommand("ToolGuideFull")
            });
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideCompleteLoft"));
            // The advanced parameter complete button appears only when some tool on the window's
            // tool stack is an advanced parameter tool.
            if (this.Window.ToolStack.Any((IInteractionTool p) => p is IAdvancedParameterTool))
            {
                UICommand uicommand = UICommandManager.Instance.GetUICommand("AdvParamComplete");
                UICommand[] commands = new UICommand[]
                {
                    uicommand
                };
                dialog.AddButtonGroup(commands);
            }
        }
        public void ToolGuidePullSelect_Execute(object sender, UICommandEventArgs e)
        {
            // Does nothing while the tool is inactive. Otherwise it leaves up-to mode, turns off
            // Alt selection and rebuilds the handles.
            if (!base.IsActive)
            {
                return;
            }
            this.PullSelectMode = PullSelectMode.None;
            this.Window.NextSelectionAlt = false;
            this.ResetHandles();
        }
        private void ToolGuidePullSelect_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                // Checked only when neither Alt selection nor the internal up-to mode is in
                // effect.
                return;
            }
            (sender as UICommand).Checked = (!this.Window.NextSelectionAlt && this.internalPullSelectMode != PullSelectMode.UpTo);
        }
    }
}
