/*
 * Handles mouse input while an extension handle of a progressive dimension is being dragged.
 * Pressing and moving the mouse project the cursor ray onto the manager's annotation plane and
 * apply a ModifyAnnotationCommand. Ending the drag applies and completes that command and, on
 * success, returns to the initial state. Clicks, double clicks and Escape abort the session
 * command and return to the initial state. While active, this object is pushed as the selection
 * post filter, and its IsValid rejects every target.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Windows.Forms;

namespace OblaLio.UserInterface {
  public class ProgressiveDimensionsToolDragExtensionHandleState : AbstractMouseInteractionHandler, IProgressiveDimensionsStateHandle, ICustomRender, ISelectionPostFilter {
    private IProgressiveDimensionsWorkflowManager manager;
    private Point3D cursorPosition;
    private ILine currentCursorRay;
    public ProgressiveDimensionsToolDragExtensionHandleState(IInteractionWindow window) : base(window) {
    }

    /// <summary>
    /// Called when the AnnotationParent and/or the AnnotationPlane are gone.
    /// </summary>
    public void OnAnnotationPlaneAndParentGone() {
      // Switches state before aborting, the reverse of Abort below, which aborts first.
      manager.MoveToState(new ProgressiveDimensionsToolInitialState(base.Window));
     global::OblaLio.UserInterface.Session.Current.AbortCommand(false, false);
    }

    /// <summary>
    /// Must run before any mouse event, since Refresh, UpdateCursorPoint and GotoInitialState use
    /// the stored manager.
    /// </summary>
    public void Enter(IProgressiveDimensionsWorkflowManager manager) {
      this.manager = manager;
      base.Window.PushSelectionPostFilter(this, true);
    }

    public void Exit(IProgressiveDimensionsWorkflowManager manager) {
      // Pops the filter pushed in Enter, keeping the window's filter stack balanced.
      base.Window.PopSelectionPostFilter(this, true);
    }

    public override bool DoubleClick(MouseEventArgs e) {
      this.Abort();
      return true;
    }

    public override void StartClick(ILine cursorRay) {
      this.Abort();
    }

    public override void MouseDown(ILine cursorRay) {
      this.Refresh(cursorRay);
    }

    public override bool MouseMoved(ILine cursorRay) {
      this.Refresh(cursorRay);
      return false;
    }

    /// <summary>
    /// Only the end of a drag commits; the state is left only if both the apply and the completion
    /// succeed.
    /// </summary>
    public override void EndDrag(ILine cursorRay) {
      CompleteNoteMovement();
    }

    public override bool AbortMouseOperation() {
      return base.AbortMouseOperation();
    }

    private void Refresh(ILine cursorRay) {
      UpdateCursorPoint(cursorRay);
      ApplyCommand();
    }

    private void Abort() {
      global::OblaLio.UserInterface.Session.Current.AbortCommand(false, false);

      GotoInitialState();
    }
    private void GotoInitialState() {

      manager.MoveToState(new ProgressiveDimensionsToolInitialState(base.Window));
    }

    private void CompleteNoteMovement() {
      if (CompleteCommand()) {
        GotoInitialState();
      }
    }

    private void DragExtensionHandleComplex(ModifyAnnotationCommand cmd)
    {
     
    }

    private bool ApplyCommand() {
      var modifyAnnotationCommand = new ModifyAnnotationCommand(base.Window, DragExtensionHandleComplex, "Drag code for progressive dimensions");
      return base.Window.Session.ApplyCommand(modifyAnnotationCommand);
    }

    private bool CompleteCommand() {
      // Short-circuits: the session command is completed only if the apply succeeded.
      return ApplyCommand() && base.Window.Session.CompleteCommand(false, false);
    }

    private void UpdateCursorPoint(ILine ray) {
      while (true) {
        // A null ray falls back to the active view's cursor ray. The loop runs once, and the
        // projected point goes into cursorPosition.
        if (ray == null) {
          ray = base.Window.ActiveView.CursorRay.Ray;
        }
       manager.TryGetAnnotationPlane().TryGetPointInPlane(ray, out cursorPosition);
        currentCursorRay = ray;
        break;
      }
    }

    public override bool ProcessEscape() {
      global::OblaLio.UserInterface.Session.Current.AbortCommand(false, false);
      GotoInitialState();
      return true;
    }

    public bool CanAcceptHandleMessages {
      get { 
        return false; 
      }
    }

    public bool AllowBodySelection {
      get { 
        return false; 
      }
    }

    public bool AllowSketchSelection {
      get { 
        return false; 
      }
    }

    public bool? PreselectionWhileDragging {
      get {
        return true;
      }
    }
    public bool IsValid(IEvaluation target, bool preselection)
    {
      return false;
    }
    public bool IsVisible {
      get {
        return true;
      }
    }

    public bool Render(IGraphics render, double pixelSize, bool highLight) {
      return true;
    }
  }
}
