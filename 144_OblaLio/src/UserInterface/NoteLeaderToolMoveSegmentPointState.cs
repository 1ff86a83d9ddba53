/*
 * Drags one segment of an existing leader. Enter takes the leader from the manager, picks its
 * annotation plane (falling back to the manager's plane) and looks up a parent annotation. Each
 * mouse move projects the cursor onto that plane and applies a ModifyAnnotationCommand whose
 * delegate, DragSegment, shifts points by the offset from the manager's first pick point. A click
 * or the end of a drag applies and completes the command and returns to the initial state, while
 * Escape aborts it.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.SessionCore;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Point = OblaLio.Geometry.Point3D;
using Vector = OblaLio.Geometry.Vector;

namespace OblaLio.UserInterface
{
  internal class NoteLeaderToolMoveSegmentPointState : AbstractMouseInteractionHandler, IUIHandleState, IToolInternalState, ICustomRender, ISelectionPostFilter
  {
    private ILeaderWorkflowManager manager;
    private Point cursorPt;
    private ICursorRay cursorRay;
    /// <summary>
    /// isInDragMode is set by the first mouse-down and makes mouse moves only record the ray; the
    /// click that follows clears it and sets isClickDrag, so later mouse-downs no longer turn drag
    /// mode on.
    /// </summary>
    private bool isInDragMode = false;
    private bool isClickDrag = false;
    private ILeader leader;
    private IAnnotation parentAnnotation = null;
    private IPlane annotationPlane = null;

    #region IToolInternalState Members
    public bool NeedsProtectionFromDisappearingPlane
    {
      get { return false; }
    }

    /// <summary>
    /// Leaves this state for the initial state and aborts the running command.
    /// </summary>
    public void OnAnnotationPlaneAndParentGone()
    {
      manager.MoveToState(new NoteLeaderToolInitialState(Window));
      Session.Current.AbortCommand();
    }
    #endregion

    #region IUIHandleState Members

    public bool CanAcceptHandleMessages
    {
      get { return false; }
    }

    #endregion

    #region IUIHandleState Members


    public bool? PreselectionWhileDragging
    {
      get { return null; }
    }

    #endregion

    public NoteLeaderToolMoveSegmentPointState(IInteractionWindow window)
      : base(window)
    {
    }

    #region IUIHandleState Members


    public void RemoveRendering()
    {
      ((IHandleSite)Window.ActiveTool).RemoveHandle(this);
      
    }

    public void AddRendering()
    {
      ((IHandleSite)Window.ActiveTool).AddHandle(this);
    }
    #endregion

    #region AbstractMouseInteractionHandler Methods
    /// <summary>
    /// Only the first press, before any click-drag has started, enters drag mode.
    /// </summary>
    public override void MouseDown(ILine cursorRay)
    {
      if (!isClickDrag)
        isInDragMode = true;
      base.MouseDown(cursorRay);
    }
    /// <summary>
    /// The click that ends the first press only switches to click-drag mode, so the segment then
    /// follows the cursor; the next click completes the movement and removes the custom rendering.
    /// </summary>
    void ProcessClick(ILine cursorRay)
    {
      if (isInDragMode)
      {
        isInDragMode = false;
        isClickDrag = true;
        return;
      }
      CompleteJogMovement();
      RemoveRendering();
    }

    public override void StartClick(ILine cursorRay)
    {
      ProcessClick(cursorRay);
    }

    public override void Click(ILine cursorRay)
    {
      ProcessClick(cursorRay);
    }
    #endregion

    /// <summary>
    /// Uses the leader's own annotation parent if there is one; otherwise, when the leader's parent
    /// point is an external terminal point that refers to a point on an annotation, resolves that
    /// annotation's moniker in the leader's context. If neither applies, parentAnnotation stays
    /// null and DragSegment moves leader points instead of an annotation.
    /// </summary>
    private void TryGetParentAnnotation()
    {
      parentAnnotation = leader.GetParent<IAnnotation>();

      ITerminalLeaderPoint pt;
      if (parentAnnotation == null && LeaderHelper.TryFindParentPoint(leader, out pt))
      {
        IExternalTerminalLeaderPoint extPt = pt as IExternalTerminalLeaderPoint;
        if (extPt != null)
        {
          IDerivedPointOnAnnotation derPt = extPt.PointReference as IDerivedPointOnAnnotation;
          if (derPt != null)
          {
            parentAnnotation = ((IAnnotation)(derPt.AnnotationMoniker.Resolve(leader.Context)));
          }
        }
      }
    }

    #region ILeaderWorkflowState Members
    /// <summary>
    /// The selection post filter pushed here is popped again in Exit.
    /// </summary>
    public void Enter(ILeaderWorkflowManager manager)
    {
      Window.PushSelectionPostFilter(this);
      this.manager = manager;

      leader = manager.DraggedLeader;
      // A leader without its own annotation plane uses the plane the manager provides.
      annotationPlane = LeaderHelper.GetLeaderAnnotationPlane(leader);
      if (annotationPlane == null)
      {
        annotationPlane = manager.TryGetAnnotationPlane();
      }

      TryGetParentAnnotation();
    }

    public void Exit(ILeaderWorkflowManager manager)
    {
      Window.PopSelectionPostFilter(this);
      RemoveRendering();
      
    }
    #endregion

    #region ISelectionPostFilter Members
    /// <summary>
    /// Rejects every target, so nothing can be preselected or selected while a segment is dragged.
    /// </summary>
    public bool IsValid(IEvaluation target, bool preselection)
    {
      return false;
    }

    #endregion
    #region AbstractMouseInteractionHandler Methods
    /// <summary>
    /// Re-applies the command for the new cursor point and then removes and re-adds this handler's
    /// rendering so the preview is redrawn.
    /// </summary>
    private void DoDrag(ICursorRay cursorRay)
    {
      annotationPlane.TryGetPointInPlane(cursorRay.Ray, out cursorPt);
      ApplyCommand(cursorRay.Ray);
      this.RemoveRendering();
      this.AddRendering();
    }
    /// <summary>
    /// The ray is always stored, so MouseMoved and CompleteJogMovement can use it even while moves
    /// are ignored in drag mode.
    /// </summary>
    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      this.cursorRay = cursorRay;
      if (isInDragMode)
      {
        return;
      }
      DoDrag(cursorRay);
    }

    /// <summary>
    /// Replays the drag with the last ray from OnMouseMove, so nothing happens before the first
    /// mouse move.
    /// </summary>
    public override bool MouseMoved(ILine cursorRay)
    {
      if (this.cursorRay != null)
        DoDrag(this.cursorRay);
      return false;
    }
    public override void EndDrag(ILine cursorRay)
    {
      base.EndDrag(cursorRay);
      CompleteJogMovement();
      RemoveRendering();
    }
    #endregion

    #region ICustomrender methods
    /// <summary>
    /// Draws the dragged segment as a solid black line between the polyline points at
    /// DraggedSegmentEndPointIndex minus one and DraggedSegmentEndPointIndex; with index 2 it joins
    /// polyline[1] and polyline[2]. The index must therefore be at least 1.
    /// </summary>
    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      if (leader == null)
        return false;

      var leaderDrawSettings = DetailSettingsHelper.GetSettings(leader);

      int index1 = manager.DraggedSegmentEndPointIndex - 1;
      int index2 = manager.DraggedSegmentEndPointIndex;

      Point[] polyline = leader.GetPolyline();
      bool useLineWeight = render.IsLineWeightEnabled;
      double lineWeight;
      double? overrideLineWeight;
      double tipExtension;
      LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, leader, render as IHasVisualOverride, null, false, out lineWeight, out overrideLineWeight, out tipExtension);
      // Line weight is turned off when the renderer has it disabled or the effective weight is
      // zero.
      if (!useLineWeight || Accuracy.LengthIsZero(lineWeight))
      {
        lineWeight = 0;
        useLineWeight = false;
      }
      render.DrawAnnotationLines(SystemLineStyleId.SystemSolidId,
                  new Geometry.Point3D[][][] { new Geometry.Point3D[][] {
                                    new Geometry.Point3D[] {
                                        polyline[index1],
                                        polyline[index2]
                                    }
                           }
                  }, false, useLineWeight, lineWeight, overrideLineWeight, Color.Black, SelectionStyle.Primary);
      return false;
    }

    #endregion

    #region Command creation methods
    /// <summary>
    /// Works out the offset as cursorPt minus FirstPickPoint; with a first pick at (0,0,0) and the
    /// cursor at (5,2,0), every point this method moves gets (5,2,0) added.
    /// </summary>
    private void DragSegment(ModifyAnnotationCommand cmd)
    {
      if (!manager.CanModifyObject(leader))
        return;
      int index1 = manager.DraggedSegmentEndPointIndex - 1;
      int index2 = manager.DraggedSegmentEndPointIndex;
      //do not allow dragging the attachment point of a leader moved via manipulator dragging
      IDerivedPointGeometry derivedPointGeometry;
      // The last point of the leader stays put when it is an external terminal point attached to
      // geometry other than a free point.
      if (LeaderHelper.IsExternalTerminalPoint(leader.Points[index2], out derivedPointGeometry)
        && index2 == leader.Points.Count - 1
        && !(derivedPointGeometry is FreePoint))
        return;

      Vector vec = cursorPt - manager.FirstPickPoint;
      IAbstractJogLeaderPoint j = leader.Points[index2] as IAbstractJogLeaderPoint;
      ITerminalLeaderPoint t = leader.Points[index2] as ITerminalLeaderPoint;

      IAbstractJogLeaderPoint jPrev = leader.Points[index1] as IAbstractJogLeaderPoint;
      ITerminalLeaderPoint tPrev = leader.Points[index1] as ITerminalLeaderPoint;


      // Notes and Dimensions
      if (parentAnnotation != null)
      {
        // Secondary jog
        if (index2 == 2)
        {
          // Dragging segment 2 of an annotation's leader moves the whole annotation by the offset
          // and also moves the segment's end point, as a jog or as a free terminal point.
          DragAnnotationCommand dragAnnotationCommand = new DragAnnotationCommand(vec, new IAnnotation[] { parentAnnotation });
          Window.Session.ExecuteCommand(dragAnnotationCommand);

          if (j != null)
          {
            j.TrySetPoint(j.Location + vec);
          }
          else if (t != null)
          {
            LeaderHelper.TrySetExternalTerminalPoint(t, new FreePoint((t.Location + vec)));
          }
          return;
        }
        // Primary jog
        else if (index2 == 1)
        {
          // Dragging segment 1 only moves the parent annotation.
          DragAnnotationCommand dragAnnotationCommand = new DragAnnotationCommand(vec, new IAnnotation[] { parentAnnotation });
          Window.Session.ExecuteCommand(dragAnnotationCommand);
          return;
        }
      }

      // A jog end point is moved directly; a terminal end point is replaced by a free point at its
      // location plus the offset.
      if (j != null)
      {
        j.TrySetPoint(j.Location + vec);
      }
      else if (t != null)
      {
        // Point locations are captured before the terminal moves, so the other jogs can be put
        // back where they were after the leader updates.
        IList<Point> jogPoints = ListHelper.ConvertAll<IAnnotationLeaderPoint, Point>(leader.Points, pt => pt.Location);
        LeaderHelper.TrySetExternalTerminalPoint(t, new FreePoint((t.Location + vec)));

        // In the case of attachment movement, there is a need to move all the jogs in the same direction as the attachment
        if (index2 == leader.Points.Count - 1)
        {
          // When the leader's last point is dragged and the point before it is a jog, the terminal
          // and leader are updated first, then that jog moves by the offset and every other jog is
          // reset to its captured location, so only the dragged segment moves.
          if (jPrev != null)
          {
            // First update the point to find the new points
            t.Update();
            leader.Update();
            // Move the previous node in the same direction.
            jPrev.TrySetPoint(jPrev.Location + vec);

            // Update the other jog points as well
            for (int i = 0; i < leader.Points.Count - 1; i++)
            {
              IAbstractJogLeaderPoint j2 = leader.Points[i] as IAbstractJogLeaderPoint;
              if (j2 != null && j2 != leader.Points[index1])
              {
                j2.TrySetPoint(jogPoints[i]);
              }
            }
            return;
          }
        }
      }
      // In every other case that reaches this point the start point of the segment also moves by
      // the offset, so the whole segment is translated.
      if (jPrev != null)
      {
        jPrev.TrySetPoint(jPrev.Location + vec);
        return;
      }
      else if (tPrev != null)
      {
        LeaderHelper.TrySetExternalTerminalPoint(tPrev, new FreePoint((tPrev.Location + vec)));
      }
    }

    private void ApplyCommand(ILine cursorRay)
    {
      // Each call builds a new command around DragSegment, which reads cursorPt and manager state
      // when the session applies it.
      ModifyAnnotationCommand cmd = new ModifyAnnotationCommand(Window, DragSegment, Resources.MoveLeaderJogPoint);
      Window.Session.ApplyCommand(cmd);
    }

    /// <summary>
    /// Applies the command once more with the latest cursor point before completing it.
    /// </summary>
    private bool CompleteCommand(ILine cursorRay)
    {
      ApplyCommand(cursorRay);
      Window.Session.CompleteCommand();
      return true;
    }

    /// <summary>
    /// After completing, this always returns to the initial state and also leaves nested mode when
    /// the manager is nested.
    /// </summary>
    private void CompleteJogMovement()
    {
      // cursorRay stays null when no mouse move has happened yet in this state; then no command
      // has been applied and cursorPt is unset, so there is nothing to complete.
      if (cursorRay != null)
        CompleteCommand(cursorRay.Ray);
      if (manager.IsNested)
      {
        manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
        manager.ExitNested();
        return;
      }
      manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
    }
    #endregion

    #region AbstractMouseInteractionHandler Methods
    /// <summary>
    /// Both branches go back to the initial state and abort the command; the result is false when
    /// nested and true otherwise.
    /// </summary>
    public override bool ProcessEscape()
    {
      if (manager.IsNested)
      {
        manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
        Session.Current.AbortCommand();
        return false;
      }
      manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
      Session.Current.AbortCommand();
      return true;
    }
    #endregion
  }

}
