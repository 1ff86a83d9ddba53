/*
 * Routes every mouse, escape, selection-permission and render call from the interaction window to
 * a current center-line state object, so the state alone decides how input is handled. One
 * constructor starts in the initial state with a tool, while TryCreate starts directly in the
 * extension-handle drag state, using the preselection hit's approximate point as the pick point.
 * States are swapped only through MoveToState, which exits the old state, remembers it as the
 * previous state and enters the new one with this manager. Disabling exits the current state and
 * flags it, so the next move does not exit it again. PickPoint, DraggedExtensionHandle and the
 * annotation plane are shared with the states through the manager interface.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using LineAppearance = OblaLio.LineAppearance;
namespace OblaLio.UserInterface
{
  public class CenterLineWorkflowManager : AbstractMouseInteractionHandler, ICustomRender,
                                           ICenterLineWorkflowManager
  {
    /// <summary>
    /// Target of every forwarded call; both constructors assign it through MoveToState, so it is
    /// only null before that first move.
    /// </summary>
    private ICenterLineStateHandle currentState;
    private ICenterLineStateHandle previousState;
    private CenterLineTool tool;
    private Point3D pickPoint;
    private ICenterLineExtensionHandle draggedExtensionHandle;
    /// <summary>
    /// Set when disabling has already called Exit on the current state, so MoveToState skips a
    /// second Exit; the next move clears it.
    /// </summary>
    private bool currentStateExited;

    public CenterLineWorkflowManager(IInteractionWindow window, CenterLineTool tool)
      : base(window)
    {
      this.tool = tool;
      MoveToState(new CenterLineToolInitialState(window));
    }

    /// <summary>
    /// Returns null when either argument is missing or the window has no non-empty preselection
    /// hit; otherwise the manager begins in the drag state rather than the initial state.
    /// </summary>
    public static CenterLineWorkflowManager TryCreate(IInteractionWindow window,
      ICenterLineExtensionHandle extHandle)
    {
      if (window == null || extHandle == null)
        return null;
      SelectionHit hit = window.RootContext.PreselectionHit;
      if (hit == null || hit.IsEmpty)
        return null;
      return new CenterLineWorkflowManager(window, extHandle, hit.ApproximatePoint);
    }

    private CenterLineWorkflowManager(IInteractionWindow window, ICenterLineExtensionHandle extHandle,
      Point3D pickPoint)
      : base(window)
    {
      // Both values are assigned before MoveToState, so they already hold when the drag state's
      // Enter is called with this manager.
      DraggedExtensionHandle = extHandle;
      PickPoint = pickPoint;
      MoveToState(new CenterLineToolDragExtensionHandleState(window));
    }

    public CenterLineTool Tool
    {
      get { return tool; }
    }

    public override bool IsEnabled
    {
      get { return base.IsEnabled; }

      // Disabling exits the current state without entering another one; enabling never resumes
      // that state but enters a fresh initial state.
      set
      {
        base.IsEnabled = value;
        if (!value)
        {
          CurrentState.Exit(this);
          currentStateExited = true;
        }
        else
          MoveToState(new CenterLineToolInitialState(Window));
      }
    }

    #region ICenterLineWorkflowManager Members

    public Point3D PickPoint
    {
      get { return pickPoint; }
      set { pickPoint = value; }
    }

    public ICenterLineExtensionHandle DraggedExtensionHandle
    {
      get { return draggedExtensionHandle; }
      set { draggedExtensionHandle = value; }
    }

    public IPlane TryGetAnnotationPlane()
    {
      // Falls back to the XY plane when no dynamic datum annotation plane is found, so states
      // always receive a plane from here.
      IPlane result = DynamicDatumTool.GetAnnotationPlane(Window);
      if (result == null)
        return Plane.PlaneXY;
      return result;
    }

    #endregion

    public override void Click(ILine cursorRay)
    {
      // Every input handler below passes its arguments unchanged to the current state and returns
      // that state's result.
      CurrentState.Click(cursorRay);
    }

    public override void MouseDown(ILine cursorRay)
    {
      CurrentState.MouseDown(cursorRay);
    }

    public override bool MouseMoved(ILine cursorRay)
    {
      return CurrentState.MouseMoved(cursorRay);
    }

    public override bool AbortMouseOperation()
    {
      return CurrentState.AbortMouseOperation();
    }

    public override bool DoubleClick(MouseEventArgs e)
    {
      return CurrentState.DoubleClick(e);
    }

    public override void EndDrag(ILine cursorRay)
    {
      CurrentState.EndDrag(cursorRay);
    }

    public override void StartClick(ILine cursorRay)
    {
      CurrentState.StartClick(cursorRay);
    }

    public override void OnMouseMove(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
    {
      CurrentState.OnMouseMove(eventArgs, cursorRay);
    }

    public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
    {
      return CurrentState.GetRendering(render, pixelSize);
    }

    public override ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize,
      out LineAppearance renderingType)
    {
      return CurrentState.GetRendering(render, pixelSize, out renderingType);
    }

    public bool AllowBodySelection
    {
      get { return CurrentState.AllowBodySelection; }
    }

    public bool AllowSketchSelection
    {
      get { return CurrentState.AllowSketchSelection; }
    }

    public ICenterLineStateHandle CurrentState
    {
      get { return currentState; }
      set { currentState = value; }
    }

    public ICenterLineStateHandle PreviousState
    {
      get { return previousState; }
      set { previousState = value; }
    }

    #region public members

    public void MoveToState(ICenterLineStateHandle newState)
    {
      // The previous state is exited before the new one is entered, unless disabling already exited
      // it; PreviousState keeps the exited state and is null after the first move.
      if (CurrentState != null && !currentStateExited)
        CurrentState.Exit(this);
      currentStateExited = false;
      PreviousState = CurrentState;
      CurrentState = newState;
      // Enter runs after CurrentState and PreviousState are updated, so code inside Enter that
      // queries the manager already sees the new state.
      newState.Enter(this);
    }

    public override bool ProcessEscape()
    {
      return CurrentState.ProcessEscape();
    }

    #endregion

    #region ICustomRender Members

    public bool Render(IGraphics render, double pixelSize, bool highLight)
    {
      return CurrentState.Render(render, pixelSize, highLight);
    }

    #endregion
  }
}
