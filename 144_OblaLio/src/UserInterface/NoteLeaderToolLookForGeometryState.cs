using OblaLio.Commands;
using OblaLio.SessionCore;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Properties;

using Point = OblaLio.Geometry.Point3D;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Tool state for drawing a leader: clicks on empty space add bend points, and a click on valid
  /// geometry creates the leader and returns to the initial state.
  /// </summary>
  internal class NoteLeaderToolLookForGeometryState : AbstractMouseInteractionHandler,IUIHandleState, IToolInternalState, ICustomRender, ISelectionPostFilter

  {
    private ILeaderWorkflowManager manager;
    private ICursorRay cursorRay;
    /// <summary>
    /// Bend points in click order, with the last entry used as the base for Shift ortho snapping
    /// and for the end point when Escape finishes the leader.
    /// </summary>
    private List<Point> clickPointList = new List<Point>();

    private Point cursorPt;
    private bool previewMode = false;
    private NoteLeaderHandle leaderHandle = null;
    private OblaLio.Collections.Set<IEvaluation> createdLeaders = new OblaLio.Collections.Set<IEvaluation>();
    private TagReference originalTagSelection = null;
    private TagReference previousPreselectedTag = null;
    private IPlane annotationPlane = null;                             // plane of the first created annotation
    /// <summary>
    /// Set inside the modify delegate when the leader is added from a derived start point, and read
    /// after the command completes to select the created leaders.
    /// </summary>
    private bool skipValidation;
    


    public NoteLeaderToolLookForGeometryState(IInteractionWindow window)
      : base(window)
    {
    }

    #region IToolInternalState Members
    public bool NeedsProtectionFromDisappearingPlane
    {
      get { return true; }
    }

    public void OnAnnotationPlaneAndParentGone()
    {
      // The state change happens before the abort so that the aborted command is not handled by
      // this state.
      manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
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

    #region Workflow state members
    public void Enter(ILeaderWorkflowManager manager)
    {
      this.manager = manager;
      Window.PushSelectionPostFilter(this);

      // With no selected annotation tag, the leader starts from a derived start point, so there is
      // no note to preview and no handle to add.
      if (manager.SelectedAnnotationTag == null)
        return;

      // Add a handle so that I can preview the leader attached to selected note box edge
      annotationPlane = LeaderHelper.GetAnnotationPlaneFromEvaluation(manager.SelectedAnnotationTag.Annotation);
      IList<TagReference> tagReferences = new List<TagReference>();
      tagReferences.Add(manager.SelectedAnnotationTag);
      if (manager.SelectedAnnotationTag.PairTagReference != null)
      {
        tagReferences.Add(manager.SelectedAnnotationTag.PairTagReference);
      }
      if (manager.SelectedAnnotationTag.DisambiguityTagReference != null)
      {
        tagReferences.Add(manager.SelectedAnnotationTag.DisambiguityTagReference);
        tagReferences.Add(manager.SelectedAnnotationTag.DisambiguityTagReference.PairTagReference);
      }

      leaderHandle = new NoteLeaderHandle(
        Window.ActiveTool,
        Window.RootContext,
        manager.SelectedAnnotationTag.Annotation,
        new AnnotationData(tagReferences), manager);
      leaderHandle.IsEnabled = true;

      // Kept so that later preselection can switch between the original tag, its pair and their
      // disambiguity references.
      originalTagSelection = manager.SelectedAnnotationTag;
    }

    public void Exit(ILeaderWorkflowManager manager)
    {
      Window.PopSelectionPostFilter(this);
      if (leaderHandle != null)
      {
        leaderHandle.IsEnabled = false;
      }
      manager.Reset();
      // Rendering is removed after the manager reset, so the handle site still sees this state as
      // the handle being removed.
      RemoveRendering();
    }
    #endregion

    #region Preview methods
    private bool IsCurrentGestureSame(Point basePoint)
    {
      Direction leaderDir = (cursorPt - basePoint).Direction;

      // Get the normal at the selection point from the selected annotation
      Direction noteNormal;
      // The return value is ignored, so a failed evaluation leaves the normal at its default
      // value.
      manager.SelectedAnnotationTag.Annotation.TryEvaluateNormal(manager.SelectedAnnotationTag.Tag, out noteNormal);

      // In the case of note handle boxes, the normal returned above is away from the note face
      // Hence the normal used to calculate the dot product using Annotations.LeaderHelper.GetDirectionOrientation
      return LeaderHelper.GetDirectionOrientation(leaderDir, noteNormal);
    }

    /// <summary>
    /// True only when an underline preview is possible and the cursor points against the note
    /// normal from the inner point.
    /// </summary>
    private bool PreviewInsideNote(IAnnotationConnectPointTag tag, ICursorRay ray, INoteHandleBox handleBox, Point tagInnerPoint)
    {
      if (!NoteLeaderHandle.CanPreviewUnderline(tag, ray, handleBox))
        return false;

      if (!IsCurrentGestureSame(tagInnerPoint))
      {
        return true;
      }

      return false;
    }
    #endregion

    #region Overiden methods from AbstractMouseInteractionHandler
    /// <summary>
    /// Switches the selected attach tag between an original tag and its pair's disambiguity as the
    /// cursor crosses overlapping attach points. previousPreselectedTag stops the selection from
    /// flipping back on every mouse move.
    /// </summary>
    private void ImplementKissPrinciple()
    {
      if (leaderHandle == null)
        return;

      TagReference kissedAttachingPointTag = leaderHandle.PreSelectedTag;

      if (kissedAttachingPointTag == null)
      {
        previousPreselectedTag = null;
        return;
      }

      // If the previous preselected point contains the current
      // preselection item return
      if (leaderHandle.PreselectionHitListContains(previousPreselectedTag))
        return;

      // If the original selection's pair exist in the 
      // current selection list then we had selected the pair
      // and are now trying to select the original
      // hence switch to the pair's disambiguity
      if (leaderHandle.PreselectionHitListContains(originalTagSelection.PairTagReference))
      {
        manager.SelectedAnnotationTag = originalTagSelection.DisambiguityTagReference;
        previousPreselectedTag = kissedAttachingPointTag;
        return;
      }

      // Vice versa
      // first condition evaluates true if this is the second mouse move
      // second condition evaluates true if this is the initial
      if (manager.SelectedAnnotationTag != originalTagSelection
        && leaderHandle.PreselectionHitListContains(originalTagSelection))
      {
        // Assumes the original selection has a pair with a disambiguity reference. A null pair
        // would throw here.
        manager.SelectedAnnotationTag = originalTagSelection.PairTagReference.DisambiguityTagReference;
        previousPreselectedTag = kissedAttachingPointTag;
      }
    }

    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      if (eventArgs != null && eventArgs.Button == MouseButtons.Middle)
        return;

      this.cursorRay = cursorRay;
      UpdateCursorPoint(cursorRay.Ray);

      // The preview inside the note is only worked out before the first bend point is clicked.
      if (clickPointList.Count == 0 && manager.SelectedAnnotationTag != null)
      {
        ImplementKissPrinciple();
        previewMode = PreviewInsideNote(
                        manager.SelectedAnnotationTag.Tag,
                        cursorRay,
                        manager.SelectedAnnotationTag.HandleBox,
                        manager.SelectedAnnotationTag.InnerPoint);
      }
      ApplyCommand(cursorRay.Ray, true);
      // Removing and re-adding the handle forces a redraw with the new cursor point.
      RemoveRendering();
      AddRendering();
    }
    
    private void UpdateCursorPoint(ILine ray)
    {
      if (ray == null)
      {
        ray = Window.ActiveView.CursorRay.Ray;
      }

      IPlane overridePlane = null;
      if (annotationPlane != null)
      {
        overridePlane = annotationPlane;
      }
      else
      {
        // Get the appropriate annotation plane
        overridePlane = manager.TryGetAnnotationPlane();
      }
      
      // With no plane, cursorPt keeps its previous value.
      if (overridePlane == null)
        return;
      overridePlane.TryGetPointInPlane(ray, out cursorPt);

      // change the cursorPoint to a preselection point while dragging
      if (CurrentContext.PreselectionHit != null && !CurrentContext.PreselectionHit.IsEmpty)
      {
        // A preselection hit overrides the plane point, so the leader snaps to the highlighted
        // geometry.
        cursorPt = CurrentContext.PreselectionHit.ApproximatePoint;
      }

      // Ortho snapping uses the last bend point or, before any click, the manager's first pick
      // point as the base.
      if (ModifierKeyHelper.IsPressed(Keys.Shift))
      {
        cursorPt = NoteLeaderToolDragCreatePointState.GetOrthoPoint(overridePlane, cursorPt, clickPointList.Count > 0 ? clickPointList[clickPointList.Count - 1] : manager.FirstPickPoint);
      }
    }

    private IDerivedPointGeometry TryGetExternalConnectGeometry(ILine cursorRay,
      bool useCurrent)
    {
      UpdateCursorPoint(cursorRay);

      // The leader ends at the cursor, attached to the preselection unless Shift is held, in which
      // case it uses a free point.
      if (useCurrent) // If this is the first click, consider LeaderStart to be the cursor position
      {
        return DerivedPointGeometryFactory.TryCreatePointGeometry(
                  ModifierKeyHelper.IsPressed(Keys.Shift) ? null : CurrentContext.Preselection, cursorPt);
      }
      else // In the case of LeaderStart not being the cursor position, use the last click point
      {
        // With no click points this falls back to the origin.
        return DerivedPointGeometryFactory.TryCreatePointGeometry(
                  null,
                  clickPointList.Count > 0 ? clickPointList[clickPointList.Count - 1] : Point.Origin);
      }
    }

    private bool ApplyCommand(ILine ray, bool useCurrent)
    {
      IDerivedPointGeometry externalConnect = TryGetExternalConnectGeometry(ray, useCurrent);
      if (externalConnect == null)
      {
        return false;
      }
      // Reset before each apply, because the delegate sets this flag only when it runs.
      this.skipValidation = false;
      ModifyAnnotationCommand command = new ModifyAnnotationCommand(
                        Window,
                        Resources.CreateNoteLeader);
      ModifyAnnotationDelegate mod = delegate(ModifyAnnotationCommand cmd)
      {
        ILeader leader = null;
        int leaderOffset = 0;

        if (manager.DerivedStartPointGeometry != null)
        {
          // These guards return from the delegate only, so ApplyCommand still returns true with no
          // leader added.
          if (!manager.AnnotationPlaneAndParentAvailable)
            return;
          if (!manager.CanModifyObject(manager.TryGetAnnotationParent()))
            return;

          leader = LeaderHelper.AddLeader(
                      manager.TryGetAnnotationParent(),
                      manager.DerivedStartPointGeometry,
                      externalConnect,
                      LeaderTerminatorStyle.None,
                      LeaderTerminatorStyle.Default,
                      false);
          skipValidation = true;
        }
        else
        {
          if (!manager.CanModifyObject(manager.SelectedAnnotationTag.Annotation))
            return;
          IDimensionPresentation dimPres = manager.SelectedAnnotationTag.Annotation.GetParent<IDimensionPresentation>();

          if (dimPres != null) // This is for all the dimension based notes
          {
            IFramedEvaluation parentFramedEvaluation = dimPres.GetParent<IFramedEvaluation>();
            IDerivedPointGeometry startingPoint = new PointOnAnnotation(
                                                    manager.SelectedAnnotationTag.Annotation,
                                                    manager.SelectedAnnotationTag.Tag);
            leader = LeaderHelper.AddLeader(
                                      parentFramedEvaluation,
                                      startingPoint,
                                      externalConnect, true);
          }
          else // This option is for weldSymbol and GDT symbol
          {
            bool isWeldOrGdtSymbol = manager.SelectedAnnotationTag.Annotation is IWeldingSymbol;
            // These types of notes don't have terminators and hence the extra leaderOffset value of 1
            // the offset converts jog indices to point indices
            leaderOffset = isWeldOrGdtSymbol? 1:0;
            leader = LeaderHelper.AddLeader(
                                      manager.SelectedAnnotationTag.Annotation, // Adding to note
                                      manager.SelectedAnnotationTag.Tag, // The selected element pointer
                                      externalConnect,
                                      !isWeldOrGdtSymbol); // Add terminator only for non weld and non gdt elements
          }
        }

        // When the end is the last click point, that point is the terminal and is not also added
        // as a jog.
        int numPoints = useCurrent ? clickPointList.Count : clickPointList.Count - 1;
        // During the creation of non note leaders, the index count is 2.
        // Furthermore while creating leader based from notes, the value is 2 the first time
        // and 1 for the second and third time
        // Hence we need an extra offset for cases where the leader will strat from indes 2
        int leaderOffsetIndex = (manager.DerivedStartPointGeometry != null) ? 1 :2;
        leaderOffsetIndex -= leaderOffset;

        IPlane jogPlane = annotationPlane == null ? manager.TryGetAnnotationPlane() : annotationPlane;
        for (int i = 0; i < numPoints; i++)
        {
          Point p = clickPointList[i];
          // Click points are projected so every jog lies on the annotation plane.
          p = jogPlane.ProjectPoint(p).Point;
          IJogLeaderPoint newJog;
          // AddJog is called even when leader is null, because the guard on the next statement
          // comes only afterwards.
          LeaderHelper.AddJog(leader, i + leaderOffsetIndex, p, out newJog);
        }
        if (leader != null)
        {
          AppearanceHelper.SetLayer(leader, Window.RootContext.CurrentLayer);
        }

        command.CreatedLeader = leader;
        // Cleared first, so the set only ever holds the leader from the latest apply.
        this.createdLeaders.Clear();
        this.createdLeaders.Add(leader);
      };

      command.ModifyDelegate = mod;
      Window.Session.ApplyCommand(command);
      // Set after ApplyCommand, so it holds the flag value from the delegate run that just
      // finished.
      command.SkipValidation = skipValidation;
      return true;
    }

    private bool CompleteCommand(ILine ray, bool useCurrent)
    {
      bool result = false;
      // Each completed leader is made under the root part, and the previous active part is
      // restored even when apply fails.
      manager.SetActivePartRootPart();                           // makes sure each click adds another group of leaders
      if (ApplyCommand(ray, useCurrent))
      {
        Window.Session.CompleteCommand();
        clickPointList.Clear();
        result = true;
      }
      manager.RestoreActivePart();
      if (skipValidation)
        CurrentContext.Selection = createdLeaders;
      return result;
    }

    public override bool DoubleClick(MouseEventArgs e)
    {
      base.DoubleClick(e);
      bool result = false;
      if (clickPointList.Count > 0)
      {
        // A double click also delivers a click first, so the duplicate bend point it added is
        // dropped before completing.
        clickPointList.RemoveAt(clickPointList.Count - 1);
        result = CompleteCommand(cursorRay?.Ray, true);
      }
      else
      {
        Session.Current.AbortCommand();
      }

      if (manager.IsNested)
      {
        manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
        manager.ExitNested();
        return result;
      }
      manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
      return result;
    }

    void ProcessClick(ILine cursorRay)
    {
        this.RemoveRendering();
        UpdateCursorPoint(cursorRay);

        // Clicking valid geometry finishes the leader. Otherwise the click only adds a bend point.
        if (DerivedPointGeometryFactory.IsValid(CurrentContext.Preselection))
        {
          this.CompleteCommand(cursorRay, true);
          if (manager.IsNested)
          {
            manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
            manager.ExitNested();
            return;
          }
          manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
          return;
        }
        clickPointList.Add(cursorPt);
    }

    public override void StartClick(ILine cursorRay)
    {
        ProcessClick(cursorRay);
    }

    public override void Click(ILine cursorRay)
    {
        ProcessClick(cursorRay);
    }

    public override void EndDrag(ILine cursorRay)
    {
        ProcessClick(cursorRay);
    }
    #endregion
    #region ICustomrender methods
    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      if (cursorRay == null || manager.SelectedAnnotationTag == null)
        return false;

      return previewMode && NoteLeaderHandle.RenderRubberbandPreviewInsideNote(
              render,
              pixelSize, highLight,
              manager.SelectedAnnotationTag.Annotation,
              manager.SelectedAnnotationTag.Tag,
              cursorPt);
    }

    #endregion


    #region ISelectionPostFilter Members
    /// <summary>
    /// Only geometry that can be turned into a derived point is selectable while this state is
    /// active.
    /// </summary>
    public bool IsValid(IEvaluation target, bool preselection)
    {
      return DerivedPointGeometryFactory.IsValid(target);
    }
    #endregion
    public override bool ProcessEscape()
    {
      bool breakChain = false;

      if (clickPointList.Count != 0)
      {
        // Escape with bend points finishes the leader at the last bend point instead of at the
        // cursor.
        CompleteCommand(cursorRay?.Ray, false);
        breakChain = true;
      }

      if (manager.IsNested)
      {
        manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
        // From start if we break chain (due to Escape key being pressed) we should
        // abort default tool also to finish the leader with the current events
        if ((clickPointList.Count == 0) && (!breakChain))
        {
          Session.Current.AbortCommand();
        }
        else
        {
          manager.ExitNested();
        }
        return false;
      }
      manager.MoveToState(new NoteLeaderToolInitialState(this.Window));
      // From start if we break chain (due to Escape key being pressed) we should
      // abort default tool also to finish the leader with the current events
      if ((clickPointList.Count == 0) && (!breakChain))
      {
        Session.Current.AbortCommand();
      }
      return true;
      
    }

  }
}
