/*
 * Moves, rotates and orients the tool's selected objects up to the preselected reference object,
 * and records each move for undo and script replay. MoveUpTo and OrientTo choose a strategy from
 * the focused handle, the selection and the reference. Each strategy builds a Matrix and passes it
 * to TransformObjects, which applies one command and moves the handle frame. Before calling
 * TransformObjects, the strategies fill the shared upto*ForRecord fields. TransformObjects reads
 * those fields into the command and then resets them, so every move must set them again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using static OblaLio.MeasureCustomObjectHelper;

namespace OblaLio.UserInterface
{
  partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality, ICustomBackgroundRender,
      IHasToolOptions, IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor, IHasToolHints, OblaLio.Commands.IHasRulerDimension, ICustomUIDimensionSelectability,
      ITreeHandler, ICustomSortSelectionPostFilter, ISelectionPostFilter, IHasMinimalInfo, ICurveGroupTool
  {
    #region undo

    /// <summary>
    /// Captures the anchor, handle frame and flip flags as the "before" or "after" side of a UI
    /// undo action. The anchor is cloned so that later edits to the tool's anchor do not reach into
    /// the saved state; a null anchor stays null.
    /// </summary>
    public UndoState GetState()
    {
      var undoState = new UndoState();

      AnchorPoint anchor = null;
      if (AnchorPoint != null)
        anchor = AnchorPoint.Clone();

      undoState.AnchorPoint = anchor;
      undoState.handleFrame = HandleFrame;
      undoState.flipX = flipX;
      undoState.flipY = flipY;

      return undoState;
    }

    #endregion undo

    #region public properties

    /// <summary>
    /// Enabled only when something is selected and no existing driving dimension group already
    /// matches the proxy evaluation, sketch point, anchor and handle frame; with an empty selection
    /// the group lookup is skipped by the &amp;&amp; short-circuit.
    /// </summary>
    public bool EnableDimensionActionButton
    {
      get
      {
        IEvaluation evalForDiming;
        Point3D? sketchPoint;
        // Fills the evaluation and sketch point that the ruler dimension would be created against;
        // both are then fed to the group match test.
        Tool.GetCreateProxy(RulerDimension, out evalForDiming, out sketchPoint);
        return this.CurrentContext.Selection.Any() && !NamedGroupHelper.HasExistingDrivingDimGroupMatch(InteractionWindow.ActiveWindow, this.CurrentContext, this,
               evalForDiming, sketchPoint, this.AnchorPoint, HandleFrame);
      }
    }

    public bool CreateMidSurfaceDrivingDim { set { } }

    #endregion public properties

    #region Utility Functions

    /// <summary>
    /// Puts the fields captured by GetState back in place, including a null anchor if none was
    /// saved.
    /// </summary>
    public void RestoreState(UndoState state)
    {
      this.AnchorPoint = state.AnchorPoint;
      HandleFrame = state.handleFrame;

      flipX = state.flipX;
      flipY = state.flipY;
    }

    /// <summary>
    /// Rotates the selection about the handle origin so that the focused translate handle's
    /// direction, or the frame's Z axis when no translate handle is focused, points toward the
    /// preselected object.
    /// </summary>
    private void OrientTo()
    {
      if (HandleFrame == null || CurrentContext == null)
        return;

      var transHandle = FocusedHandle as TranslateHandle;
      Direction handleDirToUse;
      HandleAxis orientTowardAxis;
      if (transHandle == null)
      {
        handleDirToUse = HandleFrame.DirZ;
        orientTowardAxis = HandleAxis.Z;
      }
      else
      {
        handleDirToUse = transHandle.Direction;
        orientTowardAxis = transHandle.HandleAxis;
      }

      // With a section shown, the preselection is first reduced to its section form so the orient
      // direction is taken from what the section displays.
      object eval = CurrentContext.Preselection;
      if (((IHasSectionSite)Window).ShowSection)
        eval = ReduceDimensionForSection(CurrentContext, eval);

      Direction dir = TransformHelper.GetOrientToDirection(eval, HandleFrame.Origin, handleDirToUse);

      Matrix transform = null;
      // A zero direction means no orientation could be found, so transform stays null and nothing
      // is moved or recorded.
      if (!dir.IsZero)
      {
        // This rotation turns the handle direction onto the found direction, but it pivots on the
        // world origin until the translations below are wrapped around it.
        transform = AngleHelper.CreateRotation(dir, handleDirToUse);
        
        // rotate the tool so it's still in line with the objects
        transform = Matrix.CreateTranslation(HandleFrame.Origin - Point3D.Origin) *
                    transform *
                    Matrix.CreateTranslation(Point3D.Origin - HandleFrame.Origin);
      }

      if (transform != null)
      {
        var commandOptions = GetCommandOptions(false);

        // Script text is generated only for the V16 API, but the upto record fields are filled for
        // any API version so TransformObjects can pass them to the command.
        if (this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        {
          if (this.Session.ScriptingContext.ActiveEnvironment.ApiVersion == OblaLio.Api.V16.ApiVersions.V16)
          {
            this.Session.ScriptingContext.ScriptRecordManager.Buffer =
              TransformScriptGenerator.GenerateForOrientTo(selectionCache.ModifiedSelection, CurrentContext.Preselection,
                handleOrientation, (int) orientTowardAxis, maintainOrientation,
                commandOptions);
          }
          // MoveObjectsOrientedTowardRef together with the axis number lets the command record
          // which handle axis was turned toward the reference.
          this.uptoEvalForRecord = CurrentContext.Preselection;
          this.uptoMethodIDForRecord = MoveUptoMethodId.MoveObjectsOrientedTowardRef;
          this.uptoHandleIntForRecord = (int)orientTowardAxis;
        }

        // When orienting, we don't want to use any alt-select target info
        TransformObjects(transform, 0,0,0);

        // after this transform, the original handle is wrong, so fix it up
        foreach (var handle in Handles)
        {
          // TransformObjects calls ResetHandles, so the handle that was focused before no longer
          // exists; the new handle with the same axis is selected instead. If several match, the
          // last one in Handles wins.
          transHandle = handle as TranslateHandle;
          if (transHandle != null && transHandle.HandleAxis == orientTowardAxis)
            SelectedHandle = transHandle;
        }
      }
    }

    /// <summary>
    /// Dispatches a move-up-to to the first applicable strategy, in this priority:
    /// axis-to-reference snapping, rotation without an anchor, a free or along-curve move, a
    /// directional move, and a rotation.
    /// </summary>
    private void MoveUpTo()
    {
      try
      {
        // TransformObjects reads this flag to decide whether to replace the selection; finally
        // clears it even on the early return below.
        isMovingUpTo = true;

        if (HandleFrame == null || CurrentContext == null)
          return;

        var focusedTransformHandle = FocusedHandle as TransformHandle;
        var focusedTranslateHandle = FocusedHandle as TranslateHandle;
        var focusedRotateHandle = FocusedHandle as RotateHandle;
        // A RotateToolHandle also casts as a rotate or transform handle, so both are cleared here
        // to keep the move from being treated as a rotation.
        if (FocusedHandle is RotateToolHandle)// Don't rotate hudtool when the translate handle is centered on the rotate handle
        {
          focusedTransformHandle = null;
          focusedRotateHandle = null;
        }

        ITrimmedCurve moveAlongCurve = GetMoveAlongCurveFromHandles();

        // Marking the move as rotational here matters later: MoveUpToInDirection and
        // MoveUpToWithoutHandle keep this method ID and add the secondary selection instead of
        // overwriting it.
        if (radialMoveInformation != null && radialMoveInformation.RadialMoveAxis != null)
        {
          uptoMethodIDForRecord = MoveUptoMethodId.MoveObjectsRotationalMethod;
        }

        // The axis snapping attempt runs only when neither a transform nor a translate handle is
        // focused and no curve is given; the && order means TryMoveAxisUpToReference is not even
        // evaluated otherwise.
        if (LegacyHelper.ReverseEngineeringFeatures && focusedTransformHandle == null &&
            focusedTranslateHandle == null && moveAlongCurve == null && TryMoveAxisUpToReference())
        {//special behavior for moving to a reference axis.
          this.uptoEvalForRecord = CurrentContext.Preselection;
          this.uptoSecondarySelectionForRecord = selectionCache.SecondarySelection;
        }
        else if (moveAlongCurve == null && MoveUptoInRotateWithoutAnchor())
        {
          this.uptoEvalForRecord = CurrentContext.Preselection;
          this.uptoSecondarySelectionForRecord = selectionCache.SecondarySelection;
          this.uptoMethodIDForRecord = MoveUptoMethodId.MoveObjectsRotationalMethod;
        }
        else if (focusedTransformHandle == null && focusedTranslateHandle == null || moveAlongCurve != null)
        {
          MoveUpToWithoutHandle(moveAlongCurve);
        }
        else if (focusedTranslateHandle != null)
        {
          MoveUpToInDirection(focusedTranslateHandle);
        }
        else if (focusedRotateHandle != null)
        {
          MoveUpToInRotate(focusedRotateHandle, false);
        }
      }
      finally
      {
        isMovingUpTo = false;
      }
    }

    /// <summary>
    /// Succeeds only when exactly one datum line is selected and the preselection yields either an
    /// axis or a plane. A line reference is tried before a plane, so an object that yields both is
    /// treated as an axis.
    /// </summary>
    private bool TryMoveAxisUpToReference()
    {
      var moveObject = this.CurrentContext.SingleSelection as IDatumLine;
      if (moveObject == null)
        return false;

      //attempt to get reference as an axis
      ILine upToLine = LineFactory.GetAxisFromObject(CurrentContext.Preselection);
      //if reference is an axis...
      if (upToLine != null)
      {
        return TryMoveAxisUpToLinearReference(moveObject.Line, upToLine);
      }
      //attempt to get reference plane
      IPlane upToPlane = PlaneFactory.GetPlaneFromObject(CurrentContext.Preselection);
      //if reference is a plane...
      if (upToPlane != null)
      {
        return TryMoveAxisUpToPlanarReference(moveObject.Line, upToPlane);
      }

      return false;
    }

    /// <summary>
    /// Brings a selected datum axis onto a reference axis. Parallel axes are translated by the
    /// offset from the axis origin to its projection on the reference; for example, an origin at
    /// (0,0,0) and an X-direction reference through (0,5,0) give a translation of (0,5,0).
    /// </summary>
    private bool TryMoveAxisUpToLinearReference(ILine line, ILine upToLine)
    {
      Matrix matrix = Matrix.Identity;
      if (line.Direction.IsParallelTo(upToLine.Direction))
      {
        matrix = Matrix.CreateTranslation(upToLine.ProjectPoint(line.Origin).Point - line.Origin);
      }
      else
      {
        // Skew or crossing axes are moved by the shortest span between them, so after the move
        // they touch at the span's end point without any rotation.
        var thisLine = TrimmedCurve.Create(line);
        var upToTrimmedCurve = TrimmedCurve.Create(upToLine);
        Point3D startPoint;
        Point3D endPoint;
        double distance;
        bool foundDistance = Modeler.DefaultModeler.Modeler.TryGetClosestSpan(thisLine, upToTrimmedCurve, out startPoint, out endPoint, out distance);
        if (foundDistance)
        {
          // A zero-length span means the axes already meet; true is returned so the caller counts
          // the case as handled, though nothing moves.
          if (Accuracy.LengthIsZero(distance))
          {
            //already close enough.
            return true;
          }
          Vector translation = endPoint - startPoint;
          matrix = Matrix.CreateTranslation(translation);
        }
        else
        {
          // Returning false lets MoveUpTo fall through to its other strategies.
          return false;
        }
      }

      // An identity matrix, for example when the origin already lies on the reference, skips the
      // command entirely.
      if (!matrix.IsIdentity)
      {
        bool translationPerfomed = TransformObjects(matrix, 0, 0, 0);
        // After a successful non-sticky move, alt-select is switched off, as in the other
        // move-up-to paths.
        if (translationPerfomed && !Sticky)
          AltSelectMode = TransformSelectMode.None;
      }
      return true;
    }

    /// <summary>
    /// A line perpendicular to the plane's direction runs parallel to the plane, so it is
    /// translated by the offset from its origin to that origin's projection onto the plane.
    /// </summary>
    private bool TryMoveAxisUpToPlanarReference(ILine line, IPlane upToPlane)
    {
      Matrix matrix = Matrix.Identity;

      if (line.Direction.IsPerpendicularTo(upToPlane.Direction))
      {
        matrix = Matrix.CreateTranslation(upToPlane.ProjectPoint(line.Origin).Point - line.Origin);
      }
      else
      {
        //arbitrarily snap the first intersecting point of the line with the plane
        ICollection<ISurfaceCurveIntPoint> intersectionPoints = upToPlane.IntersectLineOrCircle(line);
        // Only a single intersection point is used. The frame-to-frame transform pivots there and
        // turns the frame built on the line direction onto the frame built on the plane direction.
        if (intersectionPoints.Count == 1)
        {
          var intPoint = intersectionPoints.GetFirstMember().Point;
          var frame1 = new Frame(intPoint, line.Direction);
          var frame2 = new Frame(intPoint, upToPlane.Direction);
          matrix = Matrix.CreateTransformFromFrameToFrame(frame1, frame2);
        }
      }

      // If no single intersection was found the matrix stays identity and nothing moves, yet the
      // method still returns true below.
      if (!matrix.IsIdentity)
      {
        bool translationPerfomed = TransformObjects(matrix, 0, 0, 0);
        if (translationPerfomed && !Sticky)
          AltSelectMode = TransformSelectMode.None;
      }

      return true;
    }

    /// <summary>
    /// Handles rotating an axis-bearing first selection onto an axis-bearing reference while no
    /// handle is focused. It needs a rotate handle whose axis is parallel to the selection's axis;
    /// the first such handle in Handles is used.
    /// </summary>
    private bool MoveUptoInRotateWithoutAnchor()
    {
      if (FocusedHandle != null)
        return false;

      var moveObject = this.CurrentContext.Selection.FirstOrDefault();
      var axis = LineFactory.GetAxisFromObject(moveObject);
      if (axis == null)
        return false;

      RotateHandle rotateHandle = null;
      foreach (IInteractionHandler handle in Handles)
      {
        RotateHandle rotate = handle as RotateHandle;
        if (rotate != null)
        {
          if (rotate.Axis.Direction.IsParallelTo(axis.Direction))
          {
            rotateHandle = rotate;
            break;
          }
        }
      }
      if (rotateHandle == null)
        return false;
        
      //determine the axis of the up-to target.
      var axis2 = LineFactory.GetAxisFromObject(CurrentContext.Preselection);
      // Without an axis on the reference the caller falls back to the translation strategies.
      if (axis2 == null)
        return false;

      MoveUpToInRotate(rotateHandle, true);
      return true;
    }

    /// <summary>
    /// Rotates the selection about the handle's circle so that the reference object lines up with
    /// the preselected target; allowRotateWithoutAnchor passes on whether a rotation with no anchor
    /// is allowed.
    /// </summary>
    private void MoveUpToInRotate(RotateHandle handle, bool allowRotateWithoutAnchor)
    {
      IEvaluation refEval;
      // In objects mode the rotation is measured from the first selected object; in section plane mode it
      // is measured from the section datum.
      if (Mode == TransformToolMode.Objects)
      {
        refEval = CurrentContext.Selection.FirstOrDefault();
      }
      else
      {
        refEval = sectionDatum;
      }
      IEvaluation moveToEval = CurrentContext.Preselection;
      // With no reference or no target object there is nothing to measure an angle from, so the
      // method stops without reporting anything.
      if (refEval == null || moveToEval == null)
        return;

      Matrix transform;
      // A failure is only reported as a warning; execution continues and the identity check below
      // decides whether a move happens.
      if (!TransformHelper.TryGetDirectionForMoveUpto(refEval, moveToEval, handle.Circle.Plane, CurrentContext.PreselectionPoint.ApproximatePoint, allowRotateWithoutAnchor, out transform))
      {
        Session.StatusQueue.ReportStatus(Properties.Resources.CouldNotDetermineArotation, OblaLio.StatusMessageType.Warning);
      }

      if (transform.IsIdentity)
        return;

      // The record is written only into an empty buffer, so script text that an earlier step
      // already placed in the buffer is kept.
      if (String.IsNullOrEmpty(Session.ScriptingContext.ScriptRecordManager.Buffer)
          && Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
      {
        if (this.Session.ScriptingContext.ActiveEnvironment.ApiVersion == OblaLio.Api.V16.ApiVersions.V16)
        {
          this.Session.ScriptingContext.ScriptRecordManager.Buffer = TransformScriptGenerator.GenerateForMoveUpto(selectionCache.ModifiedSelection, moveToEval,
              HandleFrame, maintainOrientation, GetCommandOptions(false));
        }
        this.uptoEvalForRecord = moveToEval;
        this.uptoMethodIDForRecord = MoveUptoMethodId.MoveObjectsRotationalMethod;
        this.uptoSecondarySelectionForRecord = selectionCache.SecondarySelection;
        // -1 marks that no translate handle axis applies to a rotational move.
        this.uptoHandleIntForRecord = -1;
      }
      bool translationPerfomed = TransformObjects(transform, 0, 0, 0);
      if (translationPerfomed && !Sticky)
        AltSelectMode = TransformSelectMode.None;
      return;
    }


    /// <summary>
    /// Replaces a translation with its component along the track handle's direction; for example,
    /// (3,4,0) with a handle along X becomes (3,0,0). A null handle leaves the translation
    /// unchanged.
    /// </summary>
    private static void ProjectTranslation(TrackTransformHandle transformHandle, ref Vector translation)
    {
      if (transformHandle == null)
        return;

      translation = translation.GetProjection(transformHandle.Direction) * transformHandle.Direction;
    }

    /// <summary>
    /// Applies one transform as a single command and returns whether it succeeded. An identity
    /// matrix counts as success with no command. x, y and z are used only for recording a
    /// move-to-coordinate.
    /// </summary>
    bool TransformObjects(Matrix trans, double x, double y, double z)
    {
      if (trans.IsIdentity)
        return true;

      var selection = PrepareSelection(selectionCache, true, trans);

      // The radial move pivots on the focused track handle's location, or otherwise on the handle
      // frame origin; the axis passed along stays Direction.Zero here.
      Point3D? rotationPoint = null;
      Direction rotationAxis = Direction.Zero;
      TrackTransformHandle trackTransformHandle = FocusedHandle as TrackTransformHandle;

      if (trackTransformHandle != null)
      {
        rotationPoint = trackTransformHandle.Location;
      }
      else
      {
        rotationPoint = HandleFrame.Origin;
      }

      ICommand command;
      var commandOptions = GetCommandOptions(false);
      // In objects mode a new MoveUpToCommand is built for each call.
      if (Mode == TransformToolMode.Objects)
      {
        //use a typed var incase we need to get vars off of it while recording the command.
        MoveUpToCommand moveUpToCommand = new MoveUpToCommand(Window, selection, trans, null, null,
            createPattern, Sticky, reverseMoveBeamGeometry, newSelection);
        moveUpToCommand.UpdateRadialMoveInformation(radialMoveInformation, rotationPoint, rotationAxis);
        moveUpToCommand.ApplyIsFinal = true;
        command = moveUpToCommand;

        if (this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        {
          if (String.IsNullOrEmpty(this.Session.ScriptingContext.ScriptRecordManager.Buffer)
              && this.Session.ScriptingContext.ActiveEnvironment.ApiVersion == OblaLio.Api.V16.ApiVersions.V16)
            this.Session.ScriptingContext.ScriptRecordManager.Buffer =
              TransformScriptGenerator.GenerateForMoveToCoordinate(selectionCache.ModifiedSelection, x, y, z, HandleFrame,
                maintainOrientation,
                commandOptions);
          if (moveUpToCommand != null)
          {
            // Historical is the reset value. A caller that set no method ID is therefore recorded
            // as a move to the x, y, z coordinate.
            if (uptoMethodIDForRecord == MoveUptoMethodId.Historical)
              uptoMethodIDForRecord = MoveUptoMethodId.MoveToCoordinate;
            moveUpToCommand.UpdateUpToParams(this.uptoEvalForRecord, this.anchorEvalForRecord, new Point3D(x, y, z), this.uptoMethodIDForRecord, Frame.Create(this.HandleFrame),
                this.uptoHandleIntForRecord, this.uptoSecondarySelectionForRecord, commandOptions, maintainOrientation);
            // The record fields are cleared once they are copied into the command, so the next
            // transform starts with no leftover reference.
            this.uptoEvalForRecord = null; //reset for next transform
            this.anchorEvalForRecord = null; //reset for next transform
            this.uptoMethodIDForRecord = MoveUptoMethodId.Historical; //reset to 'safe' ID for next transform
            this.uptoHandleIntForRecord = -1;
            this.uptoSecondarySelectionForRecord = null;
          }
        }
      }
      else
      {
        // Outside objects mode, the existing section plane command is reused and updated with the
        // section datum rather than created again.
        command = transformSectionPlaneCommand;
        this.transformSectionPlaneCommand.Update(Window, selection, trans, newSelection, commandOptions, sectionDatum, true);
      }

      bool bOk = Session.ApplyCommand(command);

      // The UI undo action is recorded only when the command succeeds.
      var state = GetState();
      if (bOk)
      {
        UIStateChangeHelper.AddUIStateUndoAction(this, state, GetState());
        if (trans != null)
        {
          // The handle frame is carried along by the same matrix and the handles are rebuilt
          // around it, which is why callers re-find handles afterward.
          if (HandleFrame != null)
            HandleFrame = new Frame(HandleFrame, trans);
          ResetHandles();
        }

        // For simple alt select, adjust the current selection, because most features which write scripts
        // will replace all bodies in the operation with the transformed bodies in the history to make scripting simpler.
        // Moving up to something sets the mode to none and therefore does not replace the selection
        // despite also being an alt-select operation. The below rule also adds this exception.
        if (Sticky || (isMovingUpTo && !CollectionHelper.IsEmpty(newSelection)))
          CurrentContext.Selection = newSelection;

        // Runs only after a successful command; CompleteCommand and the scene update below run
        // whether or not the command succeeded.
        PostCreatingPatterns();
      }
      Session.CompleteCommand();
      Window.UpdateScenes(default(UpdateSceneType), false, true);
      return bOk;
    }

    /// <summary>
    /// Slides the selection along the translate handle's line to the position of closest approach
    /// to the preselected target.
    /// </summary>
    private void MoveUpToInDirection(TranslateHandle handle)
    {
      var trackLine = handle.LinearTrack;
      object eval = CurrentContext.Preselection;

      if (((IHasSectionSite)Window).ShowSection)
        eval = ReduceDimensionForSection(CurrentContext, eval);

      // A null matrix means the target gave no closest approach, for example because it is a
      // custom object. In that case a point from the custom object is tried.
      Matrix trans = TransformHelper.GetClosestApproachMatrix(eval, trackLine);

      if (trans == null)
      {
        // see if this thing supports an optional move-to transformation.
        Point3D? customMoveTo = TryGetCustomObjectMoveToPoint(CurrentContext.Preselection, HandleFrame.Origin);
        if (customMoveTo != null)
          trans = TransformHelper.GetClosestApproachMatrix(customMoveTo.Value, trackLine);
      }
      var commandOptions = GetCommandOptions(false);
      // Recording happens even when no matrix was found; the move itself is then skipped by the
      // null check below.
      if (this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
      {
        if (this.Session.ScriptingContext.ActiveEnvironment.ApiVersion == OblaLio.Api.V16.ApiVersions.V16)
        {
          this.Session.ScriptingContext.ScriptRecordManager.Buffer =
            TransformScriptGenerator.GenerateForMoveUpto(selectionCache.ModifiedSelection, CurrentContext.Preselection,
              handleOrientation, (int) handle.HandleAxis, createPattern, commandOptions);
        }
        this.uptoEvalForRecord = CurrentContext.Preselection;
        // A move already marked rotational keeps that ID and gains the secondary selection;
        // otherwise it is recorded as a move toward the reference.
        if (this.uptoMethodIDForRecord == MoveUptoMethodId.MoveObjectsRotationalMethod)
          this.uptoSecondarySelectionForRecord = selectionCache.SecondarySelection;
        else
          this.uptoMethodIDForRecord = MoveUptoMethodId.MoveObjectsTowardRef;
        this.uptoHandleIntForRecord = (int)handle.HandleAxis;
      }

      if (trans != null && TransformObjects(trans, 0, 0, 0))
        if (!Sticky)
          AltSelectMode = TransformSelectMode.None;
    }
    /// <summary>
    /// Finds a target point on custom objects. Explicit custom objects use their rendered solid, or
    /// failing that their transform frame origin. Implicit ones use their own target point first
    /// and then their rendered solid. Any other object yields null.
    /// </summary>
    private static Point3D? TryGetCustomObjectMoveToPoint(OblaLio.IEvaluation moveToObject, Point3D toolOrigin)
    {
      var customObj = moveToObject as ICustomObject;
      if (customObj != null)
      {
        return TryGetCustomObjectMoveToPointFromRendering(customObj, toolOrigin);
      }
      var implicitCustomObj = moveToObject as IImplicitCustomObject;
      if (implicitCustomObj != null)
      {
        Point3D targetPos = new Point3D();
        if (implicitCustomObj.TryGetTransformTargetPoint(ref targetPos))
        {
          return targetPos;
        }
        return TryGetImplicitCustomObjectMoveToPointFromRendering(implicitCustomObj, toolOrigin);
      }
      return null;
    }

    /// <summary>
    /// Builds a solid from the object's rendering in the redraw partition, where it is disposed
    /// after use, and returns the point on it nearest the tool origin. Only when no solid is built
    /// does the object's transform frame origin serve as the fallback.
    /// </summary>
    private static Point3D? TryGetCustomObjectMoveToPointFromRendering(ICustomObject customObj, Point3D toolOrigin)
    {
      using (new Modeler.SetPartition(Modeler.Partition.Redraw))
      {
        using (Modeler.ISolidBody solidBody = CreateSolidFromRendering(customObj))
        {
          if (solidBody != null)
            return solidBody.ProjectPoint(toolOrigin);
        }
      }

      IFrame frame;
      Transformations transformations;
      if (customObj.TryGetTransformFrame(out frame, out transformations))
      {
        return frame.Origin;
      }
      return null;
    }

    /// <summary>
    /// Same as the explicit case but with no frame fallback, so null results when no solid can be
    /// built.
    /// </summary>
    private static Point3D? TryGetImplicitCustomObjectMoveToPointFromRendering(IImplicitCustomObject implicitCustomObj, Point3D toolOrigin)
    {
      using (new Modeler.SetPartition(Modeler.Partition.Redraw))
      {
        using (Modeler.ISolidBody solidBody = CreateSolidFromRendering(implicitCustomObj))
        {
          if (solidBody != null)
            return solidBody.ProjectPoint(toolOrigin);
        }
      }

      return null;
    }
    
    /// <summary>
    /// Moves the selection so the handle origin lands on the target's move-to point, either by
    /// straight translation or along a given curve.
    /// </summary>
    void MoveUpToWithoutHandle(ITrimmedCurve moveAlongCurve)
    {
      Point3D? toPoint = TransformHelper.GetMoveToPoint(CurrentContext.Preselection, HandleFrame.Origin);
      if (toPoint == null)
        toPoint = TryGetCustomObjectMoveToPoint(CurrentContext.Preselection, HandleFrame.Origin);

      // Without a target point nothing is recorded or moved.
      if (toPoint == null)
        return;

      Matrix trans;
      TransformCommandOptions commandOptions = GetCommandOptions(false);
      if (moveAlongCurve == null)
      {
        //if move ups like assembly-to-assembly, we only need to translate
        trans = Matrix.CreateTranslation(toPoint.Value - HandleFrame.Origin);
        if (this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        {
          if (this.Session.ScriptingContext.ActiveEnvironment.ApiVersion == OblaLio.Api.V16.ApiVersions.V16)
          {
            this.Session.ScriptingContext.ScriptRecordManager.Buffer =
              TransformScriptGenerator.GenerateForMoveUpto(selectionCache.ModifiedSelection,
               CurrentContext.Preselection, handleOrientation, this.maintainOrientation, commandOptions);
          }

          this.uptoEvalForRecord = CurrentContext.Preselection;
          if (this.uptoMethodIDForRecord == MoveUptoMethodId.MoveObjectsRotationalMethod)
            this.uptoSecondarySelectionForRecord = selectionCache.SecondarySelection;
          else
            this.uptoMethodIDForRecord = MoveUptoMethodId.MoveObjectsByVector;
          this.uptoHandleIntForRecord = -1;
        }
      }
      else
      {
        // The last argument is the inverse of maintainOrientation, so the objects turn with the
        // curve unless their orientation should be kept.
        trans = Modeler.CompositeCurve.GetTransformAlongCurve(moveAlongCurve, HandleFrame.Origin, toPoint.Value, !this.maintainOrientation);
        // The secondary selections of the Direction, Trajectory and None modes are combined only
        // for the script and the command record, not for the move itself.
        List<IEvaluation> transformSelection = new List<IEvaluation>(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Direction));
        transformSelection.AddRange(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Trajectory));
        transformSelection.AddRange(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.None));
        if (this.Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
        {
          if (this.Session.ScriptingContext.ActiveEnvironment.ApiVersion == OblaLio.Api.V16.ApiVersions.V16)
          {
            this.Session.ScriptingContext.ScriptRecordManager.Buffer =
              TransformScriptGenerator.GenerateForTransformAlongTrajectory(selectionCache.ModifiedSelection, transformSelection,
              CurrentContext.Preselection, handleOrientation, this.maintainOrientation, commandOptions);
          }

          this.uptoEvalForRecord = CurrentContext.Preselection;
          this.uptoSecondarySelectionForRecord = transformSelection;
          this.uptoMethodIDForRecord = MoveUptoMethodId.TransformAlongTrajectory;
        }
      }

      if (TransformObjects(trans, 0, 0, 0))
        if (!Sticky)
          AltSelectMode = TransformSelectMode.None;
    }
    /// <summary>
    /// Returns the first translate handle for the given axis, or null when no current handle
    /// matches, for example while the handles are being rebuilt.
    /// </summary>
    public TranslateHandle GetTranslateHandle(HandleAxis axis)
    {
      foreach (var handle in Handles)
      {
        TranslateHandle transHandle = handle as TranslateHandle;
        if (transHandle != null && transHandle.HandleAxis == axis)
        {
          return transHandle;
        }
      }

      return null;
    }

    #endregion Utility functions
  }
}
