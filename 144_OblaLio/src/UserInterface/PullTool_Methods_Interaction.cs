/*
 * Handles the Pull tool's command buttons, its cursor choice and the life of a drag. Each Execute
 * handler writes one option (tool options, user settings, the window's sheet-metal manager or the
 * active fillet puller). Its Update partner reads that option back into the button's Checked,
 * Enabled and Visible state, and every handler returns without effect while IsActive is false. The
 * Cursor property picks an image from dynamic-plane mode, then anchor mode, then select mode, then
 * extrude type. A drag runs OnDragStart, then OnPreDragged, then OnDragged for each step, which
 * calls DoDragged to build and apply a command through the active puller. It ends with
 * OnPreDragCompleted and OnMouseOperationCompleted, or with OnMouseOperationAborted, and these
 * share the active puller, pullResults and the debug timing fields.
 */
using System;
using System.Windows.Forms;
using OblaLio.Api.V20.Modeler;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.SheetMetal;
using OblaLio.UICommands;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    internal partial class PullTool
    {
        /// <summary>
        /// When the tool is inactive this handler leaves the button's state untouched; when active,
        /// the button is always enabled and its Checked follows the stored sheet side.
        /// </summary>
        private void UpdateSheetMetalPullSheetOutside(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var command = (UICommand)sender;
                command.Enabled = true;
                command.Checked = options.SheetMetalSheetSide == SheetMetalSheetSide.SheetSurface;
            }
        }

        private void ExecuteSheetMetalPullSheetOffset(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // The side is stored in the shared options, and the status text is refreshed
            // afterwards so it shows the newly chosen side.
            options.SheetMetalSheetSide = SheetMetalSheetSide.SheetOffset;
            SetStatusText();
        }

        private void UpdateSheetMetalPullSheetOffset(object sender, EventArgs e)
        {
            if (IsActive)
            {
                var command = (UICommand)sender;
                command.Enabled = true;
                command.Checked = options.SheetMetalSheetSide == SheetMetalSheetSide.SheetOffset;
            }
        }

        private void SmtCreateHemInside_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // The hem side is written to the window's sheet-metal manager, not to this tool's
            // options. The Inside and Outside update handlers both read this same property, so at
            // most one of the two buttons shows as checked.
            Window.SheetMetalManager.CurrentHemCreationOption = HemCreationOption.Inside;
        }

        private void SmtCreateHemInside_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Window.SheetMetalManager.CurrentHemCreationOption == HemCreationOption.Inside;
        }

        private void SmtCreateHemOutside_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            Window.SheetMetalManager.CurrentHemCreationOption = HemCreationOption.Outside;
        }

        private void SmtCreateHemOutside_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            ((UICommand)sender).Checked = Window.SheetMetalManager.CurrentHemCreationOption == HemCreationOption.Outside;
        }

        private void SmtPullSheetDimensionAuto_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // All three dimension reference buttons write this one option, so at most one of them
            // is checked. EnablePullSheetDimReferenceButtons enables or disables all three
            // together.
            options.SheetMetalPullDimensionReference = SheetMetalPullDimensionReference.Automatic;
        }

        private void SmtPullSheetDimensionAuto_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Checked = options.SheetMetalPullDimensionReference == SheetMetalPullDimensionReference.Automatic;
            command.Enabled = EnablePullSheetDimReferenceButtons;
        }

        private void SmtPullSheetDimensionInside_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            options.SheetMetalPullDimensionReference = SheetMetalPullDimensionReference.Inside;
        }

        private void SmtPullSheetDimensionInside_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Checked = options.SheetMetalPullDimensionReference == SheetMetalPullDimensionReference.Inside;
            command.Enabled = EnablePullSheetDimReferenceButtons;
        }

        private void SmtPullSheetDimensionOutside_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            options.SheetMetalPullDimensionReference = SheetMetalPullDimensionReference.Outside;
        }

        private void SmtPullSheetDimensionOutside_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            command.Checked = options.SheetMetalPullDimensionReference == SheetMetalPullDimensionReference.Outside;
            command.Enabled = EnablePullSheetDimReferenceButtons;
        }

        /// <summary>
        /// Decides whether the dimension reference buttons can be used. A sheet-metal edge handle
        /// is looked for first in FocusedHandle, then in the active puller's selected handle; if
        /// one is found, its PullPerpendicularly flag decides. With no such handle, the angle input
        /// must match 0.5π, -0.5π, 1.5π or -1.5π radians, that is ±90° or ±270°, as compared by
        /// Accuracy.EqualAngles. For example, an input of π/2 enables the buttons and π/4 disables
        /// them.
        /// </summary>
        private bool EnablePullSheetDimReferenceButtons
        {
            get
            {
                var handle = FocusedHandle as SheetMetalPullEdgeHandle ?? (ActivePuller?.SelectedHandle as SheetMetalPullEdgeHandle);

                return handle is null ? (
                    Accuracy.EqualAngles(optionsPanel.SheetMetalOptionsGroup.AngleInput.Value, 0.5 * Math.PI) ||
                    Accuracy.EqualAngles(optionsPanel.SheetMetalOptionsGroup.AngleInput.Value, -0.5 * Math.PI) ||
                    Accuracy.EqualAngles(optionsPanel.SheetMetalOptionsGroup.AngleInput.Value, 1.5 * Math.PI) ||
                    Accuracy.EqualAngles(optionsPanel.SheetMetalOptionsGroup.AngleInput.Value, -1.5 * Math.PI)) :
                    handle.PullPerpendicularly;
            }
        }

        public void PullToolSubDExtrude_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // The persisted user setting and the button's own Checked flag are each flipped here.
            // The update handler then recomputes Checked from the setting on its next pass.
            UserSettings.Default.SubDExtrudePullMode = !UserSettings.Default.SubDExtrudePullMode;
            var command = (UICommand)sender;
            command.Checked = !command.Checked;
        }

        private void PullToolSubDExtrude_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommand)sender;
            // HasSubD is a coarse first gate. When it is false, the selection is not scanned at
            // all, and the button ends up hidden and disabled.
            bool hasSubd = CoreCommandContainer.Instance.UpdateInfo.HasSubD;
            if (hasSubd)
            {
                hasSubd = false;
                // Each selected item is mapped to its master with Occurrence.GetMaster, then
                // tested as a face, an edge or an EdgePoint, in that order. The first one backed
                // by a subdivision face, edge or vertex ends the scan. An empty selection leaves
                // hasSubd false.
                foreach (IEvaluation ev in SelectionCache.Selection)
                {
                    var iMaster = Occurrence.GetMaster<IEvaluation>(ev);
                    INominalFace nominalFace = iMaster as INominalFace;
                    if (nominalFace != null)
                    {
                        var face = nominalFace.ModelerFace;
                        if (face is Modeler.ISubDivFace)
                        {
                            hasSubd = true;
                            break;
                        }
                    }
                    else
                    { 
                        var nominalEdge = iMaster as INominalEdge;
                        if (nominalEdge != null)
                        {
                            var edge = nominalEdge.ModelerEdge;
                            if (edge is Modeler.ISubDivEdge)
                            {
                                hasSubd = true;
                                break;
                            }
                        } else
                        {
                            var nominalPoint = iMaster as EdgePoint;
                            if (nominalPoint != null)
                            {
                                var vertex = nominalPoint.Vertex;
                                if (vertex is Modeler.ISubDivVertex)
                                {
                                    hasSubd = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Enabled and Visible follow the same flag, so the button vanishes when nothing
            // subdivision-based is selected. Checked can be true only while the button is shown.
            command.Enabled = hasSubd;
            command.Visible = hasSubd;
            command.Checked = hasSubd && UserSettings.Default.SubDExtrudePullMode;
        }

        public void PullToolSubDProportional_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // Besides flipping the setting and the button, this handler refreshes the options
            // panel's proportional input controls and rebuilds the handles through ResetHandles so
            // they reflect the new mode.
            UserSettings.Default.SubDProportionalMode = !UserSettings.Default.SubDProportionalMode;
            var command = (UICommand)sender;
            command.Checked = !command.Checked;
            optionsPanel.SubDOptions.EnableProportionalInputControls();
            ResetHandles();
        }

        private void PullToolSubDProportional_Update(object sender, EventArgs e)
        {
            if (!IsActive)
                return;
            var command = (UICommand)sender;
            bool hasSubd = CoreCommandContainer.Instance.UpdateInfo.HasSubD;
            if (hasSubd)
            {
                hasSubd = false;
                // This is the same selection scan as the extrude-mode update: the first
                // subdivision face, edge or vertex among the masters of the selection sets
                // hasSubd.
                foreach (IEvaluation ev in SelectionCache.Selection)
                {
                    var iMaster = Occurrence.GetMaster<IEvaluation>(ev);
                    INominalFace nominalFace = iMaster as INominalFace;
                    if (nominalFace != null)
                    {
                        var face = nominalFace.ModelerFace;
                        if (face is Modeler.ISubDivFace)
                        {
                            hasSubd = true;
                            break;
                        }
                    }
                    else
                    {
                        var nominalEdge = iMaster as INominalEdge;
                        if (nominalEdge != null)
                        {
                            var edge = nominalEdge.ModelerEdge;
                            if (edge is Modeler.ISubDivEdge)
                            {
                                hasSubd = true;
                                break;
                            }
                        }
                        else
                        {
                            var nominalPoint = iMaster as EdgePoint;
                            if (nominalPoint != null)
                            {
                                var vertex = nominalPoint.Vertex;
                                if (vertex is Modeler.ISubDivVertex)
                                {
                                    hasSubd = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            command.Enabled = hasSubd;
            command.Visible = hasSubd;
            command.Checked = hasSubd && UserSettings.Default.SubDProportionalMode;
            // The panel's proportional inputs are shown whenever subdivision geometry is selected.
            // SubDOptionsVisibility additionally requires proportional mode to be on.
            optionsPanel.SubDOptions.VisibleProportionalInputControls(hasSubd);
            SubDOptionsVisibility(hasSubd && UserSettings.Default.SubDProportionalMode);
        }

        public void ExecuteAnchor(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // Only the selection mode changes here; while it stays Anchor, the Cursor property
            // returns the anchor cursor.
            transformSelectMode = TransformSelectMode.Anchor;
        }

        public void SetupEditAsVariable(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // A null value means the variable-radius state could not be determined.
            bool? inRadiusMode = EditAsVariableRadiusFillet;

            var mySender = sender as UICommand;

            // The handler continues only when the known state matches the button. A null state
            // compares unequal to any bool and returns here. For example, a state of false with
            // Checked false continues and asks for true, while a state of false with Checked true
            // returns.
            if (inRadiusMode != mySender.Checked)
            {
                return;
            }

            bool newRadiusMode = !inRadiusMode.Value;

            // The button is flipped, the handles rebuilt and the fillet radius value cleared only
            // when the command reports success. Otherwise everything is left as it was.
            if (EditAsVariableRadiusRoundCommand.Execute(Window, newRadiusMode))
            {
                mySender.Checked = !mySender.Checked;
                ResetHandles();
                // A fillet radius held as the current derived value is cleared, so the context no
                // longer carries a value from before the mode switch.
                if (CurrentContext.CurrentDerivedValue is FilletRadiusDerivedValue)
                {
                    CurrentContext.CurrentDerivedValue = null;
                }
            }
        }

        private void UpdateEditAsVariable(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var myEvent = sender as UICommand;

            switch (Action)
            {
                case PullAction.Fillet:
                    {
                        // The button is enabled only for a fillet action in FilletEdge or Pull
                        // mode. Every other action or mode disables it without changing Checked.
                        if (this.Options.PullMode == PullMode.FilletEdge || this.Options.PullMode == PullMode.Pull)
                        {
                            myEvent.Enabled = CanAlterVariableRadiusFilletStatus();
                            var state = EditAsVariableRadiusFillet;

                            // A null state shows as unchecked, the same as false.
                            if (state.HasValue && state.Value == true)
                            {
                                myEvent.Checked = true;
                            }
                            else
                            {
                                myEvent.Checked = false;
                            }

                            break;
                        }

                        myEvent.Enabled = false;
                        break;
                    }
                default:
                    {
                        myEvent.Enabled = false;
                        break;
                    }
            }
        }

        private void ExecuteToggleSmoothVariableFillet(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var mySender = sender as UICommand;
            // Checked is flipped before the action is tested, so the button toggles even outside a
            // fillet action. Inside a fillet action with a FilletPuller, checked means smooth,
            // which is stored as IsLinear false.
            mySender.Checked = !mySender.Checked;

            switch (Action)
            {
                case PullAction.Fillet:
                    {
                        if (ActivePuller is FilletPuller puller)
                        {
                            puller.VarFilletCommand.IsLinear = !mySender.Checked;
                        }

                        break;
                    }
            }
        }

        private void UpdateToggleSmoothVariableFillet(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            UICommand mySender = sender as UICommand;
            UICommandManager.Instance.GetUICommand("EditAsVariableRadiusFillet");

            switch (Action)
            {
                case PullAction.Fillet:
                    {
                        if (this.Options.PullMode == PullMode.FilletEdge || this.Options.PullMode == PullMode.Pull)
                        {
                            if (this.SelectionCache != null)
                            {
                                // This path needs exactly one selected edge and no selected faces;
                                // any other selection falls through to the disabled case.
                                if (this.SelectionCache.HasSelectedEdges && !this.SelectionCache.HasSelectedFaces && this.SelectionCache.SelectedEdges.Count == 1)
                                {
                                    INominalEdge nomEdge = this.SelectionCache.FirstSelectedEdge;
                                    if (nomEdge != null && !nomEdge.IsDeleted)
                                    {
                                        // The first adjacent face that is a fillet face decides
                                        // the button state. The puller's IsLinear is then set to
                                        // the inverse of Checked and the handler returns. An edge
                                        // with no fillet face among its faces falls through and is
                                        // disabled.
                                        foreach (INominalFace nomFace in nomEdge.Faces)
                                        {
                                            if (Fillet3DHelper.IsFilletFace(nomFace))
                                            {
                                                IVariableFilletInfo varInfo = Fillet3DHelper.GetVariableFilletInfo(nomFace);

                                                // if the selected fillets have a var rad, this one does not get activated.
                                                if (varInfo is null)
                                                {
                                                    mySender.Enabled = true;
                                                }
                                                else
                                                {
                                                    // A fillet that already has variable-radius info
                                                    // locks the button, and Checked mirrors that info:
                                                    // linear shows unchecked and smooth shows checked.
                                                    mySender.Enabled = false;
                                                    if (varInfo.IsLinearVarRad)
                                                    {
                                                        mySender.Checked = false;
                                                    }
                                                    else
                                                    {
                                                        mySender.Checked = true;
                                                    }
                                                }

                                                (ActivePuller as FilletPuller).VarFilletCommand.IsLinear = !mySender.Checked;
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        mySender.Enabled = false;
                        break;
                    }
                default:
                    {
                        mySender.Enabled = false;
                        break;
                    }
            }
        }

        public void pullToolSnapAssociatedVertices_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            // This is a plain toggle of the option; no handle rebuild or status update follows.
            options.SnapAssociatedVertices = !options.SnapAssociatedVertices;
        }

        private void pullToolSnapAssociatedVertices_Update(object sender, EventArgs e)
        {
            if (!IsActive)
            {
                return;
            }

            var command = (UICommand)sender;
            // Enabled, Visible and Checked all depend on HasBlocking, so the button can show
            // checked only when blocking is present, even if the stored option is true.
            bool hasBlocking = CoreCommandContainer.Instance.UpdateInfo.HasBlocking;

            command.Enabled = hasBlocking;
            command.Visible = hasBlocking;
            command.Checked = hasBlocking && options.SnapAssociatedVertices;
        }

        private static void InitializeCursors()
        {
            // Only pullDirectionCursor is tested. All seven cursors are created together from
            // embedded resources of the executing assembly, so after the first call every one of
            // these static fields is set for all instances.
            if (pullDirectionCursor is null)
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();

                pullDirectionCursor = new ColorCursor(assembly, "OblaLio.Resources.PullDirectionCursor.cur");
                pullSweepCursor = new ColorCursor(assembly, "OblaLio.Resources.PullSweepCursor.cur");
                pullUpToCursor = new ColorCursor(assembly, "OblaLio.Resources.PullExtentCursor.cur");
                pullRotateCursor = new ColorCursor(assembly, "OblaLio.Resources.PullRotateCursor.cur");
                pullDraftCursor = new ColorCursor(assembly, "OblaLio.Resources.PullDraftCursor.cur");
                pullScaleCursor = new ColorCursor(assembly, "OblaLio.Resources.PullScaleCursor.cur");
                anchorCursor = new ColorCursor(assembly, "OblaLio.Resources.MoveAnchorCursor.cur");
            }
        }

        /// <summary>
        /// Dynamic plane mode wins first, then anchor selection, then the pull select mode. None
        /// and any unlisted select mode fall through to a choice by action and extrude type.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                if (DynamicPlaneMode)
                {
                    return DynamicPlanePlugin.Cursor;
                }

                if (transformSelectMode == TransformSelectMode.Anchor)
                {
                    return anchorCursor.Cursor;
                }

                switch (PullSelectMode)
                {
                    case PullSelectMode.Direction:
                    case PullSelectMode.Rotate:
                        return PublicCursors.PullToolDefaultCursor.Cursor;
                    case PullSelectMode.SelectDirection:
                        return pullDirectionCursor.Cursor;
                    case PullSelectMode.Draft:
                        {
                            // The draft cursor appears only while the window's next selection is
                            // flagged as alternate. Otherwise goto default reuses the extrude-type
                            // choice below.
                            if (Window.NextSelectionAlt)
                            {
                                return pullDraftCursor.Cursor;
                            }
                            else
                            {
                                goto default;
                            }
                        }
                    case PullSelectMode.SelectRotate:
                        return pullRotateCursor.Cursor;
                    case PullSelectMode.Sweep:
                        return pullSweepCursor.Cursor;
                    case PullSelectMode.UpTo:
                        return pullUpToCursor.Cursor;
                    case PullSelectMode.Scale:
                        return pullScaleCursor.Cursor;
                    case PullSelectMode.None:
                    default:
                        // A thicken action always keeps the default pull cursor, whatever the
                        // extrude type.
                        if (Action == PullAction.Thicken)
                        {
                            return PublicCursors.PullToolDefaultCursor.Cursor;
                        }

                        // For example, Add or AddEmboss gives the add cursor, and Cut or Intersect
                        // gives the cut cursor. Any value not listed gets the system default
                        // arrow.
                        switch (Options.ExtrudeType)
                        {
                            case ExtrudeType.Standard:
                                return PublicCursors.PullToolDefaultCursor.Cursor;
                            case ExtrudeType.Add:
                            case ExtrudeType.AddEmboss:
                                return PublicCursors.PullToolAddCursor.Cursor;
                            case ExtrudeType.Cut:
                            case ExtrudeType.Intersect:
                                return PublicCursors.PullToolCutCursor.Cursor;
                            case ExtrudeType.ThickenThin:
                            case ExtrudeType.ThickenNoThin:
                                return PublicCursors.PullToolDefaultCursor.Cursor;
                            default:
                                return Cursors.Default;
                        }
                }
            }
        }

        #region Drag Methods
        /// <summary>
        /// The extrude puller's command is reset and commandResult set to true before any early
        /// return, so even an anchor drag starts from a clean command.
        /// </summary>
        protected override void OnDragStart(object sender, EventArgs eventArgs)
        {
            pullMode.ExtrudePuller.ResetCommand();

            this.commandResult = true;

            IInteractionHandler handle = sender as IInteractionHandler;
            TransformHandle transformHandle = handle as TransformHandle;
            TrackTransformHandle track = handle as TrackTransformHandle;
            // Dragging an anchor handle returns here. It skips puller selection, StartPull, the
            // focusing and disabling of other handles, the status text, the base call and the
            // timing reset.
            if (track != null && track.IsAnchorHandle)
            {
                return;
            }

            if (!(transformHandle is null))
            {
                // The active puller is chosen from the handle's dragging transformation at the
                // start of each drag. Handles that are not transform handles keep the current
                // puller.
                this.ActivePuller = pullMode.UpdatePullerInDragStart(transformHandle.DraggingTransformation);
            }

            // Move-tool handles never start a pull, although the puller may already have been
            // replaced above.
            if (!(activePuller is null) && !(handle is MoveToolHandle))
            {
                activePuller.StartPull(handle);
            }

            // A track handle that wants others disabled during its drag becomes the focused
            // handle, which keeps it out of the disable pass below.
            if (sender is TrackTransformHandle track1)
            {
                if (track1.DisableWhenOtherHandleIsDragging)
                {
                    FocusedHandle = track1;
                }
            }

            // First every other track handle with the DisableWhenOtherHandleIsDragging flag is
            // collected, and only then are they disabled in a second loop.
            LazyList<IInteractionHandler> disable = new LazyList<IInteractionHandler>();
            foreach (TrackTransformHandle otherTrack in Walk.Filter<TrackTransformHandle>(Handles))
            {
                if ((otherTrack != FocusedHandle) && (otherTrack.DisableWhenOtherHandleIsDragging))
                {
                    disable.Add(otherTrack);
                }
            }

            foreach (IInteractionHandler handle1 in disable)
            {
                handle1.IsEnabled = false;
            }

            SetStatusText();
            base.OnDragStart(sender, eventArgs);

            //Performance info for the PullTool.  Must be enabled in the options
            debugDragIncrementStartTime = null;
            // The timing fields are cleared after the base call. Because the start time is null,
            // the first OnDragged only records a timestamp.
            debugDragSteps = 0;
            debugDragTotalTime = 0;
        }

        protected override void OnPreDragged(object sender, EventArgs eventArgs)
        {
            base.OnPreDragged(sender, eventArgs);

            TrackTransformHandle track = sender as TrackTransformHandle;
            // Ruler dimensioning follows the handle only while no drag is in progress.
            if (!IsDragging)
            {
                UpdateLinearRulerDimensioningSchemeWhenHandleChanged(track);
            }

            // When solid snapping is off, no reference object or ignore list is registered.
            if (!CurrentContext.SnapManager.SnapSettings.SnapSolidsEnabled)
            {
                return;
            }

            // The first face of the selection or preselection becomes the snap reference and is
            // also added as a reference face. Without such a face, the first segment becomes the
            // reference object only.
            var nominalFace = this.SelectionCache.SelectionOrPreselection.GetFirstNominalFace();
            if (!(nominalFace is null) && !nominalFace.IsDeleted)
            {
                SnapHelper.AddReferenceFace(CurrentContext.SnapManager, snapGeometryCache, nominalFace);
                CurrentContext.SnapManager.ReferenceObject = nominalFace;

            }
            else
            {
                var segment = ToolHelper.GetFirstObject<ISegment>(this.SelectionCache.SelectionOrPreselection);
                if (!(segment is null) && !segment.IsDeleted)
                {
                    CurrentContext.SnapManager.ReferenceObject = segment;
                }
            }

            // A secondary edge adds its adjacent faces to the snap ignore list.
            if (this.SelectionCache.SecondarySelectionOrPreselection.Count > 0)
            {
                var nominalEdge = this.SelectionCache.SecondarySelectionOrPreselection.GetFirstMember<IEvaluation>() as INominalEdge;
                if (!(nominalEdge is null) && !nominalEdge.IsDeleted)
                {
                    SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager, new CollectionConverter<INominalFace, IEvaluation>(nominalEdge.Faces));
                }
            }

            // The primary and secondary selections are also put on the ignore list, so the snap
            // manager skips the geometry being pulled.
            SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager, CurrentContext.Selection);
            SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager, CurrentContext.SecondarySelection);
        }

        protected override void OnDragged(object sender, DragEventArgs eventArgs)
        {
            //Performance info for the PullTool.  Must be enabled in the options
            if (OblaLio.Options.Default.DebugShowPullPerformanceInfo)
            {
                // Each step measures the time since the previous one. For example, stamps of 2.000
                // s and then 2.025 s give a delta of 25.0 ms. After a next step of 35 ms, steps is
                // 2, the total is 0.060 s and the average is 30.0 ms.
                double sw = SwissClock.SecondsTick;
                if (debugDragIncrementStartTime.HasValue)
                {
                    var delta = sw - debugDragIncrementStartTime.Value;

                    debugDragSteps += 1;
                    debugDragTotalTime += delta;
                    double average = debugDragTotalTime / debugDragSteps;
                    string message = $"Drag: {delta * 1000:F1}ms   Average: {average * 1000:F1}ms    Steps: {debugDragSteps}";
                    OblaLio.MainForm.MainFormManager.SetOverrideStatusText(message, 1000, true); //better that writing it out, this places it in the Status area (bottom left)
                }
                this.debugDragIncrementStartTime = sw;
            }

            base.OnDragged(sender, eventArgs);

            TransformHandle transformHandle = sender as TransformHandle;
            if (transformHandle != null)
            {
                switch (sender)
                {
                    case PullChamferSetbackEdgeHandle _:
                        break;
                    default:
                        {
                        //Make all the plane sizes the same for the handles in HalfCandy
                        foreach (var h in Handles)
                        {
                            // Every other transform handle takes the dragged handle's current
                            // transformation as its tool transformation. This is skipped when the
                            // dragged handle is an anchor, and the switch above skips it for
                            // chamfer setback handles.
                            if (h is TransformHandle handle
                                && sender != handle
                                && !transformHandle.IsAnchorHandle)
                            {
                                handle.ToolTransformation = transformHandle.Transformation;
                            }
                        }
                        break;
                        }
                }

                // Move-tool handles build no pull command. Handles that render a preview pull only
                // when IsPreview is false.
                if (TransformTool.IsMoveToolHandle(transformHandle))
                {
                    return;
                }
                else if (!(transformHandle is IPreviewRender preview) || !preview.IsPreview)
                {
                    DoDragged(sender, eventArgs);
                }
            }
            else
            {
                // Senders that are not transform handles always pull.
                DoDragged(sender, eventArgs);
            }
        }

        private void DoDragged(object sender, DragEventArgs eventArgs)
        {
            IInteractionHandler handle = sender as IInteractionHandler;
            // Results are recreated for each step, so PostProcessPullResults at completion sees
            // only what the last step wrote.
            pullResults = new PullResults();

            double value = eventArgs.Value;
            ISurface referenceSurface = null;
            if (eventArgs.SnapInstance != null)
            {
                // During journal playback, the snap face is resolved from the recorded instance
                // against the root part, and only in a design context. Only FaceCoFaceInner snaps
                // supply a surface.
                if (Session.IsJournalRunning)
                {
                    if (eventArgs.SnapInstance is SnapJournalInstance jInstance)
                    {
                        if (jInstance.SnapType == Snap.SnapType.FaceCoFaceInner)
                        {
                            if (CurrentContext is IDesignContext dContext)
                            {
                                var nominalFace = jInstance.GetSnapFace(dContext.RootPart);
                                if (!(nominalFace is null) && !nominalFace.IsDeleted)
                                {
                                    referenceSurface = nominalFace.ModelerFace.Surface;
                                }
                            }
                        }
                    }
                }

                // Outside playback, or when playback found no usable face, the live snap
                // candidate's surface is used for the same snap type. Any other snap leaves the
                // reference surface null.
                if (referenceSurface is null)
                {
                    if (eventArgs.SnapInstance is SnapInstanceWithSnapType edge2CompareTo
                        && edge2CompareTo.SnapType == Snap.SnapType.FaceCoFaceInner)
                    {
                        if (eventArgs.SnapInstance.SnapObject is SnapFaceCandidate faceSnapObject)
                        {
                            referenceSurface = faceSnapObject.Surface;
                        }
                    }
                }
            }

            if (!(activePuller is null))
            {
                ICommand command;
                // Cases are tested in order, so a puller that matches ISnapPuller takes that
                // branch and gets the reference surface. A FilletPuller uses the event's multiple
                // values instead of the single value.
                switch (activePuller)
                {
                    case ISnapPuller snapPuller:
                        command = snapPuller.Pull(handle, value, referenceSurface, pullResults);
                        break;
                    case FilletPuller filletPuller:
                        command = filletPuller.Pull(handle, eventArgs.MultiValues);
                        break;
                    default:
                        command = activePuller.Pull(handle, value, pullResults);
                        break;
                }

                // A null command means the step applies nothing, and the fillet handle's maximum
                // is left unchanged.
                if (!(command is null))
                {
                    PullFilletHandle filletHandle = handle as PullFilletHandle;
                    if (command is ChamferCommand chamfer && !(filletHandle is null))
                    {
                        // While DoCommand runs, the chamfer's HandleEditBoxVisible flag takes the
                        // fillet handle's edit box state.
                        using (new SetFlag(chamfer.HandleEditBoxVisible, filletHandle.EditBoxVisible, true))
                        {
                            DoCommand(command, false, Tool.IsDrivenDrag(handle));
                        }
                    }
                    else
                    {
                        DoCommand(command, false, Tool.IsDrivenDrag(handle));
                        // After a constant fillet is applied, the handle's maximum drag value is
                        // set to the radius the command actually used. This happens only while the
                        // handle is still dragging.
                        if (!(filletHandle is null) && filletHandle.IsDragging && command is ConstantFilletCommand cfc)
                        {
                            filletHandle.MaxDragValue = cfc.AppliedMaxRadius;
                        }
                    }
                }
            }
        }

        protected override bool OnPreDragCompleted(object sender, EventArgs eventArgs)
        {
            // EndPull runs before the base completion and is given the handle that is active at
            // that moment.
            if (!(ActivePuller is null))
            {
                ActivePuller.EndPull(ActiveHandle);
            }

            if (!(Session.CurrentCommand is null))
            {
                // A UI state undo step is recorded only when the session has a current command.
                UIStateChangeHelper.AddUIStateUndoAction(this, GetState(), GetState());
            }

            // Extrude types such as Add or Cut revert to Standard after each drag; ThickenThin is
            // the only type kept here.
            if (options.ExtrudeType != ExtrudeType.ThickenThin)
            {
                options.ExtrudeType = ExtrudeType.Standard;
            }

            return base.OnPreDragCompleted(sender, eventArgs);
        }

        protected override void OnMouseOperationCompleted(object sender, EventArgs eventArgs, bool success)
        {
            base.OnMouseOperationCompleted(sender, eventArgs, success);

            // Anchor handle operations stop after the base call. They skip the handle-center
            // update, result processing, puller notification and the handle rebuild.
            if (sender is TrackTransformHandle track && track.IsAnchorHandle)
            {
                return;
            }

            // For custom track handles, the stored handle center moves with the handle: it is
            // multiplied by the handle's transformation.
            if (sender is ICustomHandle && handleCenter.HasValue && sender is TrackTransformHandle transformHandle)
            {
                handleCenter = transformHandle.Transformation * handleCenter.Value;
            }

            // Only a successful operation post-processes its results and notifies the puller. The
            // results are replaced afterwards so the next drag starts empty.
            if (success)
            {
                PostProcessPullResults();
                pullResults = new PullResults();

                if (ActivePuller != null)
                {
                    ActivePuller.PullCompleted(ActiveHandle);
                }
            }

            isOnlyPreselection = false;
            forceHandleRebuild = true;
            // Symmetric pulls turn off face blending after each operation.
            if (this.Options.PullSymetric)
            {
                this.Options.BlendFaces = false;
            }
            // Handles are rebuilt after every operation that is not an anchor operation, whether
            // it succeeded or not, with forceHandleRebuild set beforehand.
            ResetHandles();

            //Performance info for the PullTool.  Must be enabled in the options
            if (OblaLio.Options.Default.DebugShowPullPerformanceInfo)
            {
                double sw = SwissClock.SecondsTick;
                if (debugDragIncrementStartTime.HasValue)
                {
                    // The finalize figure is the time since the last drag step. The message is
                    // shown in the status area and also reported to the session's status queue.
                    double average = this.debugDragTotalTime / this.debugDragSteps;
                    var delta = sw - debugDragIncrementStartTime.Value;
                    string message = $"Drag Finalize: {delta * 1000:F1}ms  Average Step Time: {average * 1000:F1}ms  Steps: {debugDragSteps}";
                    OblaLio.MainForm.MainFormManager.SetOverrideStatusText(message, 1000, true); //better that writing it out, this places it in the Status area (bottom left)
                    this.Session.StatusQueue.ReportStatus(message, StatusMessageType.Information);
                }
            }
        }

        protected override void OnMouseOperationAborted(object sender, EventArgs eventArgs)
        {
            forceHandleRebuild = true;
            // Force-extrude types survive an aborted drag; any other type is reset to Standard.
            if (!PullHelper.IsForceExtrude(this.Options.ExtrudeType))
            {
                this.Options.ExtrudeType = ExtrudeType.Standard;
            }

            base.OnMouseOperationAborted(sender, eventArgs);
            // Passing null clears the ruler dimension once the abort has been handled by the base
            // class.
            UpdateRulerDimension(null);
        }

        #endregion
    }
}
