/*
 * Drives the transform tool's drag lifecycle and its snapping. Each drag step builds a transform
 * from the handles and feeds it to the transform, section-plane or unfolded-sheet-metal command.
 * It then records script parameters and applies the chosen command, keeping the result in
 * commandStatus. Pre-completion forces a final apply and registers a UI undo state; completion
 * selects the created objects, folds the accumulated drag matrix into HandleFrame and resets
 * per-drag state. An abort updates the dimension scheme and passes the modified components to the
 * constraint solver with an identity matrix, while snap setup adds datum, face and edge candidates
 * plus a reference object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Api.V16.ScriptGeneration;
using OblaLio.AddInLibrary;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Commands.SheetMetal;
using OblaLio.ComponentConstraintSolver;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Scripting;
using OblaLio.Serialization;
using OblaLio.Sketch;
using OblaLio.UserInterface.Snap;
using OblaLio.SheetMetal;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  internal partial class TransformTool : MoveableTool, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo, IHasSmtToolPersonality,
    ICustomBackgroundRender, IHasToolOptions, IHasToolProxy, ITool, IUndoableState<TransformTool.UndoState>, ICustomCursor,
    IHasToolHints, OblaLio.Commands.IHasRulerDimension, ICustomUIDimensionSelectability, ITreeHandler,
    ICustomSortSelectionPostFilter, ISelectionPostFilter, IHasMinimalInfo, ICurveGroupTool
  {
    /// <summary>
    /// Runs once per drag step in a fixed order: update handles, get options, update every active
    /// command, choose which command to apply, record script data, then apply it.
    /// </summary>
    protected override void OnDragged(object sender, DragEventArgs eventArgs)
    {
      base.OnDragged(sender, eventArgs);

      // SplitCureGroup is cleared on every step and only set again when options cannot be obtained
      // for a TransformHandle drag.
      SplitCureGroup = false;

      Matrix transform = UpdateHandlesForDrag(sender);

      TransformCommandOptions commandOptions;
      // Without options the step stops here, so the commands keep the transform from the previous
      // step.
      if (!GetCommandOptions(sender, out commandOptions))
      {
        if (sender is TransformHandle)
        {
          SplitCureGroup = true;
        }
        return;
      }

      if (GraphicsSceneContext.IsMouseDrag)
      {
        // Only real mouse drags publish the transform to the scene context.
        GraphicsSceneContext.DragTransform = transform;
      }

      transformCommand.Update(
        Window.RootContext,
        selection,
        transform,
        newSelection,
        commandOptions);
      // The section-plane command is updated alongside the transform command, so both follow the
      // same transform whichever one is applied.
      if (transformSectionPlaneCommand != null)
      {
        transformSectionPlaneCommand.Update(Window, selection, transform, newSelection, commandOptions, sectionDatum,
                                            false);
      }
      var transformHandle = sender as TrackTransformHandle;
      if (transformHandle != null)
      {
        transformHandle.TrackRulerDimensionFlip();
      }

      // Abs makes the check symmetric: a DragValue of 3.5 or -3.5 rad exceeds π (about 3.1416), so
      // either sets the flag; 3.0 clears it.
      if (selectionCache.IsFoldedSheetMetalPart && sender is RotateHandle)
      {
        if (Math.Abs(transformHandle.DragValue) > Math.PI) //rotation greater than 180 degrees
        {
          transformCommand.IsRotationGreaterThanPI = true;
        }
        else
        {
          transformCommand.IsRotationGreaterThanPI = false;
        }
      }

      // The command is chosen by precedence: transformCommand by default, the section-plane
      // command in SectionPlane mode, and the unfolded sheet-metal command over both.
      ICommand commandToBeApplied = transformCommand;
      if (mode == TransformToolMode.SectionPlane)
      {
        commandToBeApplied = transformSectionPlaneCommand;
      }

      if (selectionCache.IsUnfoldedSheetMetalPart)
      {
        // The face-move command is created lazily on the first step from only the INominalFace
        // members of the selection; later steps update it with the full selection.
        if (moveHoleFacesCommand == null)
        {
          ICollection<INominalFace> movingFaces = new List<INominalFace>(selection.Count);
          foreach (IEvaluation eval in selection)
          {
            if (eval is INominalFace)
              movingFaces.Add(eval as INominalFace);
          }
          moveHoleFacesCommand = new UnfoldedSheetMetalMoveFacesCommand(
            Window,
            movingFaces,
            transform,
            newSelection,
            commandOptions);
        }
        else
        {
          moveHoleFacesCommand.Update(
            Window.RootContext,
            selection,
            transform,
            newSelection,
            commandOptions);
        }

        commandToBeApplied = moveHoleFacesCommand;
      }

      // With no selection and no section datum, nothing is applied and no scene refresh happens.
      if ((selection.Count > 0) || (sectionDatum != null))
      {
        // Preview handles and move-tool handles do not apply a command; they only refresh the
        // scenes.
        if (!transformHandle.IsPreview && !IsMoveToolHandle(transformHandle))
        {
          // leaveRulerDimensionFlag is raised around both the recording and the apply below.
          using (new SetFlag(leaveRulerDimensionFlag, true))
          {
            var command =  commandToBeApplied as TransformCommand;
            var handle = sender as TransformBaseHandle;
            var transformHandleLinear = transformHandle as TranslateHandle; //not rotate or move
            if (command != null && handle != null)
            {
              // The name reads inverted: 0 for a TranslateHandle, 1 for any other handle. The
              // recorded axis index is the cast axis plus 3 for non-translate handles, so an axis
              // that casts to 1 records 1 when translating and 4 otherwise.
              int isLinearTransform = transformHandleLinear != null ? 0 : 1;
              // noTrajectory is true only for a translate handle moving along a curve (no
              // LinearTrack); every other handle reports false.
              bool noTrajectory = transformHandleLinear != null ? transformHandleLinear.LinearTrack == null : false;
              command.Options.ApplyOnMouseUp = false;
              double value = transformHandle.DragValue;
              // Flips negate only non-translate values on the matching axis; for example, a
              // DragValue of 0.5 on the X axis with flipX becomes -0.5, while a translate handle
              // keeps 0.5.
              if (flipX && handle.HandleAxis == HandleAxis.X && isLinearTransform == 1)
                value = -value;
              else if (flipY && handle.HandleAxis == HandleAxis.Y && isLinearTransform == 1)
                value = -value;

              bool isPlaneDrive = (handle is TranslateHandleOnPlane) ? true : false;            
              command.UpdateParamsForRecord(
                value,
                maintainOrientation,
                (int)handle.HandleAxis + isLinearTransform * 3,
                noTrajectory,
                command.MoveFacesRadially,
                isPlaneDrive);
              command.UpdateUserSetDirectionInfoForRecord(userSetDirection, userSetDirectionEvals);
              command.UpdateSecondarySelectionForRecord(selectionCache.SecondarySelection);
              command.UpdateAnchorEvalForRecord(anchorEvalForRecord);
              // The recorded point is DragLocation - StartLocation + Location; with start (0,0,0),
              // location (1,0,0) and drag (3,0,0) it gives (4,0,0).
              if (transformHandleLinear != null)
                command.UpdatePointForAlongTrajectory(
                  transformHandleLinear.DragLocation - (transformHandleLinear.StartLocation - transformHandleLinear.Location));
            }
            // The recorded frame is rebuilt with its X and/or Y direction negated to match the
            // current flips; with both flags set, both are negated.
            var frameFromMoveAlongTrajectoryHandle = HandleFrame;
            if (frameFromMoveAlongTrajectoryHandle != null)
            {
              if (flipX && flipY)
              {
                frameFromMoveAlongTrajectoryHandle = new Frame(frameFromMoveAlongTrajectoryHandle.Origin,
                  -(frameFromMoveAlongTrajectoryHandle.DirX), -(frameFromMoveAlongTrajectoryHandle.DirY));
              }
              else if (flipX)
                frameFromMoveAlongTrajectoryHandle = new Frame(frameFromMoveAlongTrajectoryHandle.Origin,
                  -(frameFromMoveAlongTrajectoryHandle.DirX), frameFromMoveAlongTrajectoryHandle.DirY);
              else if (flipY)
                frameFromMoveAlongTrajectoryHandle = new Frame(frameFromMoveAlongTrajectoryHandle.Origin,
                  frameFromMoveAlongTrajectoryHandle.DirX, -(frameFromMoveAlongTrajectoryHandle.DirY));
              if (command != null)
                command.UpdateFrameForRecord(frameFromMoveAlongTrajectoryHandle as Frame);
            }

            // Script text is produced only outside embedded mode and for an active API version 16
            // environment. The branches are tried in order (curve trajectory, radial move,
            // on-plane move, plain axis/value), and each writes the buffer only while recording is
            // enabled.
            if (!ApplicationHelper.Instance.IsEmbedded && Session.ScriptingContext.HasEnvironment && Session.ScriptingContext.ActiveEnvironment.ApiVersion == 16)
            {
              if (transformHandleLinear != null && (transformHandleLinear.LinearTrack == null))
              {
                // Direction, Trajectory and None secondary selections are concatenated in the same
                // order that GetMoveAlongCurveFromSelection uses.
                var trajectorySelection = new List<IEvaluation>(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Direction));
                trajectorySelection.AddRange(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Trajectory));
                trajectorySelection.AddRange(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.None));
                if (Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                  Session.ScriptingContext.ScriptRecordManager.Buffer =
                    TransformScriptGenerator.GenerateForTransformAlongTrajectory(selection, trajectorySelection,
                    frameFromMoveAlongTrajectoryHandle,
                    transformHandleLinear.DragLocation - (transformHandleLinear.StartLocation - transformHandleLinear.Location),
                    maintainOrientation,
                    commandOptions);
              }
              else if (command != null && command.MoveFacesRadially)
              {
                int isLinearTransform = transformHandleLinear != null ? 0 : 1;
                var value = transformHandle.DragValue;

                var trajectorySelection = new List<IEvaluation>(selectionCache.SecondarySelection);
                if (Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                  Session.ScriptingContext.ScriptRecordManager.Buffer =
                    TransformScriptGenerator.GenerateForRadialMove(selection, trajectorySelection, frameFromMoveAlongTrajectoryHandle, 
                    (int)handle.HandleAxis + isLinearTransform * 3, value, maintainOrientation,
                    commandOptions);
              }
              else if (handle is TranslateHandleOnPlane)
              {
                // On-plane moves record the raw start-to-drag vector and the axis without the +3
                // offset.
                Vector coordinate = handle.DragLocation - handle.StartLocation;
                if (Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                  Session.ScriptingContext.ScriptRecordManager.Buffer =
                      TransformScriptGenerator.GenerateOnPlane(selection, frameFromMoveAlongTrajectoryHandle, (int)handle.HandleAxis, coordinate, maintainOrientation, commandOptions);
              }
              else
              {
                int isLinearTransform = transformHandleLinear != null ? 0 : 1;
                var value = transformHandle.DragValue;
                if (Session.ScriptingContext.ScriptRecordManager.IsRecordEnabled)
                  Session.ScriptingContext.ScriptRecordManager.Buffer =
                      TransformScriptGenerator.Generate(selection, frameFromMoveAlongTrajectoryHandle, (int)handle.HandleAxis + isLinearTransform * 3, value, maintainOrientation, commandOptions);
              }
            }
            
            // Driven drags go through DoDrivenCommand inside the TransformCommand's final-apply
            // block (none when the command is another type); the callback records a UI undo action
            // with GetState() as both states.
            if (Tool.IsDrivenDrag(sender))
            {
              using (command!=null?command.FinalApplyBlock():null)
              {
                commandStatus = DoDrivenCommand(commandToBeApplied, () =>
                  {
                    UIStateChangeHelper.AddUIStateUndoAction(this, GetState(), GetState());
                    return true;
                  });
              }
            }
            else
            {
              // Other drags apply directly; the result is kept in commandStatus for the completion
              // handlers.
              commandStatus = Session.ApplyCommand(commandToBeApplied);
            }
          }
        }
        else
        {
          Window.UpdateScenes();
        }
      }
    }

    /// <summary>
    /// Returns the Track of the last TranslateHandle that has no LinearTrack, or null when no
    /// handle moves along a curve.
    /// </summary>
    private ITrimmedCurve GetMoveAlongCurveFromHandles()
    {
      ITrimmedCurve curve = null;
      foreach (IInteractionHandler handle in Handles)
      {
        TranslateHandle th = handle as TranslateHandle;
        if (th != null && (th.LinearTrack == null))
        {
          curve = th.Track;
        }
      }
      return curve;
    }

    /// <summary>
    /// Window.DeferSection is cleared first, and state is captured before any reapply so the undo
    /// action spans the whole final apply.
    /// </summary>
    protected override bool OnPreDragCompleted(object sender, EventArgs eventArgs)
    {
      //make sure it's not deferred
      Window.DeferSection = false;
      UndoState state = GetState();
      // If dragged fillets were hidden during the drag, they are switched on and the active
      // command is applied once more so the final result includes them.
      if (transformCommand.Options != null && !transformCommand.Options.ShowDraggedFillets)
      {
        transformCommand.Options.ShowDraggedFillets = true;
        if (mode == TransformToolMode.SectionPlane)
        {
          commandStatus = Session.ApplyCommand(transformSectionPlaneCommand);
        }
        else
        {
          commandStatus = Session.ApplyCommand(transformCommand);
        }
      }

      // Section-plane mode skips FinalApply on the transform command.
      if (mode != TransformToolMode.SectionPlane)
      {
        // Set final geometry
        transformCommand.FinalApply();
      }

      //if the selections are not all implicit objects, which don't undo registered, add an undo state for the transform
      if (!(selection != null && selection.OfType<IImplicitCustomObject>().Count() == selection.Count)
        && Session.CurrentCommand != null && commandStatus.GetValueOrDefault()) // always generate undo if command finish with dragging
      {
        // Here a null commandStatus counts as failure, unlike OnMouseOperationCompleted, which
        // defaults it to true; an all-implicit-object selection never adds this undo state.
        UIStateChangeHelper.AddUIStateUndoAction(this, state, GetState());
      }
      return true;
    }

    /// <summary>
    /// Only for copy-as-pattern with MakeCopy: drops the ruler dimension, handle frame, accumulated
    /// drag matrix and createPattern flag so the next drag starts fresh.
    /// </summary>
    private void PostCreatingPatterns()
    {
      if (transformCommand.Options != null && transformCommand.Options.PatternOptions.CopyAsPattern && transformCommand.Options.MakeCopy)
      {
        RemoveRulerDimension();
        HandleFrame = null;
        toolDraggingTransformation = Matrix.Identity;
        createPattern = false;
      }
    }

    protected override void OnMouseOperationCompleted(object sender, EventArgs eventArgs, bool success)
    {
      base.OnMouseOperationCompleted(sender, eventArgs, success);

      SplitCureGroup = false;

      if (success)
      {
        // this is where the tool should select things created by the thing it does
        if (newSelection.Count > 0 && commandStatus.GetValueOrDefault())
        {
          // disableUpdateTransformCommandHandle is raised while the selection is replaced. The
          // MakeCopy branch also raises leaveRulerDimensionFlag, and both branches select only the
          // still-alive objects from newSelection.
          using (new SetFlag(disableUpdateTransformCommandHandle, true))
          {
            if (transformCommand.Options != null && transformCommand.Options.MakeCopy) // Fix DEV-20264, DEV-19534.
            {
              using (new SetFlag(leaveRulerDimensionFlag, true))
              {
                CurrentContext.Selection = NominalHelper.GetAliveObjects(newSelection);
              }
            }
            else
            {
            CurrentContext.Selection = NominalHelper.GetAliveObjects(newSelection);
          }
          }
        }
          // Runs on any successful operation, even when nothing new was selected.
          PostCreatingPatterns();
      }

      // Rotate tool handles always fold the drag matrix into HandleFrame; other handles do so only
      // when legacy behaviour 1.143 is off.
      if (IsRotateToolHandle(sender as IInteractionHandler) || !LegacyBehavior.IsLegacy(1.143))
      {
        // A null commandStatus counts as success here. A RotateToolHandle drag that actually
        // rotated marks the direction as user-set, which blocks the anchor-based reorientation
        // below.
        if (HandleFrame != null && commandStatus.GetValueOrDefault(true))
        {
          HandleFrame = new Frame(HandleFrame, toolDraggingTransformation);
          if (sender is RotateToolHandle && toolDraggingTransformation != Matrix.Identity)
            userSetDirection = true;
        }

        // The accumulated drag matrix is reset so it is not applied to the frame twice.
        toolDraggingTransformation = Matrix.Identity;
      }

      // The move handle's anchor is kept for script recording even when no reorientation happens.
      if (sender is MoveToolHandle && MoveToolHandle != null)
      {
        IEvaluation anchorEvaluation = MoveToolHandle.AnchorPoint.SelectionPoint.Target;
        anchorEvalForRecord = anchorEvaluation;
        if (!userSetDirection && anchorEvaluation != null && !anchorEvaluation.IsDeleted)
        {
          // When the anchor yields a direction, handleOrientation (not HandleFrame) is rebuilt
          // from the current frame or the world frame, using an identity matrix when the direction
          // is parallel to that frame's Z.
          Direction? anchorLocalSnapDirection = GetDirectionFromEval(anchorEvaluation);
          if (anchorLocalSnapDirection != null)
          {
            var dir = anchorLocalSnapDirection.Value;
            var oldFrame = HandleFrame ?? Frame.World;

            //create a local frame from the eval's direction
            Matrix transform = (dir.IsParallelTo(oldFrame.DirZ)) ? Matrix.Identity : AngleHelper.CreateRotation(dir, oldFrame.DirZ, null);
            handleOrientation = new Frame(oldFrame, transform);
          }
        }
      }

      // A failed command removes the ruler dimension; a null status keeps it.
      if (!(commandStatus.GetValueOrDefault(true)))
      {
        RemoveRulerDimension();
      }

      // For moveToolHandle, Reset FocusedHandle
      if (FocusedHandle is MoveToolHandle)
        FocusedHandle = null;

      // Update dimensional scheme for pattern handle
      patternDimensioningSchemeManager.Update(
        this.CurrentContext,
        Window.ActiveView,
        false,
        null,
        SelectionToolProxyAction.None);

      // Sheet-metal rotations discard HandleFrame even though it was just updated above.
      if (transformCommand.IsSheetMetalTransform && IsRotateToolHandle(sender as IInteractionHandler))
      {
        HandleFrame = null;
      }
      CheckCameraProxy();

      // commandStatus is cleared after the handles are reset so the next drag starts without a
      // stale result.
      ResetHandles();
      commandStatus = null;
    }

    /// <summary>
    /// Clears handleCenter and handleOrientation only when there are handles, the single selection
    /// is a camera proxy and at least one scene has a camera scene.
    /// </summary>
    private void CheckCameraProxy()
    {
      if ((Handles.Count > 0) && (this.CurrentContext.SingleSelection is ICameraProxy))
      {
        bool hasCameraProxy = false;
        foreach (GraphicsScene scene in Window.Scenes)
        {
          if (scene.CameraScene != null)
          {
            hasCameraProxy = true;
            break;
          }
        }
        if (hasCameraProxy)
        {
          handleCenter = null;
          handleOrientation = null;
        }
      }
    }

    /// <summary>
    /// Clears DeferSection and updates the dimension scheme before the component positions are
    /// refreshed.
    /// </summary>
    protected override void OnMouseOperationAborted(object sender, EventArgs eventArgs)
    {
      base.OnMouseOperationAborted(sender, eventArgs);
      //make sure it's not deferred
      Window.DeferSection = false;
      UpdateDimScheme();

      // We need to update the positions of subassemblies. 
      var comps = Occurrence.GetMasters<IComponent>(selectionCache.ModifiedSelection.OfType<IComponent>());
      if (comps.Count > 0)
      {
        ConstraintSolutionCache.TransformComponents(
        comps, Matrix.Identity, new Set<ConstraintSolutionCache>(),
        comps.ToDictionary(c => c as IEvaluation, c => (IOccurrence)null), false);

        Window.UpdateScenes(UpdateSceneType.Immediate, true, true);
      }
    }

    /// <summary>
    ///   Reduces the list to at most "count" items, keeping the last "count" items of the list.
    /// </summary>
    /// <remarks>
    ///   Aspects are created in 2 calls with one being the vertex-transformed aspects
    ///   and the other being the actual aspects to be used in later calculations (which are the last ones in the list)
    /// </remarks>
    private static Set<IEvaluation> TrimEvalList(ICollection<IEvaluation> evals, int count)
    {
      // The result is a Set, so duplicate evaluations collapse and fewer than count items can
      // remain.
      Set<IEvaluation> trimmedList = new Set<IEvaluation>();
      // For 60 evaluations and count 50, startIndex is 10, so the first 10 are skipped; when count
      // is at least the collection size, startIndex is zero or negative and every item is kept.
      int startIndex = evals.Count - count;
      foreach (var eval in evals)
      {
        if (startIndex > 0)
        {
          startIndex--;
        }
        else
        {
          trimmedList.Add(eval);
        }
      }
      return trimmedList;
    }

    /// <summary>
    /// Returns false without adding anything if the base class declines; otherwise it always
    /// returns true.
    /// </summary>
    protected override bool AddSnapCandidates(TrackTransformHandle transformHandle)
    {
      if (!base.AddSnapCandidates(transformHandle))
        return false;

      IDatum datum = null;
      // The datum is the section datum in SectionPlane mode, otherwise the first selected datum,
      // if any.
      if (mode == TransformToolMode.SectionPlane && sectionDatum != null)
      {
        datum = sectionDatum;
      }
      else
      {
        ICollection<IDatum> datums = CurrentContext.FilterSelection<IDatum>();
        if (datums.Count > 0)
        {
          datum = datums.GetFirstMember();
        }
      }

      if (datum != null)
      {
        // Only the last 50 candidates are kept, and the datum itself is ignored so it cannot snap
        // to itself.
        ICollection<IEvaluation> datumSnapCandidates = TrimEvalList(GetDatumSnapCandidates(transformHandle, datum), 50);
        CurrentContext.SnapManager.IgnoreObjects.Add(datum);
        AddDatumSnapCandidates(datumSnapCandidates);
      }

      // Add interference face if there is one.
      IEvaluation firstSelectedObject = selectionCache.FirstSelectedObject;
      // A face is looked up from the first selected object at the handle location. A selected face
      // is preferred over this found face as the reference face.
      INominalFace facefromSelectedObject = ToolHelper.TryFindFaceFromComponentOrSolid(firstSelectedObject, transformHandle.Location);
      INominalFace firstFaceFromSelection = selectionCache.FirstSelectedFace;
      if (firstFaceFromSelection != null)
      {
        SnapHelper.AddReferenceFace(CurrentContext.SnapManager, snapGeometryCache, firstFaceFromSelection);
      }
      else if (facefromSelectedObject != null)
      {
        SnapHelper.AddReferenceFace(CurrentContext.SnapManager, snapGeometryCache, facefromSelectedObject);
      }

      // MR 36255
      // Primary Selection Case 1 :  Nominal Face , then Primary selection will be used while calculating Casting Direction
      // Primary Selection Case 2 : Nominal Face internal to Nominal Edge, Secondary selection takes precedence, hence the Secondary selection selected face will get considered while calculating Casting Direction
       IEvaluation secondarySelectedObject = selectionCache.FirstSecondarySelectedObject;
       // ReferenceObject precedence: a primary face or datum, then a secondary face, then the
       // found face; if none applies, the reference object is left as it was.
       if ((firstSelectedObject is INominalFace) || (firstSelectedObject is IDatum))
        ((ISnapManager3D)CurrentContext.SnapManager).ReferenceObject = firstSelectedObject;
      else if(secondarySelectedObject is INominalFace)
        ((ISnapManager3D)CurrentContext.SnapManager).ReferenceObject = secondarySelectedObject;
      else if(facefromSelectedObject!=null)
        ((ISnapManager3D)CurrentContext.SnapManager).ReferenceObject = facefromSelectedObject;

      // Secondary edges and faces are added to the ignored objects, edges only when at least one
      // non-null edge exists.
      if (CurrentContext.SecondarySelection.Count > 0)
      {
        var edges = CurrentContext.FilterSecondarySelection<INominalEdge>();
        if (edges.Count > 0 && edges.GetFirstMember() != null) // MR 36204, MR 36255, MR35905
        {
          SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager, new CollectionConverter<INominalEdge, IEvaluation>(edges));
        }
        SnapHelper.AddIgnoreObjects(CurrentContext.SnapManager,
          new CollectionConverter<INominalFace, IEvaluation>(CurrentContext.FilterSecondarySelection<INominalFace>()));
      }
      return true;
    }

    /// <summary>
    /// Candidates are faces along a line normal to the datum, plus other live datums of the datum's
    /// master part whose normals are parallel to it.
    /// </summary>
    private ICollection<IEvaluation> GetDatumSnapCandidates(TrackTransformHandle transformHandle, IDatum datum)
    {
      List<IEvaluation> candidates = new List<IEvaluation>();
      IDesignContext context = CurrentContext as IDesignContext;
      // The search size comes from the bounds of visible bodies in the current part; with none
      // visible, the diameter stays 0.1.
      Box selectionBounds = Box.Empty;
      foreach (var body in context.CurrentPart.WalkAllBodies)
      {
        if (body.IsVisible(((IHasVisualOverrideProvider)Window).VisualOverrides))
        {
          selectionBounds += body.GetBoundingBox(Matrix.Identity);
        }
      }
      double diameter = 0.1;
      var plane = datum.Plane;
      Line aspectLine;
      // The line passes through the bounds centre projected onto the plane; without bounds it
      // falls back to the handle location, then to the plane origin.
      if (!selectionBounds.IsEmpty)
      {
        diameter = selectionBounds.Diameter;
        aspectLine = new Line(plane.ProjectPoint(selectionBounds.Center).Point, plane.DirZ);
      }
      else if (transformHandle != null)
      {
        aspectLine = new Line(transformHandle.Location, plane.DirZ);
      }
      else
      {
        aspectLine = new Line(plane.Origin, plane.DirZ);
      }
      foreach (var face in SnapHelper.GetCandidates(diameter, context.RootPart, aspectLine, SnapCandidateTypes.Datum))
      {
        candidates.Add(face);
      }
      var part = Occurrence.GetMaster(datum.Parent as IPart);
      foreach (var otherDatum in part.Datums)
      {
        if (otherDatum.IsDeleted || otherDatum == datum)
          continue;

        if (otherDatum.Plane.DirZ.IsParallelTo(datum.Plane.DirZ))
        {
          candidates.Add(otherDatum);
        }
      }
      return candidates;
    }

    /// <summary>
    /// Each face adds an endpoint candidate and one edge candidate per edge; each datum adds a
    /// datum candidate; other evaluation types are ignored.
    /// </summary>
    private void AddDatumSnapCandidates(IEnumerable<IEvaluation> candidates)
    {
      foreach (IEvaluation candidate in candidates)
      {
        INominalFace face = candidate as INominalFace;
        if (face != null)
        {
          SnapCandidate faceCandidate = new SnapCandidate(face, SnapCandidate.Type.Endpoint, SnapCandidate.Adjacency.Any);
          CurrentContext.SnapManager.AddCandidate(faceCandidate);
          foreach (INominalEdge edge in face.Edges)
          {
            SnapCandidate edgeCandidate = new SnapCandidate(edge, SnapCandidate.Type.Edge, SnapCandidate.Adjacency.Any);
            CurrentContext.SnapManager.AddCandidate(edgeCandidate);
          }
        }
        IDatum candidateDatum = candidate as IDatum;
        if (candidateDatum != null)
        {
          SnapCandidate datumCandidate = new SnapCandidate(candidateDatum);
          CurrentContext.SnapManager.AddCandidate(datumCandidate);
        }
      }
    }

    protected override void ClearHandles()
    {
      // The selected handle survives clearing only when it is the move tool handle or is not among
      // the current handles.
      if (Handles.Contains(SelectedHandle) && SelectedHandle != MoveToolHandle)
      {
        SelectedHandle = null;
      }
      foreach (var handle in Handles)
      {
        // Bend-wall rotate handles drop their ruler dimensions before the base class clears the
        // handles.
        if (handle is RotateBendWallHandle)
        {
          (handle as TrackTransformHandle).RemoveRulerDimension();
        }
      }
      base.ClearHandles();
      // setupFromProxy is reset on every clear.
      setupFromProxy = false;
    }

    /// <summary>
    /// Returns a fresh frame from the sketching plane's origin and X/Y directions, or null when
    /// there is no sketching plane.
    /// </summary>
    private IFrame GetFrameForSectionPlane()
    {
      if (CurrentContext.SketchingPlane==null)
        return null;
      var frame = CurrentContext.SketchingPlane.Frame;
      return new Frame(frame.Origin,frame.DirX,frame.DirY);
    }

    /// <summary>
    /// Returns null under legacy behaviour 1.121, without a window, or without an active design
    /// context; otherwise it builds a curved-pattern generator from the trajectory selection.
    /// </summary>
    private CurvedPatternGenerator GetMoveAlongCurveFromSelection()
    {
      if (LegacyBehavior.IsLegacy(1.121)) return null;
      if (Window == null) return null;
      var trajectorySelection = new List<IEvaluation>(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Direction));
      trajectorySelection.AddRange(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.Trajectory));
      trajectorySelection.AddRange(selectionCache.GetSecondarySelectionForMode(TransformSelectMode.None));
      IDesignContext context = Window.GetActiveContext<IDesignContext>();
      if (context == null) return null;
      ICollection<IEvaluation> sel = trajectorySelection;
      // A single implicit custom object with a transform path replaces the selection with a sketch
      // curve wrapping that path.
      var customObject = trajectorySelection.OfType<IImplicitCustomObject>().SingleMemberOrDefault();
      if (customObject != null)
      {
        ITrimmedCurve customObjectCurve;
        if (customObject.TryGetTransformPath(out customObjectCurve))
        {
          var part = customObject.GetParent<IPart>();
          var curve = new CustomObjectSketchCurve(part, customObjectCurve);
          sel=new IEvaluation[] {curve};
        }
      }
      // This check runs second, so a single ICustomObject with a path overrides the replacement
      // made above.
      var customObject2 = trajectorySelection.OfType<ICustomObject>().SingleMemberOrDefault();
      if (customObject2 != null)
      {
        ITrimmedCurve customObject2Curve;
        if (customObject2.TryGetTransformPath(out customObject2Curve))
        {
          var part = customObject2.GetParent<IPart>();
          var curve = new CustomObjectSketchCurve(part, customObject2Curve);
          sel=new IEvaluation[] {curve};
        }
      }
      // maintainOrientation is passed negated, and 2 is passed as given.
      return CurvedPatternGenerator.TryCreate(context.RootPart.Context, sel, !maintainOrientation, 2);
    }
  }    //class TransformTool
    
}   // namespace
