using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Collections;
using OblaLio.Display;
using DxWrapper;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Display;
using Graphic = OblaLio.Api.V23.Display.Graphic;
using Line = OblaLio.Api.V23.Geometry.Line;
using Box = OblaLio.Geometry.Box;
using Matrix = OblaLio.Geometry.Matrix;
using DragEventHandler = OblaLio.UserInterface.DragEventHandler;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// This class provides custom mouse & keyboard interaction for a <see cref="Tool"/>.
  /// It can provide information about what tool consumes mouse and keyboard events.
  /// It can also update what model objects get highlighted while the tool is active.
  /// </summary>
  internal class InteractionHandler : ToolSupport, IAddInInteractionHandler
  {
    #region Construction

    /// <summary>
    /// Constructs an InteractionHandler
    /// </summary>
    /// <param name="tool">External tool</param>
    /// <param name="innerTool">Internal tool</param>
    /// <param name="window">Window the interaction handler belongs to</param>
    public InteractionHandler(Tool tool, InnerTool innerTool, IInteractionWindow window)
      : base(tool, innerTool)
    {
      // Only the id is kept, and the window is looked up again on each access, so no reference to
      // the window is held.
      this.windowId = window.Id;
      Reset();
    }
    
    #endregion

    /// <summary>
    /// Returns to the idle state: no click or drag in progress and no recorded press position or
    /// ray.
    /// </summary>
    void Reset()
    {
      mouseOperation = MouseOperation.None;
      startCursorRay = null;
      startCursorPos = Point.Empty;
    }
    readonly int windowId;
    MouseOperation mouseOperation;
    ILine startCursorRay;
    Point startCursorPos;

    /// <summary>
    /// The window the interaction handler belongs to
    /// </summary>
    public IInteractionWindow Window
    {
      // Looked up by id on every access, so callers get the window as it is now rather than a
      // cached one.
      get { return InteractionWindow.FindWindow(windowId); }
    }

    Point CursorPosition
    {
      // Converts the current screen mouse position into the active view's client coordinates.
      get { return Window.ActiveView.PointToClient(Control.MousePosition); }
    }

    /// <summary>
    /// The tool sees the ray and position recorded at MouseDown, not the ray passed in here. If
    /// OnClickEvent returns false, the window's normal selection runs and OnClickStart is skipped.
    /// </summary>
    public void StartClick(ILine cursorRay)
    {
      if (MethodIsOverridden("OnClickEvent"))
        if (!this.Tool.OnClickEvent(startCursorPos, Line.Wrap(ToContext<ILine>(startCursorRay))))
        {
          Window.HandleSelection();
          return;
        }

      // A click counts as an operation only when the tool accepts it. IsClicked, OnClickMove and
      // OnClickCancel depend on this.
      if (MethodIsOverridden("OnClickStart"))
        if (this.Tool.OnClickStart(startCursorPos, Line.Wrap(ToContext<ILine>(startCursorRay))))
          mouseOperation = MouseOperation.Click;
    }

    public void Click(ILine cursorRay)
    {
      // A false return from OnClickEnd ends the click operation. A true return keeps it active, so
      // later clicks and moves still go to the tool.
      if (MethodIsOverridden("OnClickEnd"))
        if (!this.Tool.OnClickEnd(CursorPosition, Line.Wrap(ToContext<ILine>(cursorRay))))
          Reset();
    }

    public bool DoubleClick(MouseEventArgs e)
    { 
      return MethodIsOverridden("OnDoubleClick") && this.Tool.OnDoubleClick();
    }

    public bool TripleClick(MouseEventArgs e)
    {
      return MethodIsOverridden("OnTripleClick") && this.Tool.OnTripleClick();
    }
    public bool IsClicked
    {
      get { return mouseOperation == MouseOperation.Click; }
    }

    #region IInteractionHandler members
    public bool IsEnabled
    {
      get { return true; }
      set { throw Error.UnexpectedCase("Not used."); }
    }

    /// <summary>
    /// Records where the press happened. StartClick and OnDragStart report this position and ray
    /// rather than the current ones.
    /// </summary>
    public void MouseDown(ILine cursorRay)
    {
      startCursorRay = cursorRay;
      startCursorPos = CursorPosition;
    }

    public bool MouseMoved(ILine cursorRay)
    {
      // Always returns false, whatever the tool does with the move.
      switch (mouseOperation)
      {
        case MouseOperation.Drag:
          if (MethodIsOverridden("OnDragMove"))
            this.Tool.OnDragMove(CursorPosition, Line.Wrap(ToContext<ILine>(cursorRay)));
          break;
        case MouseOperation.Click:
          if (MethodIsOverridden("OnClickMove"))
            this.Tool.OnClickMove(CursorPosition, Line.Wrap(ToContext<ILine>(cursorRay)));
          break;
        case MouseOperation.None:
          // With nothing in progress, any move after a press offers the tool a drag from the press
          // point. When the tool accepts, it gets one move at once to catch up to the cursor.
          if (MethodIsOverridden("OnDragStart"))
            if (this.Tool.OnDragStart(startCursorPos, Line.Wrap(ToContext<ILine>(startCursorRay))))
            {
              mouseOperation = MouseOperation.Drag;
              if (MethodIsOverridden("OnDragMove"))
                this.Tool.OnDragMove(CursorPosition, Line.Wrap(ToContext<ILine>(cursorRay)));
            }
          break;
      }
      return false;
    }

    public void EndDrag(ILine cursorRay)
    {
      // Does nothing if no click or drag is in progress, so OnDragEnd is never raised without a
      // started operation.
      if (mouseOperation == MouseOperation.None)
        return;

      // State is cleared before OnDragEnd runs, so the tool's handler already sees no operation in
      // progress.
      Reset();
      if (MethodIsOverridden("OnDragEnd"))
        this.Tool.OnDragEnd(CursorPosition, Line.Wrap(ToContext<ILine>(cursorRay)));
    }

    public bool AbortMouseOperation()
    {
      switch (mouseOperation)
      {
        case MouseOperation.Drag:
          if (MethodIsOverridden("OnDragCancel"))
            this.Tool.OnDragCancel();
          break;
        case MouseOperation.Click:
          if (MethodIsOverridden("OnClickCancel"))
            this.Tool.OnClickCancel();
          break;
        case MouseOperation.None:
          // Returns false only when there was nothing to abort. In every other case the state is
          // cleared and true is returned.
          return false;
      }
      Reset();
      return true;
    } 
    
    /// <summary>
    /// Returns what mouse operation is currently being performed, if any
    /// </summary>
    public MouseOperation MouseOperation
    {
      get { return mouseOperation; }
    }
    
    public ICollection<Point3D[]> GetRendering(
      IGraphics render, double pixelSize)
    {
      // The tool's preview is drawn by Render, so this path supplies no line geometry.
      return EmptyCollection<Point3D[]>.Default;
    }

    public ICollection<Point3D[]> GetRendering(
      IGraphics render, double pixelSize, out LineAppearance renderingType)
    {
      renderingType = LineAppearance.RubberbandLine;
      return GetRendering(render, pixelSize);
    }

    public Box GetRenderingBoundBox(Matrix trans)
    {
      return Box.Empty;
    }

    /// <summary>
    /// Gets the current context factory
    /// </summary>
    protected virtual IContextFactory CurrentContextFactory
    {
      get { return DefaultCurrentContextFactory.Instance; }
    }

    public IInteractionContext CurrentContext
    {
      get { return CurrentContextFactory.GetCurrentContext(Window); }
    }

    public bool TryConvertToPreferredContext(
      IEvaluation windowObj, out IEvaluation contextObj, out IInteractionContext context)
    {
      return CurrentContextFactory.TryConvertToPreferredContext(Window, windowObj, out contextObj, out context);
    }

    public void GetDragThresholdParameters(ref int pixels, ref int milliseconds)
    {
      // Do nothing, use defaults
    }

    public IInteractionHandler GetSurvivor()
    {
      return null;
    }

    public bool UsesSnapManager
    { 
      get { return false; } 
    }

    public event EventHandler DragStarted
    {
      // The add-in API does not expose these events. Subscribing or unsubscribing throws.
      add { throw Error.NotSupportedException(this); }
      remove { throw Error.NotSupportedException(this); }
    }

    public event DragEventHandler Dragged
    {
      add { throw Error.NotSupportedException(this); }
      remove { throw Error.NotSupportedException(this); }
    }
    
    public event EventHandler MouseOperationCompleted
    {
      add { throw Error.NotSupportedException(this); }
      remove { throw Error.NotSupportedException(this); }
    }
    
    public event EventHandler MouseOperationAborted
    {
      add { throw Error.NotSupportedException(this); }
      remove { throw Error.NotSupportedException(this); }
    }

    public bool IsDragging
    {
      get { return mouseOperation == MouseOperation.Drag; }
    }

    public bool Render(IGraphics graphics, double pixelSize, bool highlight)
    {
      // The tool's rendering is rebuilt only when the tool overrides OnRender. Otherwise the last
      // stored rendering is drawn.
      if (MethodIsOverridden("OnRender"))
        InnerTool.UpdateRendering();
      Graphic rendering = InnerTool.Rendering;
      // The overlay is drawn only in the scene of the window's active view, and not in other
      // scenes that render this handler.
      Graphic overlay = ReferenceEquals(graphics.OriginalScene, Window.ActiveView) ? InnerTool.OverlayRendering : null;
      // Returns true even when nothing is drawn.
      if (rendering == null && overlay == null)
        return true;

      // Blending and depth state are changed for the tool graphics. The finally block restores the
      // saved states even if drawing throws.
      int savedBlendState = Gx.Device.SetBlendState(Device.BlendStateDoBlendDoWrite);
      int savedDepthState = Gx.Device.SetDepthState(Device.DepthState0);
      try
      {
        if (rendering != null)
          RenderTool(rendering, graphics, pixelSize);
        if (overlay != null)
          RenderOverlay(overlay, graphics);
      }
      finally
      {
        Gx.Device.SetBlendState(savedBlendState);
        Gx.Device.SetDepthState(savedDepthState);
      }
      return true;
    }

    void RenderTool(Graphic rendering, IGraphics graphics, double pixelSize)
    {
      OblaLio.Display.Graphic raw = rendering.Subject;
      if (raw.IsEmpty)
        return;

      // The transform is pushed only when it is not the identity. pixelSize is scaled by the
      // inverse so sizes stay in screen pixels inside the transformed space.
      Matrix trans = this.TransToScene;
      bool hasTrans = !trans.IsIdentity;
      if (hasTrans)
      {
        graphics.PushTransform();
        graphics.AddTransform(trans);
        pixelSize = trans.Inverse * pixelSize;
      }
      try
      {
        SceneGraph sceneGraph = new SceneGraph(raw, SceneGraphVersion.CurrentVersion);
        sceneGraph.Render(graphics, pixelSize, SelectionType.Normal, false, 0);
      }
      finally
      {
        if (hasTrans)
          graphics.PopTransform();
      }
    }

    static void RenderOverlay(Graphic rendering, IGraphics graphics)
    {
      OblaLio.Display.Graphic raw = rendering.Subject;
      if (raw.IsEmpty)
        return;

      SceneGraph sceneGraph = new SceneGraph(raw, SceneGraphVersion.CurrentVersion);
      // The overlay uses a pixel size of 1.0 and a different last-but-one flag from RenderTool,
      // and ignores the tool transform.
      sceneGraph.Render(graphics, 1.0, SelectionType.Normal, true, 0);
    }

    public bool ProcessKeyDown(KeyEventArgs e)
    {
      var key = e.KeyCode;
      switch (key)
      {
        case Keys.ShiftKey:
          // The flag stops key repeat from refreshing preselection on every auto-repeated
          // key-down.
          if (!shiftKeyDown)
          {
            shiftKeyDown = true;
            Window.UpdatePreselection();
          }
          break;
        case Keys.ControlKey:
          if (!controlKeyDown)
          {
            controlKeyDown = true;
            Window.UpdatePreselection();
          }
          break;
      }
      if (MethodIsOverridden("OnKeyDown"))
        return e.Handled = this.Tool.OnKeyDown(e.Modifiers, e.KeyCode);
      return false;
    }

    public bool ProcessKeyPress(KeyPressEventArgs e)
    {
      if (MethodIsOverridden("OnKeyPress"))
        return e.Handled = this.Tool.OnKeyPress(e.KeyChar);
      return false;
    }

    public bool ProcessKeyUp(KeyEventArgs e)
    {
      var key = e.KeyCode;
      switch (key)
      {
        case Keys.ShiftKey:
          shiftKeyDown = false;
          Window.UpdatePreselection();
          break;
        case Keys.ControlKey:
          controlKeyDown = false;
          Window.UpdatePreselection();
          break;
      }
      if (MethodIsOverridden("OnKeyUp"))
        return e.Handled = this.Tool.OnKeyUp(e.Modifiers, e.KeyCode);
      return false;
    }

    public void ProcessAltKeyDown()
    {
      Window.UpdatePreselection();
    }

    public void ProcessAltKeyUp()
    {
      Window.UpdatePreselection();
    }

    public bool ProcessEscape()
    {
      return MethodIsOverridden("OnEscape") && this.Tool.OnEscape();
    }
    
    public bool OnMouseWheel(MouseEventArgs e)
    {
      return MethodIsOverridden("OnMouseWheel") && this.Tool.OnMouseWheel(CursorPosition, e.Delta);
    }

    /// <summary>
    /// These start from the modifier keys held at construction, so a key already down when the tool
    /// starts counts as pressed.
    /// </summary>
    bool controlKeyDown = (Control.ModifierKeys & Keys.Control) == Keys.Control;
    bool shiftKeyDown = (Control.ModifierKeys & Keys.Shift) == Keys.Shift;

    #endregion
  }
}
