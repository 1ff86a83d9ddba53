/*
 * Implements the note-leader state in which the leader's start point is dragged and reattached,
 * either to a tag on an annotation's note handle or to geometry under the cursor. Enter finds the
 * leader and its annotation from the manager's parent terminal leader point and picks an
 * annotation plane. It then either shows a NoteLeaderHandle for that annotation at once, or
 * listens for preselection changes to build one for a preselected note handle box. Each mouse move
 * recomputes the cursor point and applies a ModifyAnnotationCommand that rewrites the leader's
 * first points. A click or the end of a drag completes the command and returns to the initial
 * state, while escape or loss of the plane aborts it.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.SessionCore;
namespace OblaLio.UserInterface
{
  internal class NoteLeaderToolDragLeaderParentPointState :
    AbstractMouseInteractionHandler, IUIHandleState, ICustomRender, ISelectionPostFilter
  {
    /// <summary>
    /// Assigned in Enter; every later handler relies on it, so they must not run before Enter.
    /// </summary>
    private ILeaderWorkflowManager manager;
    private ICursorRay cursorRay;
    /// <summary>
    /// Target of the leader start: the ray's hit on the annotation plane, replaced by the
    /// preselection hit's approximate point when that hit is not empty.
    /// </summary>
    private Point3D cursorPt;
    /// <summary>
    /// Press-drag versus click-move: MouseDown sets drag mode unless a click-drag is already
    /// running; a click during drag mode converts it into a click-drag, and the next click
    /// completes the move.
    /// </summary>
    private bool isInDragMode;
    private bool isClickDrag;
    private ILeader leader;
    private NoteLeaderHandle leaderHandle;
    /// <summary>
    /// Either the leader's parent annotation or, for an external terminal point, the first
    /// determinant of its derived point reference; it stays null when none is found.
    /// </summary>
    private IAnnotation annotation;
    private AnnotationData annotationData;
    private IPlane annotationPlane;
    private bool preselectionWhileDragging;

    public bool NeedsProtectionFromDisappearingPlane
    {
      get { return false; }
    }

    /// <summary>
    /// Returns to the initial state first, then aborts the running session command.
    /// </summary>
    public void OnAnnotationPlaneAndParentGone()
    {
      manager.MoveToState(new NoteLeaderToolInitialState(Window));
      Session.Current.AbortCommand(false);
    }

    public bool CanAcceptHandleMessages
    {
      get { return false; }
    }

    public bool? PreselectionWhileDragging
    {
      get { return preselectionWhileDragging; }
    }

    public NoteLeaderToolDragLeaderParentPointState(IInteractionWindow window)
      : base(window)
    {
    }

    public void Enter(ILeaderWorkflowManager manager)
    {
      this.manager = manager;
      preselectionWhileDragging = true;
      // Registers this state as the selection post filter, so IsValid restricts preselection while
      // the state is active; Exit pops it again.
      Window.PushSelectionPostFilter(this);

      // check if it's an existing note leader, otherwise we have to show the note-handle
      leader = ((ILeaderWorkflowManager) manager).ParentTerminalLeaderPoint.GetParent<ILeader>();

      // An external terminal point takes its annotation from a derived point reference, and only
      // when that reference is an IDerivedPointOnAnnotation with at least one determinant.
      if (((ILeaderWorkflowManager) manager).ParentTerminalLeaderPoint is IExternalTerminalLeaderPoint)
      {
        IExternalTerminalLeaderPoint externalTerminalLeaderPoint =
          (IExternalTerminalLeaderPoint) ((ILeaderWorkflowManager) manager).ParentTerminalLeaderPoint;
        IDerivedPointOnAnnotation derived = externalTerminalLeaderPoint.PointReference as IDerivedPointOnAnnotation;
        if (derived != null)
        {
          ICollection<IEvaluation> det = derived.Determinants(externalTerminalLeaderPoint.Context);
          if (det.Count > 0)
            annotation = det.GetFirstMember() as IAnnotation;
        }
      }
      else
        annotation = leader.GetParent<IAnnotation>();
      annotationPlane = LeaderHelper.GetLeaderAnnotationPlane(leader);
      if (annotationPlane == null)
        annotationPlane = ((ILeaderWorkflowManager) manager).TryGetAnnotationPlane();

      // A welding symbol is treated like no annotation: no handle is shown now, and the state
      // waits for a preselected note handle box instead. Exit tests the same condition to
      // unsubscribe, so the two checks must stay identical.
      if (annotation != null && !(annotation is IWeldingSymbol))
      {
        annotationData = new AnnotationData(annotation, false);
        leaderHandle = new NoteLeaderHandle(Window.ActiveTool, Window.RootContext,
          annotation, annotationData, (ILeaderWorkflowManager) manager);
        leaderHandle.IsEnabled = true;
      }
      else
        Window.PreselectionChanged += Window_PreselectionChanged;
    }

    public void Exit(ILeaderWorkflowManager manager)
    {
      preselectionWhileDragging = false;
      Window.PopSelectionPostFilter(this);
      if (annotation == null || annotation is IWeldingSymbol)
        Window.PreselectionChanged -= Window_PreselectionChanged;
      if (leaderHandle != null)
        leaderHandle.IsEnabled = false;
    }

    /// <summary>
    /// Disables the current handle first, then re-enables it if the preselected box belongs to the
    /// same annotation, or replaces it with a new handle for the box's annotation; boxes inside
    /// welding symbols or any other preselection leave it disabled.
    /// </summary>
    private void Window_PreselectionChanged(object sender, EventArgs e)
    {
      if (leaderHandle != null)
        leaderHandle.IsEnabled = false;

      if (CurrentContext.Preselection != null)
      {
        if (CurrentContext.Preselection is INoteHandleBox box && box.GetParent<IWeldingSymbol>() == null)
        {
          if (leaderHandle != null && leaderHandle.Annotation == box.Parent)
            leaderHandle.IsEnabled = true;
          else
          {
            leaderHandle = new NoteLeaderHandle(Window.ActiveTool, Window.RootContext,
              box.Parent, new AnnotationData(box.Parent, false), manager);
            leaderHandle.IsEnabled = true;
          }
        }
      }
    }

    private void UpdateCursorPoint(ILine ray)
    {
      // A null ray falls back to the active view's cursor ray.
      if (ray == null)
        ray = Window.ActiveView.CursorRay.Ray;
      annotationPlane.TryGetPointInPlane(ray, out cursorPt);
      if (CurrentContext.PreselectionHit == null)
        return;
      if (!CurrentContext.PreselectionHit.IsEmpty)
        cursorPt = CurrentContext.PreselectionHit.ApproximatePoint;
    }

    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      this.cursorRay = cursorRay;

      // The handle tests this cursor ray before the cursor point is updated and the command
      // applied.
      if (leaderHandle != null)
        leaderHandle.GetFirstHit(Window.ActiveView, cursorRay);

      UpdateCursorPoint(cursorRay.Ray);
      // During a press-drag only the cursor point is refreshed here; ApplyCommand is left to
      // MouseMoved.
      if (isInDragMode)
        return;
      ApplyCommand();
    }

    public override bool MouseMoved(ILine cursorRay)
    {
      // Always applies the command and reports false, whatever the drag mode.
      UpdateCursorPoint(cursorRay);
      ApplyCommand();
      return false;
    }

    public override void EndDrag(ILine cursorRay)
    {
      // Ending a press-drag finishes the move at the release ray.
      base.EndDrag(cursorRay);
      CompletePointMovement(cursorRay);
    }

    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      return false;
    }

    private IDerivedPointGeometry TryGetExternalConnectGeometry()
    {
      // Null when the current preselection and cursor point yield no derived point geometry; the
      // no-tag branches then change nothing.
      return DerivedPointGeometryFactory.TryCreatePointGeometry(CurrentContext.Preselection, cursorPt);
    }

    /// <summary>
    /// Returns false without issuing a command only for a welding symbol annotation; otherwise it
    /// always applies a ModifyAnnotationCommand and returns true, even when the delegate below
    /// exits early and changes nothing.
    /// </summary>
    private bool ApplyCommand()
    {
      IDerivedPointGeometry externalConnect = TryGetExternalConnectGeometry();
      if (annotation is IWeldingSymbol)
        return false;
      ModifyAnnotationDelegate setDragger = delegate(ModifyAnnotationCommand cmd)
      {
        // The delegate runs inside the command and leaves the leader untouched when the manager
        // refuses modification.
        if (!manager.CanModifyObject(leader))
          return;
        // A tag preselected on the note handle takes priority: the start point connects to that
        // tag, and only without a tag does it connect to external geometry.
        if (leaderHandle != null && leaderHandle.PreSelectedTag != null)
        {
          // in this case the start point should connect directly to an annotation tag and not to a helper point
          if (annotation != null)
          {
            if (annotation.GetParent<IDimensionPresentation>() != null) // external terminal leader point
            {
              // we remove the parent and attach the leader point directly on the note handle
              IExternalTerminalLeaderPoint externalList =
                (leader.Points[0] as IExternalTerminalLeaderPoint);
              IDerivedPointOnAnnotation derived =
                (externalList.PointReference as IDerivedPointOnAnnotation);
              if (derived == null)
                return;
              // The annotation to connect to is the first determinant of the existing point
              // reference; the pair-tag rule below decides which of its tags is used.
              IAnnotation targetAnnotation =
                derived.Determinants(externalList.Context).GetFirstMember() as IAnnotation;
              if (targetAnnotation == null)
                return;
              TagReference encapsulatedTag =
                annotationData.GetTagReference(derived.ConnectTag);
              IAnnotationConnectPointTag travor = null;
              // if the source is on a pair tag we always connect it to the pair tag
              // if the destination is on a pair tag we connect to it if the source is not connected to the other tag
              // otherwise we connect to the source tag (because both tags are possible connect position)
              if (encapsulatedTag != null && encapsulatedTag.PairTagReference != null &&
                  leaderHandle.PreselectionHitListContains(encapsulatedTag.PairTagReference))
                travor = encapsulatedTag.DisambiguityTag;
              else
                travor = leaderHandle.PreSelectedTag.Tag;

              // Only the point's reference is replaced; the external terminal point itself is
              // kept.
              externalList.PointReference = new PointOnAnnotation(targetAnnotation, travor);
            }
            else // parent point
            {
              // Here the first leader point must be a parent terminal point, and only its connect
              // tag changes; a preselected pair tag wins over the tag under the cursor.
              IParentTerminalLeaderPoint parentPoint = leader.Points[0] as IParentTerminalLeaderPoint;
              TagReference encapsulatedTag = annotationData.GetTagReference(parentPoint.ConnectTag);
              if (encapsulatedTag != null && encapsulatedTag.PairTagReference != null &&
                  leaderHandle.PreselectionHitListContains(encapsulatedTag.PairTagReference))
              {
                parentPoint.ConnectTag = encapsulatedTag.DisambiguityTag;
                return;
              }
              parentPoint.ConnectTag = leaderHandle.PreSelectedTag.Tag;
            }
          }
          else
          {
            // we modify the point to delete the helper points
            // We also have to delete other unnecessary points and replace the start point with a connection point
            // which allows further encapsulation
            // This command can not be run with traditional mode (otherwise the encapsulation would not disappear)
            IAnnotationLeaderPoint point = leader.Points[0];
            IAnnotation newParent = leaderHandle.PreSelectedTag.Annotation;
            bool withoutArrow = newParent is IWeldingSymbol;

            // A parent inside a dimension presentation gets an external terminal point and the
            // leader keeps its parent; any other parent becomes the leader's parent before the old
            // point is deleted.
            bool useExternalTerminaleLeader = (newParent.GetParent<IDimensionPresentation>() != null);

            if (!useExternalTerminaleLeader)
              leader.Parent = newParent;
            // The flag is held only for the Delete call, by the using block.
            using (SetFlag setFlag = new SetFlag(TerminalLeaderPoint.SkipDeleteParent, true, true))
            {
              point.Delete();
            }

            if (useExternalTerminaleLeader)
            {
              PointOnAnnotation pointOn =
                new PointOnAnnotation(newParent, leaderHandle.PreSelectedTag.Tag);
              ExternalTerminalLeaderPoint.Create(leader, 0, AttachmentDirection.Right,
                LeaderTerminatorStyle.None, pointOn);
            }
            else
              ParentTerminalLeaderPoint.Create(leader, 0, AttachmentDirection.Right,
                LeaderTerminatorStyle.None, leaderHandle.PreSelectedTag.Tag);
            // Welding symbol parents get no start shoulder point.
            if (!withoutArrow)
              StartShoulderLeaderPoint.Create(leader);

            // if the actual points of the jogs are not projected into the plane the move transaction doesn't work properly
            IPlane annotationPlane = LeaderHelper.GetLeaderAnnotationPlane(leader);
            foreach (IJogLeaderPoint point2 in leader.GetChildren<IJogLeaderPoint>())
            {
              // project the point into the annotaiton plane
              Point3D point3D = annotationPlane.ProjectPoint(point2.Location).Point;
              point2.TrySetPoint(point3D);
            }
          }
        }
        else
        {
          if (annotation != null)
          {
            // Without a tag, the external geometry is required; with an annotation the leader also
            // needs at least two points, because the second may be a start shoulder that is
            // deleted with the start point.
            if (externalConnect == null)
              return;
            if (leader.Points.Count < 2)
              return;
            IAnnotationLeaderPoint startPoint = leader.Points[0];
            // Only a start shoulder point is deleted; any other second point becomes null here and
            // stays.
            IAnnotationLeaderPoint secondPoint = leader.Points[1] as IStartShoulderLeaderPoint;
            if (annotation.GetParent<IDimensionPresentation>() == null)
              // this is necessary because the drag cmd was maybe layed out on a sketch parent which is different from the annotation plane
              leader.Parent = leader.Parent.GetParent<IFramedEvaluation>();
            using (SetFlag setFlag = new SetFlag(TerminalLeaderPoint.SkipDeleteParent, true, true))
            {
              startPoint.Delete();
              if (secondPoint != null)
                secondPoint.Delete();
            }
            // The replacement external point uses the default terminator, unlike the tag branch,
            // which uses none.
            ExternalTerminalLeaderPoint.Create(leader, 0, AttachmentDirection.Right,
              LeaderTerminatorStyle.Default, externalConnect);
          }
          else
          {
            if (externalConnect == null)
              return;
            // With neither tag nor annotation, only the start terminator is redirected to the
            // geometry.
            LeaderHelper.TrySetExternalTerminalPoint(leader.StartTerminator, externalConnect);
          }
        }
      };
      ModifyAnnotationCommand command = new ModifyAnnotationCommand(Window, setDragger,
        Properties.Resources.MoveLeaderHookPoint);
      Window.Session.ApplyCommand(command);
      return true;
    }

    private bool CompleteCommand()
    {
      // The session command is completed only after a successful ApplyCommand; with a welding
      // symbol nothing is completed, yet the caller still changes state.
      if (ApplyCommand())
      {
        Window.Session.CompleteCommand(false);
        return true;
      }
      return false;
    }

    public override void MouseDown(ILine cursorRay)
    {
      if (!isClickDrag)
        isInDragMode = true;
      base.MouseDown(cursorRay);
    }

    /// <summary>
    /// Trace: press sets drag mode; a click then clears it and marks a click-drag, so moves keep
    /// updating; a second click finds drag mode off and completes the move.
    /// </summary>
    private void ProcessClick(ILine cursorRay)
    {
      if (isInDragMode)
      {
        isInDragMode = false;
        isClickDrag = true;
      }
      else
        CompletePointMovement(cursorRay);
    }

    public override void StartClick(ILine cursorRay)
    {
      ProcessClick(cursorRay);
    }

    public override void Click(ILine cursorRay)
    {
      ProcessClick(cursorRay);
    }

    private void CompletePointMovement(ILine cursorRay)
    {
      UpdateCursorPoint(cursorRay);
      CompleteCommand();

      // Both paths return to the initial state; a nested manager also leaves its nesting after
      // that move.
      if (manager.IsNested)
      {
        manager.MoveToState(new NoteLeaderToolInitialState(Window));
        manager.ExitNested();
      }
      else
        manager.MoveToState(new NoteLeaderToolInitialState(Window));
    }

    public override bool ProcessEscape()
    {
      // Both branches reset and abort alike; the result is false for a nested manager and true
      // otherwise.
      if (manager.IsNested)
      {
        manager.MoveToState(new NoteLeaderToolInitialState(Window));
        Session.Current.AbortCommand(false);
        return false;
      }
      else
      {
        manager.MoveToState(new NoteLeaderToolInitialState(Window));
        Session.Current.AbortCommand(false);
        return true;
      }
    }

    public bool IsVisible
    {
      get { return true; }
    }

    /// <summary>
    /// Only note handle boxes and targets that DerivedPointGeometryFactory accepts may be
    /// preselected while this filter is pushed.
    /// </summary>
    public bool IsValid(IEvaluation target, bool preselection)
    {
      return ((target is NoteHandleBox) || DerivedPointGeometryFactory.IsValid(target));
    }
  }
}
