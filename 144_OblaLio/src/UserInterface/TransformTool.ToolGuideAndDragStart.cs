/*
 * Runs the transform tool's guide buttons and cursor, and prepares each handle drag. The stored
 * selectMode and Window.NextSelectionAlt are the shared state here. The AltSelectMode setter keeps
 * the two in step, and its getter sorts out any mismatch between them. The guide Execute and
 * Update handlers and the Cursor property all read or write the mode through it. OnDragStart works
 * in order: it sets up the symmetric or radial data on transformCommand, rebuilds the ruler
 * dimension, builds the drag selection with PrepareSelection, and spreads the dragged handle's
 * transformation with UpdateHandlesForDrag before calling the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface.DxUI;
using OblaLio.Commands;

using Point = OblaLio.Geometry.Point3D;
using Color = System.Drawing.Color;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The TransformTool is used to move and rotate selected objects.
    /// </summary>
    internal partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor, IHasToolHints, OblaLio.Commands.IHasRulerDimension, ICustomUIDimensionSelectability, ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, IHasMinimalInfo, ICurveGroupTool
    {
        #region Serialization

        /// <summary>
        /// Sets Direction through the AltSelectMode setter. Because Direction is an alt mode, the
        /// setter also sets Window.NextSelectionAlt to true and turns SplitCureGroup on. Like the
        /// other guide handlers, it does nothing while the tool is inactive.
        /// </summary>
        public void ToolGuideDirection_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            AltSelectMode = TransformSelectMode.Direction;
        }

        public void ToolGuideAnchor_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // The legacy path writes the field and the window flag directly and skips the setter,
            // so sticky is not cleared and SplitCureGroup is left as it was. With the flag set and
            // Anchor stored, the AltSelectMode getter then reports Direction, because Anchor is
            // not an alt mode.
            if (LegacyBehavior.IsLegacy(1.121))
            {
                Window.NextSelectionAlt = true;
                selectMode = TransformSelectMode.Anchor;
                return;
            }

            // Anchor is not an alt mode, so the setter clears Window.NextSelectionAlt and resets
            // sticky.
            AltSelectMode = TransformSelectMode.Anchor;
        }

        private void ToolGuideAnchor_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            UICommand command = sender as UICommand;
            if (LegacyBehavior.IsLegacy(1.121))
            {
                // The legacy check reads the selectMode field, not AltSelectMode. In the legacy
                // state the getter would return Direction, since NextSelectionAlt is set while
                // Anchor is stored.
                command.Checked = selectMode == TransformSelectMode.Anchor || Window.NextSelectionAlt;
            }
            else
            {
                command.Checked = AltSelectMode == TransformSelectMode.Anchor && MoveToolHandle != null;
            }

            // Anchoring needs both a handle frame and a move-tool handle. Without them the button
            // is disabled, whatever its checked state.
            command.Enabled = HandleFrame != null && MoveToolHandle != null;
        }

        public void ToolGuideUpTo_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            // If we are already in the UpTo mode, toggle the Sticky flag.
            if (AltSelectMode == TransformSelectMode.UpTo)
                Sticky = !Sticky;

            AltSelectMode = TransformSelectMode.UpTo;
        }

        private void ToolGuideUpTo_Update(object sender, System.EventArgs e)
        {
            if (!IsActive)
                return;

            IInteractionContext context = CurrentContextFactory.GetCurrentContext(Window);
            UICommand command = sender as UICommand;

            // Enabled needs all of these: a context, either a non-empty selection or section-plane
            // mode, a focused or move-tool handle, and a handle frame. The frame check comes last
            // and overrides the rest.
            bool enabled = false;

            if (context != null)
            {
                // Only allow "UpTo" if we have something to Move or we are doing a section plane.
                if (context.Selection.Count > 0 || mode == TransformToolMode.SectionPlane)
                {
                    if (FocusedHandle != null)
                        enabled = true;

                    if (MoveToolHandle != null)
                        enabled = true;
                }
            }
            if (HandleFrame == null)
                enabled = false;

            command.Enabled = enabled;

            // The Tag picks the button's look: Magnetic while sticky is stored or Ctrl is held,
            // Normal otherwise.
            command.Tag = Sticky ?
                ToolGuideButton.ButtonEffects.Magnetic :
                ToolGuideButton.ButtonEffects.Normal;

            command.Checked = AltSelectMode == TransformSelectMode.UpTo;
        }

        public void ToolGuideMoveDraft_Execute(object sender, UICommandEventArgs e)
        {
            if (!IsActive)
                return;

            IDesignContext context = Window.GetActiveContext<IDesignContext>();
            // With more than one secondary item the secondary selection is emptied, so Draft mode
            // starts with zero or one item there. A single item is kept.
            if (context != null && context.SecondarySelection.Count > 1)
                context.SecondarySelection = EmptyCollection<IEvaluation>.Default;

            AltSelectMode = TransformSelectMode.Draft;
            // Handles are rebuilt after the mode change so they match Draft mode.
            ResetHandles();
        }

        private void AdvParamCompleteCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            TrackTransformHandle handle = FocusedHandle as TrackTransformHandle;
            // Enabled only for a focused TrackTransformHandle. A handle that implements
            // IPossiblyNonParameterizableHandle must also have InvalidForParameter false.
            command.Enabled = handle != null && (!(handle is IPossiblyNonParameterizableHandle) || !((IPossiblyNonParameterizableHandle)handle).InvalidForParameter);
        }

        private void AdvParamCompleteCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Builds a parameter script for the focused handle against the current part's
            // document. It gives the script to the first IAdvancedParameterTool on the tool stack,
            // then completes the active tool through SetToolCommand.
            ITrackTransformHandle thdl = FocusedHandle as ITrackTransformHandle;
            if (thdl == null)
                return;

            var part = CurrentPartHelper.GetCurrentPart((IHostWindow)Window);
            string script = ParameterScriptHelper.GenerateScriptForCurrentHandle(part.Context.Document, thdl);
           
            // A null script aborts the command with the Error resource text, and no tool on the
            // stack is changed.
            if (script == null)
                throw OblaLio.CommandException.Create(Resources.Error);

            ((IAdvancedParameterTool)Window.ToolStack.FirstOrDefault(p => p is IAdvancedParameterTool)).ModifyScript = script;

            SetToolCommand.Execute(Window, null, null, SetToolOperation.Complete);
        }

        public void UpdateGuideDraft(object sender, System.EventArgs e)
        {
            // The Draft button is always enabled while the tool is active. It is checked only when
            // AltSelectMode reports Draft.
            if (!IsActive)
                return;

            (sender as UICommand).Checked = AltSelectMode == TransformSelectMode.Draft;
            (sender as UICommand).Enabled = true;
        }

        /// <summary>
        /// Reads true when the stored flag is set or while Ctrl is held. The setter stores only the
        /// flag, so holding Ctrl gives a stickiness that lasts only while the key is down.
        /// </summary>
        private bool Sticky
        {
            get
            {
                return sticky || ModifierKeyHelper.IsPressed(Keys.Control);
            }
            set
            {
                sticky = value;
            }
        }

        /// <summary>
        /// Only Draft, Direction, Trajectory and RadialAxis count as alt modes, which are the modes
        /// tied to Window.NextSelectionAlt. Anchor, UpTo, OrientTo, Component and None do not.
        /// </summary>
        private bool IsAltMode(TransformSelectMode mode)
        {
            return mode == TransformSelectMode.Draft || mode == TransformSelectMode.Direction || mode == TransformSelectMode.Trajectory || mode == TransformSelectMode.RadialAxis;
        }

        /// <summary>
        /// Gives the effective mode by comparing the stored mode with the window flag. The flag set
        /// and a non-alt mode stored gives Direction. The flag clear and an alt mode stored gives
        /// None, for example stored Draft with the flag cleared reads None. Any other case gives
        /// the stored mode.
        /// </summary>
        public TransformSelectMode AltSelectMode
        {
            get
            {
                // Reading the property has a side effect: SplitCureGroup follows IsDragging, and
                // the forced-Direction case below sets it to true.
                SplitCureGroup = IsDragging;
                if (Window == null)
                    return selectMode;

                if (Window.NextSelectionAlt && !IsAltMode(selectMode))
                {
                    SplitCureGroup = true;
                    return TransformSelectMode.Direction;
                }
                if (!Window.NextSelectionAlt && IsAltMode(selectMode))
                    return TransformSelectMode.None;

                return selectMode;
            }
            set
            {
                // SplitCureGroup is true only for Direction. Sticky survives only into UpTo or
                // OrientTo, and the window flag is set exactly when the new mode is an alt mode.
                SplitCureGroup = value == TransformSelectMode.Direction;

                selectMode = value;
                if (selectMode != TransformSelectMode.UpTo && selectMode != TransformSelectMode.OrientTo)
                    sticky = false;
                if (Window == null)
                    return;

                Window.NextSelectionAlt = IsAltMode(selectMode);
            }
        }
        #endregion // Serialization

        #region Cursors

        /// <summary>
        /// Loads all eight cursors once from resources embedded in the executing assembly. The
        /// guard checks only anchorCursor, which is assigned first.
        /// </summary>
        private static void InitializeCursors()
        {
            if (anchorCursor != null)
                return;

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            anchorCursor = new ColorCursor(myAssembly, "OblaLio.Resources.MoveAnchorCursor.cur");
            moveCursor = new ColorCursor(myAssembly, "OblaLio.Resources.PullCursor.cur");
            upToCursor = new ColorCursor(myAssembly, "OblaLio.Resources.PullExtentCursor.cur");
            draftCursor = new ColorCursor(myAssembly, "OblaLio.Resources.MoveFulcrumCursor.cur");
            directionCursor = new ColorCursor(myAssembly, "OblaLio.Resources.MoveToolDirection.cur");
            orientToCursor = new ColorCursor(myAssembly, "OblaLio.Resources.MoveOrientToTopologyCursor.cur");
            trajectoryCursor = new ColorCursor(myAssembly, "OblaLio.Resources.PullSweepCursor.cur");
            radialMoveCursor = new ColorCursor(myAssembly, "OblaLio.Resources.PullScaleCursor.cur");
        }

        /// <summary>
        /// Dynamic plane mode always takes priority. After that the cursor follows AltSelectMode,
        /// and any mode not in the switch falls through to the default arrow.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                if (DynamicPlaneMode)
                    return DynamicPlanePlugin.Cursor;

                TransformSelectMode selectMode = AltSelectMode;
                switch (selectMode)
                {
                    case TransformSelectMode.Anchor: return anchorCursor.Cursor;
                    case TransformSelectMode.UpTo: return upToCursor.Cursor;
                    case TransformSelectMode.Component: return moveCursor.Cursor;
                    case TransformSelectMode.Direction: return directionCursor.Cursor;
                    case TransformSelectMode.Draft: return draftCursor.Cursor;
                    case TransformSelectMode.OrientTo: return orientToCursor.Cursor;
                    case TransformSelectMode.Trajectory: return trajectoryCursor.Cursor;
                    case TransformSelectMode.RadialAxis: return radialMoveCursor.Cursor;
                    // With no mode, a highlighted transform handle under the active tool gives the
                    // hand for a move-tool handle and the move cursor for any other. A left-button
                    // drag through TranslateHandleOnPlane gives the select-tool move cursor.
                    case TransformSelectMode.None:
                        {
                            IInteractionTool tool = Window.ActiveTool;
                            TransformHandle handle = tool.SelectedHandle as TransformHandle;
                            if (handle != null && handle.IsHighlighted)
                            {
                                if (IsMoveToolHandle(handle))
                                    return Cursors.Hand;

                                return moveCursor.Cursor;
                            }

                            if (tool.InteractionHandler is TranslateHandleOnPlane && ButtonHelper.IsPressed(MouseButtons.Left))
                                return PublicCursors.SelectToolMoveSelectCursor.Cursor;

                        }
                        break;
                }

                return Cursors.Default;
            }
        }
        #endregion // Cursors

        #region private methods

        /// <summary>
        /// Works out the symmetric plane and side for the given handle. It pushes them, the
        /// symmetric-enable flag and the radial-move data into transformCommand, then resets the
        /// command. It returns at once while disableUpdateTransformCommandHandle is set.
        /// </summary>
        protected void UpdateTransformCommandHandle(TrackTransformHandle transformHandle)
        {
            if (disableUpdateTransformCommandHandle)
                return;

            IPlane symmetricPlane = null;

            IEvaluation handleLine;
            // A symmetric plane is taken from the secondary selection only when it holds exactly
            // one object.
            if (CollectionHelper.TryGetSingleMember(selectionCache.SecondarySelection, out handleLine))
            {
                symmetricPlane = PlaneFactory.GetPlaneFromObject(handleLine);
                // With a section shown, the X and Y translate handles give the handle plane's
                // axes. Point ends as the location of the last translate handle visited, and X
                // cross Y gives the plane normal Z.
                if (((IHasSectionSite)Window).ShowSection)
                {
                    Point point = Point.Origin;
                    Direction? directionX = null;
                    Direction? directionY = null;
                    foreach (TranslateHandle handle in Handles.Filter<TranslateHandle>())
                    {
                        if (handle.HandleAxis == HandleAxis.X)
                            directionX = handle.Direction;
                        else if (handle.HandleAxis == HandleAxis.Y)
                            directionY = handle.Direction;
                        point = handle.Location;
                    }
                    if (directionX.HasValue && directionY.HasValue)
                    {
                        Direction directionZ = Vector.Cross(directionX.Value, directionY.Value).Direction;
                        ILine cutLine = LineFactory.GetLineFromObject(handleLine);
                        // If the object gave a plane, the cut line is where that plane meets the
                        // handle plane through point. Otherwise it is the object's own line. If
                        // that intersection is null, no symmetric plane remains.
                        if (symmetricPlane != null)
                        {
                            cutLine= symmetricPlane.Intersect(new Plane(point, directionZ));
                            symmetricPlane = null;
                        }
                        if (cutLine != null)
                            symmetricPlane = new Plane(cutLine.Origin, Vector.Cross(cutLine.Direction, directionZ).Direction);
                    }
                }
            }

            SymmetricMoveHelper.SymmetricSide cutSide = SymmetricMoveHelper.SymmetricSide.None;

            RotateHandle rotateHandle = transformHandle as RotateHandle;
            TranslateHandle translateHandle = transformHandle as TranslateHandle;

            // A symmetric side is chosen only when symmetric move is on and the handle is a rotate
            // or translate handle. In every other case the side stays None.
            if (transformHandle != null && moveSymmetric)
            {
                if (rotateHandle != null || translateHandle != null)
                {
                    if (symmetricPlane != null)
                    {
                        // For a handle on the plane, the side comes from a dot product with the
                        // plane direction. A rotate handle uses the sum of its circle's DirX and
                        // DirY dots, and a translate handle its own direction. For example, a
                        // translate direction equal to the plane direction gives 1.
                        if (symmetricPlane.ContainsPoint(transformHandle.Location))
                        {
                            double dotProduct;
                            if (rotateHandle != null)
                                dotProduct = (Vector.Dot(rotateHandle.Circle.DirX, symmetricPlane.Direction) + Vector.Dot(rotateHandle.Circle.DirY, symmetricPlane.Direction));
                            else
                                dotProduct = Vector.Dot(translateHandle.Direction, symmetricPlane.Direction);

                            cutSide = SymmetricMoveHelper.GetSymmetricSide(dotProduct);
                        }
                        else
                        {
                            // For a handle off the plane, the side depends on which side of the
                            // plane its location lies.
                            cutSide = SymmetricMoveHelper.GetSymmetricSideOfPoint(transformHandle.Location, symmetricPlane);
                        }
                    }
                    else
                    {
                        // With no plane from the selection, one is built from the handle itself
                        // and the side is always Plus. A rotate handle uses the handle frame's XY
                        // plane, and a translate handle a plane through its location with its
                        // direction.
                        if (rotateHandle != null)
                        {
                            symmetricPlane = new Plane(HandleFrame.Origin, HandleFrame.DirX, HandleFrame.DirY);
                            cutSide = SymmetricMoveHelper.SymmetricSide.Plus;

                        }
                        else
                        {
                            symmetricPlane = new Plane(translateHandle.Location, translateHandle.Direction);
                            cutSide = SymmetricMoveHelper.SymmetricSide.Plus;
                        }
                    }
                }
            }

            transformCommand.UpdateHandleSide(symmetricPlane, cutSide, transformHandle);
            // Symmetric move stays off when AllSelectionsAreRelationshiped holds for the modified
            // selection, even if moveSymmetric is set.
            transformCommand.EnableSymmetricMove = moveSymmetric && !TransformHelper.AllSelectionsAreRelationshiped(selectionCache.ModifiedSelection);

            Point? locationOnHandleCircle = null;
            Direction directionOfRadialMove = Direction.Zero;
            // With no handle, the radial update gets a null location and a zero direction.
            if (transformHandle != null)
            {
                locationOnHandleCircle = transformHandle.Location;
                directionOfRadialMove = transformHandle.Direction;
            }
            transformCommand.UpdateRadialMoveInformation(radialMoveInformation, locationOnHandleCircle, directionOfRadialMove);

            // The reset comes last so the command starts from the handle data just set above.
            transformCommand.Reset();
        }

        protected override void OnDragStart(object sender, EventArgs eventArgs)
        {
            TrackTransformHandle transformHandle = sender as TrackTransformHandle;

            // In symmetric mode the handle setup is redone only for a track handle, and only when
            // the command lacks a plane or an interaction handle and is not yet initialized.
            // Radial moves redo it on every drag, and any other drag only resets the command.
            if (moveSymmetric)
            {
                if (transformHandle != null && (transformCommand.SymmetricPlane == null || transformCommand.InteractionHandle == null) && transformCommand.Initialized == false)
                    UpdateTransformCommandHandle(sender as TrackTransformHandle);
            }
            else if (radialMoveInformation != null)
            {
                UpdateTransformCommandHandle(sender as TrackTransformHandle);
            }
            else
            {
                transformCommand.Reset();
            }

            TransformCommandOptions transformOptions;
            // An initialized command is primed with an identity transform, but only when the
            // sender is a TrackTransformHandle that gives options.
            if (transformCommand.Initialized && GetCommandOptions(sender, out transformOptions))
                transformCommand.Update(Matrix.Identity, transformOptions, true);

            // Clears the state left by the last drag: the section-plane command, the hole-face
            // command, the status and the collected new selection.
            if (transformSectionPlaneCommand != null)
                transformSectionPlaneCommand.Reset();
            moveHoleFacesCommand = null;
            commandStatus = null;
            newSelection.Clear();

            if (transformHandle != null)
            {
                // The ruler dimension is rebuilt only when none exists or its curve differs from
                // the handle's ruler curve. The base point counts only for a translate handle.
                if (dimScheme == null || !RulerDimensioningScheme.CurvesAreEquivalent(dimScheme.Curve, transformHandle.GetCurveForRuler()))
                {
                    RemoveRulerDimension();
                    bool isTranslatedFromBasePoint = transformHandle is TranslateHandle && basePoint.HasValue;
                    CreateDimScheme(transformHandle, isTranslatedFromBasePoint, startInReanchor: false, basePoint: basePoint);
                }
            }

            // Selection is compressed unless this is a radial move. UpdateHandlesForDrag is called
            // here to get the root-to-root transformation that PrepareSelection uses to test
            // gussets.
            selection = PrepareSelection(selectionCache, radialMoveInformation == null, UpdateHandlesForDrag(sender));
            // This clears toolDraggingTransformation after the call above set it. The second call
            // below sets it again under UpdateHandlesForDrag's own rule.
            toolDraggingTransformation = Matrix.Identity;

            UpdateHandlesForDrag(sender);

            // Focus is cleared when the drag comes from a handle other than the focused one,
            // within a SetFlag scope on disableUpdateTransformCommandHandle.
            if (sender != FocusedHandle)
            {
                using (new SetFlag(disableUpdateTransformCommandHandle, true, true))
                    FocusedHandle = null;
            }
            base.OnDragStart(sender, eventArgs);
		}

		/// <summary>
		/// Returns the dragged handle's transformation, or identity when the sender is not a
		/// TransformHandle. It applies that value as ToolTransformation to every other transform
		/// handle.
		/// </summary>
		private Matrix UpdateHandlesForDrag(object sender)
		{
			Matrix transformation = Matrix.Identity;
			TransformHandle handle = sender as TransformHandle;
			if (handle != null)
			{
				transformation = handle.Transformation;

                // Rotate-tool handles always record the drag transformation. Other handles record
                // it only when legacy behavior 1.143 is off.
                if (IsRotateToolHandle(handle) || !LegacyBehavior.IsLegacy(1.143))
                    toolDraggingTransformation = transformation;

                // Any non-identity transformation drops the preview orientation.
                if (transformation != Matrix.Identity)
                    previewOrientation = null;
			}
			foreach (IInteractionHandler interactionHandler in Handles)
			{
				TransformHandle transformHandleToReset = interactionHandler as TransformHandle;
				if (transformHandleToReset != null && sender != transformHandleToReset)
					transformHandleToReset.ToolTransformation = transformation;

				// While a RotateHandle is dragged, each other RotateBendWallHandle's ruler target
				// point is moved by the same transformation.
				if (handle != interactionHandler && handle is RotateHandle && interactionHandler is RotateBendWallHandle)
				{
					RotateBendWallHandle rotateBendWallHandle = (RotateBendWallHandle)interactionHandler;
					rotateBendWallHandle.RulerDimension.TargetPoint = transformation * rotateBendWallHandle.TargetPoint;
				}
			}
			return transformation;
		}

        /// <summary>
        /// Returns the objects that are in selection which have no ancestor in selection.
        /// </summary>
        /// <param name="selection">Selection</param>
        /// <returns>Set of IEvaluations that represents filtered selection</returns>
        private static ICollection<IEvaluation> FilterSelection(ICollection<IEvaluation> selection)
        {
            // The set makes the ancestor lookups fast. The result is a new set, so duplicates from
            // the input collapse into one.
            var selectionSet = new HashSet<IEvaluation>(selection);
            var filteredSelection = new HashSet<IEvaluation>();
            foreach (IEvaluation evaluation in selection)
            {
                var edgePoint = evaluation as IEdgePoint;
                if (edgePoint != null)
                {
                    IDesignEdge edge = edgePoint.Parent;

                    // An edge point is dropped if any ancestor is selected. Otherwise it is kept
                    // only when none of its parent edge's faces are selected. For example, with
                    // face F and a point on an edge of F both selected, the point is dropped.
                    if (ContainsAncestor(evaluation, selectionSet))
                        continue;

                    bool containsAncestorFace = edge.Faces.All(f=> !selectionSet.Contains(f));
                    if(containsAncestorFace)
                        filteredSelection.Add(edgePoint);
                }
                else
                {
                    if(!ContainsAncestor(evaluation, selectionSet))
                        filteredSelection.Add(evaluation);
                }
            }

            return filteredSelection;
        }

        /// <summary>
        /// Walks the Parent chain up to null and stops at the first ancestor found in the set. The
        /// evaluation itself is never tested.
        /// </summary>
        private static bool ContainsAncestor(IEvaluation evaluation, ISet<IEvaluation> set)
        {
            IEvaluation parent = evaluation.Parent;
            bool hasParentInSelection = false;
            while (parent != null)
            {
                if (set.Contains(parent))
                {
                    hasParentInSelection = true;
                    break;
                }

                parent = parent.Parent;
            }

            return hasParentInSelection;
        }

        private static ICollection<IEvaluation> PrepareSelection(TransformSelectionCache selectionCache, bool compressSelection, Matrix transRootToRoot)
        {
            // When not compressing, the cache's ModifiedSelection collection is the one worked on
            // and returned, and the Add and Remove calls below act on it.
            ICollection<IEvaluation> selection = compressSelection ? SelectionHelper.CompressSelection(selectionCache.ModifiedSelection) : selectionCache.ModifiedSelection;

            if(IncubatorOptions.CondenseMoveSelection)
            {
                // Remove non-parent faces
                selection = FilterSelection(selection);
            }

            // Sheet metal objects are expanded into faces. Any object with a face on a selected
            // body is collected, and all of these are deleted after the loop.
            if (selectionCache.SelectedSheetMetalObjects.Count > 0)
            {
                Set<SheetMetal.ISheetMetalObject> featuresOfBodiesToBeDeleted = new Set<SheetMetal.ISheetMetalObject>();
                Set<INominalBody> bodiesToDelete = new Set<INominalBody>();
                // if we are deleting sheet metal bodies we will need to delete the features
                // that created them.
                foreach (IEvaluation evaluation in selection)
                {
                    if (evaluation is INominalBody)
                    {
                        bodiesToDelete.Add(evaluation as INominalBody);
                    }
                }

                foreach (SheetMetal.ISheetMetalObject sheetMetalEval in selectionCache.SelectedSheetMetalObjects)
                {
                    SheetMetal.ISheetMetalGusset gusset = sheetMetalEval as SheetMetal.ISheetMetalGusset;
                    // During a pure translation, a gusset is skipped unless the move runs parallel
                    // to its frame's Z axis. The skip also passes over its deletion check.
                    if (gusset != null && transRootToRoot.IsTranslation(false))
                    {
                        if (!transRootToRoot.Translation.Direction.IsParallelTo(gusset.Frame.DirZ))
                            continue;
                    }

                    SheetMetal.ISheetMetalJoggle joggle = sheetMetalEval as SheetMetal.ISheetMetalJoggle;
                    if (joggle != null)
                    {
                        // A joggle is replaced by its first neutral face when it has one.
                        // Otherwise it is left as is and its faces are not added.
                        var faces = SheetMetal.SheetMetalJoggle.FindNeutralFaces(joggle);
                        if (faces.Count != 0)
                        {
                            selection.Add(faces.GetFirstMember());
                            selection.Remove(sheetMetalEval);
                        }
                    }
                    else
                    {
                        selection.AddRange(new CollectionConverter<INominalFace, IEvaluation>(sheetMetalEval.Faces));
                    }
                        
                    foreach (INominalFace nFace in sheetMetalEval.Faces)
                    {
                        if (bodiesToDelete.Contains(nFace.Parent))
                        {
                            featuresOfBodiesToBeDeleted.Add((SheetMetal.ISheetMetalObject)sheetMetalEval);
                        }
                    }
                }
                foreach (SheetMetal.ISheetMetalObject feature in featuresOfBodiesToBeDeleted)
                {
                    feature.Delete();
                }
            }

            foreach (INominalHole hole in selectionCache.SelectedNomHoles)
            {
                selection.AddRange(new CollectionConverter<INominalFace, IEvaluation>(hole.Faces));
            }

            foreach (INominalEdge edge in selectionCache.SelectedEdges)
            {
                // A folded sheet metal end edge is replaced by its end face, which is added only
                // once. If no end face is found, the edge stays.
                if (SheetMetal.SheetMetalHelper.IsFoldedSheetMetal(edge) && SheetMetal.SheetMetalGeometry.IsEndEdge(edge))
                {

                    INominalFace face = SheetMetal.SheetMetalGeometry.GetEndFace(edge);
                    if (face != null)
                    {
                        if (!selection.Contains(face))
                            selection.Add(face);
                        selection.Remove(edge);
                    }
                }
            }

            // Pattern members add their faces only while LegacyHelper.UpselectPatternMembers is
            // on.
            if (LegacyHelper.UpselectPatternMembers)
            {
                foreach (IPatternMember pm in selectionCache.SelectedPatternMembers)
                {
                    selection.AddRange(new CollectionConverter<INominalFace, IEvaluation>(pm.Faces));
                }
            }

            return selection;
        }

        protected override void OnPreDragged(object sender, EventArgs eventArgs)
        {
            base.OnPreDragged(sender, eventArgs);

            TrackTransformHandle transformHandle = sender as TrackTransformHandle;
            // In section-plane mode, section updates are deferred unless the handle is a rotate
            // handle whose direction equals the section datum's plane Z. A null handle also defers
            // them.
            if (mode == TransformToolMode.SectionPlane && sectionDatum != null)
            {
                if (!(transformHandle is RotateHandle) || (transformHandle != null && ((IPlanarEvaluation)sectionDatum).Plane.DirZ != transformHandle.Direction))
                    Window.DeferSection = true;
            }
            if(transformCommand != null && transformHandle != null)
                transformCommand.UpdateFirstPointForAlongTrajectory(transformHandle.DragLocation - (transformHandle.StartLocation - transformHandle.Location));
        }
        #endregion

        #region IHasCommandOptions Members

        /// <summary>
        /// Optimization is on while Ctrl is held. It is turned off when SpecialResultsTab is on and
        /// a planar datum is selected. With Alt or Shift also held, it stays on only for handles
        /// that are not driven, so Ctrl+Shift on a driven handle gives false.
        /// </summary>
        private TransformCommandOptions GetCommandOptions(bool isDriven, TransformsAlongCurve transformsAlongCurve)
        {
            bool enableOptimization = ModifierKeyHelper.IsPressed(Keys.Control);

            if (IncubatorOptions.SpecialResultsTab)
            {
                if (CurrentContext.Selection.Filter<IDatum>().Where(d => d.Type == DatumType.Planar).ToList().Any())
                    enableOptimization = false;
            }

            if (enableOptimization)
            {
                if (ModifierKeyHelper.IsPressed(Keys.Alt) || ModifierKeyHelper.IsPressed(Keys.Shift))
                    enableOptimization = !isDriven;
            }

            // The second flag is true unless Alt is held. The pattern anchor faces and the
            // anchored component piece both come from the Draft-mode secondary selection.
            return new TransformCommandOptions(enableOptimization, !ModifierKeyHelper.IsPressed(Keys.Alt), Options.Default.DebugShowDraggedFillets, CurrentContext.ModificationOptions)
            {
                PatternOptions = { CopyAsPattern = createPattern, LightweightPattern = lightweightPattern, AnchoredPatternFaces = selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Draft).Filter<INominalFace>(), TransformsAlongCurve = transformsAlongCurve },
                AnchoredComponentPiece = TransformHelper.GetAnchoredComponentPiece(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Draft)),
                MoveProtrusionExperiment = moveProtrusionExperiment,
                ReverseMoveBeamGeometry = reverseMoveBeamGeometry,
                SnapAssociatedVertices = snapAssociatedVertices
            };
        }

        /// <summary>
        /// The options with no curve to transform along (the form used where no handle is the
        /// sender).
        /// </summary>
        private TransformCommandOptions GetCommandOptions(bool isDriven)
        {
            return GetCommandOptions(isDriven, null);
        }

        private bool GetCommandOptions(object sender, out TransformCommandOptions options)
        {
            // Starts from options with both flags false, so the out value is set even when false
            // is returned.
            options = new TransformCommandOptions(false, false, Options.Default.DebugShowDraggedFillets, this.CurrentContext.ModificationOptions);

            TranslateHandle translateHandle = sender as TranslateHandle;
            TransformsAlongCurve transformsAlongCurve = null;
            // Only a translate handle with a clipped curved pattern generator gives a curve to
            // transform along. Otherwise the curve stays null.
            if (translateHandle != null && translateHandle.ClippedCurvedPatternGenerator != null)
            {
                transformsAlongCurve = translateHandle.ClippedCurvedPatternGenerator.TransformsAlongCurve;
            }

            TrackTransformHandle transHandle = sender as TrackTransformHandle;
            // A sender that is not a TrackTransformHandle returns false with the default options.
            // Callers such as OnDragStart then skip their update.
            if (transHandle == null)
                return false;

            options = GetCommandOptions(transHandle.IsDriven, transformsAlongCurve);

            return true;
        }
        #endregion
    }
}
