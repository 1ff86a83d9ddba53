/*
 * A Windows Forms user control that hands its input, focus, drag, paint, resize and window-message
 * handling to a GraphicsScene. Most overrides forward to the scene and skip the base call, and
 * each is paired with a public ...Internal method that calls the base handler, so the standard
 * Control event is raised only if the scene calls back. The explicit IGraphicsSceneHost members
 * expose the inherited Control properties, methods and events, so the scene can drive the control
 * through that interface. cachedHandle and handleState follow the window handle from creation to
 * destruction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using OblaLio;

namespace OblaLio.UserInterface
{

  public class GraphicsSceneHost : UserControl, IGraphicsSceneHost, INotifyDisposed
  {
    /// <summary>
    /// Most overrides use Scene without a null check, so it must be assigned before resize, input
    /// or focus events arrive; only OnVisibleChanged, WndProc and OnPaint allow it to be null.
    /// </summary>
    public GraphicsScene Scene { get; set; }

    public UserControl Control
    {
      get { return this; }
    }

    public new int Width
    {
      get { return base.Width; }
      set { base.Width = value; }
    }

    public new int Height
    {
      get { return base.Height; }
      set { base.Height = value; }
    }

    /// <summary>
    /// Written only on a right-button press while the scene is in WPF interop mode.
    /// </summary>
    private Point downPoint;
    /// <summary>
    /// Holds Handle from handle creation until destruction, then IntPtr.Zero, so callers can read
    /// it without going through Handle.
    /// </summary>
    private IntPtr cachedHandle;
    /// <summary>
    /// AllowDrop is switched on only when the state is NotCreated at handle creation; after a
    /// destroy the state is Destroyed, so a recreated handle does not turn drop back on.
    /// </summary>
    private HandleState handleState;

    public IntPtr CachedHandle
    {
      get { return cachedHandle; }
    }

    protected override bool CanEnableIme
    {
      get { return true; }
    }

    /// <summary>
    /// The scene's size fields are set before Scene.OnResize, so the scene sees the new size. For
    /// example, resizing to 800 x 600 gives a clientRectangle of (0, 0, 800, 600). base.OnResize
    /// then raises Resize.
    /// </summary>
    protected override void OnResize(EventArgs e)
    {
      Scene.sceneWidth = Width;
      Scene.sceneHeight = Height;
      Scene.clientSize = new Size(Scene.sceneWidth, Scene.sceneHeight);
      Scene.clientRectangle = new Rectangle(0, 0, Scene.sceneWidth, Scene.sceneHeight);
      Scene.OnResize(e);
      base.OnResize(e);
    }

    /// <summary>
    /// No base call here: MouseEnter subscribers run only if the scene calls OnMouseEnterInternal.
    /// The other input and focus overrides below follow the same pattern.
    /// </summary>
    protected override void OnMouseEnter(EventArgs e)
    {
      Scene.OnMouseEnter(e);
    }

    public void OnMouseEnterInternal(EventArgs e)
    {
      base.OnMouseEnter(e);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
      Scene.OnMouseDown(e);
    }

    /// <summary>
    /// The base handler, and with it the MouseDown event, runs first. After that, in interop mode,
    /// a right-button press records its position.
    /// </summary>
    public void OnMouseDownInternal(MouseEventArgs e)
    {
      base.OnMouseDown(e);

      if (Scene.wpfInterop)
      {
        if (e.Button == MouseButtons.Right)
          downPoint = new Point(e.X, e.Y);
      }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      Scene.OnMouseMove(e);
    }

    public void OnMouseMoveInternal(MouseEventArgs e)
    {
      base.OnMouseMove(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      Scene.OnMouseUp(e);
    }

    /// <summary>
    /// In interop mode a right-button release shows the scene's context menu at the current cursor
    /// position, converted to client coordinates rather than taken from the event, before MouseUp
    /// is raised.
    /// </summary>
    public void OnMouseUpInternal(MouseEventArgs e)
    {
      if (Scene.wpfInterop && e.Button == MouseButtons.Right)
      {
        Point eLoc = PointToClient(Cursor.Position);
        Scene.ContextMenuStrip.Show(this, eLoc);
      }
      base.OnMouseUp(e);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
      Scene.OnMouseLeave(e);
    }

    public void OnMouseLeaveInternal(EventArgs e)
    {
      base.OnMouseLeave(e);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
      Scene.OnMouseClick(e);
    }

    public void OnMouseClickInternal(MouseEventArgs e)
    {
      base.OnMouseClick(e);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
      Scene.OnMouseDoubleClick(e);
    }

    public void OnMouseDoubleClickInternal(MouseEventArgs e)
    {
      base.OnMouseDoubleClick(e);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      Scene.OnKeyDown(e);
    }

    public void OnKeyDownInternal(KeyEventArgs e)
    {
      base.OnKeyDown(e);
    }

    protected override void OnKeyUp(KeyEventArgs e)
    {
      Scene.OnKeyUp(e);
    }

    public void OnKeyUpInternal(KeyEventArgs e)
    {
      base.OnKeyUp(e);
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      Scene.OnKeyPress(e);
    }

    public void OnKeyPressInternal(KeyPressEventArgs e)
    {
      base.OnKeyPress(e);
    }

    protected override void OnMouseHover(EventArgs e)
    {
      Scene.OnMouseHover(e);
    }

    public void OnMouseHoverInternal(EventArgs e)
    {
      base.OnMouseHover(e);
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
      Scene.OnMouseWheel(e);
    }

    public void OnMouseWheelInternal(MouseEventArgs e)
    {
      base.OnMouseWheel(e);
    }

    protected override void OnGotFocus(EventArgs e)
    {
      Scene.OnGotFocus(e);
    }

    public void OnGotFocusInternal(EventArgs e)
    {
      base.OnGotFocus(e);
    }

    protected override void OnLostFocus(EventArgs e)
    {
      Scene.OnLostFocus(e);
    }

    public void OnLostFocusInternal(EventArgs e)
    {
      base.OnLostFocus(e);
    }

    /// <summary>
    /// Unlike the other handlers, this calls both the scene and the base directly and has no
    /// Internal counterpart.
    /// </summary>
    protected override void OnMouseCaptureChanged(EventArgs e)
    {
      Scene.OnMouseCaptureChanged(e);
      base.OnMouseCaptureChanged(e);
    }

    /// <summary>
    /// When the scene disallows drag and drop, the event reaches neither the scene nor base.
    /// Otherwise the scene runs first and then base raises DragEnter. DragOver and DragDrop follow
    /// the same rule.
    /// </summary>
    protected override void OnDragEnter(System.Windows.Forms.DragEventArgs drgevent)
    {
      if (Scene.AllowDragDrop)
      {
        Scene.OnDragEnter(drgevent);
        base.OnDragEnter(drgevent);
      }
    }

    protected override void OnDragOver(System.Windows.Forms.DragEventArgs drgevent)
    {
      if (Scene.AllowDragDrop)
      {
        Scene.OnDragOver(drgevent);
        base.OnDragOver(drgevent);
      }
    }

    protected override void OnDragDrop(System.Windows.Forms.DragEventArgs drgevent)
    {
      if (Scene.AllowDragDrop)
      {
        Scene.OnDragDrop(drgevent);
        base.OnDragDrop(drgevent);
      }
    }

    /// <summary>
    /// Raises DragDrop through the base handler without going through the scene or the
    /// AllowDragDrop check.
    /// </summary>
    internal void OnDragDropInternal(System.Windows.Forms.DragEventArgs drgevent)
    {
      // just calls the user control version of OnDragDrop
      base.OnDragDrop(drgevent);
    }

    /// <summary>
    /// Only the scene decides; the base mnemonic processing is never consulted.
    /// </summary>
    protected override bool ProcessMnemonic(char charCode)
    {
      return Scene.ProcessMnemonic(charCode);
    }

    /// <summary>
    /// The scene is notified, but the result always comes from the base dialog-key processing.
    /// </summary>
    protected override bool ProcessDialogKey(Keys keyData)
    {
      Scene.OnProcessDialogKey(keyData);
      return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// The scene decides; IsInputKeyInternal lets it fall back to the default answer.
    /// </summary>
    protected override bool IsInputKey(Keys keyData)
    {
      return Scene.IsInputKey(keyData);
    }

    public bool IsInputKeyInternal(Keys keyData)
    {
      return base.IsInputKey(keyData);
    }

    /// <summary>
    /// Base runs first, so VisibleChanged subscribers run before the scene. The null check covers
    /// visibility changes before Scene is assigned or after OnHostDisposed clears it.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      if (Scene != null)
        Scene.OnVisibleChanged(e);
    }

    protected override void OnHandleCreated(EventArgs e)
    {
      base.OnHandleCreated(e);

      // Read after base.OnHandleCreated, so the handle already exists.
      cachedHandle = Handle;

      if (handleState == HandleState.NotCreated)
      {
        AllowDrop = true;
      }

      handleState = HandleState.Created;
    }

    /// <summary>
    /// Drop is turned off and the cache is cleared before base runs, so CachedHandle reads
    /// IntPtr.Zero from then on.
    /// </summary>
    protected override void OnHandleDestroyed(EventArgs e)
    {
      if (AllowDrop)
        AllowDrop = false;

      cachedHandle = IntPtr.Zero;
      handleState = HandleState.Destroyed;
      base.OnHandleDestroyed(e);
    }

    /// <summary>
    /// With a scene, every message goes to it, and default processing happens only if the scene
    /// calls WndProcInternal. Without a scene, messages get normal Control processing, for example
    /// those arriving before Scene is assigned.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (Scene != null)
      {
        Scene.WndProc(ref m);
        return;
      }

      base.WndProc(ref m);
    }

    public void WndProcInternal(ref Message m)
    {
      base.WndProc(ref m);
    }

    /// <summary>
    /// Base is never called, so Paint handlers attached to this control are not raised; only the
    /// scene draws.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      if (Scene != null)
        Scene.OnPaint(e);
    }

    // begin IGraphicsSceneHost methods

    #region IGraphicsSceneHost members (explicit interface implementations)
    bool IGraphicsSceneHost.Disposing { get { return Disposing; } }

    /// <summary>
    /// This and the members after it forward to the inherited Control members of the same name.
    /// They exist only when the object is viewed as an IGraphicsSceneHost.
    /// </summary>
    Size IGraphicsSceneHost.ClientSize { get { return ClientSize; } set { ClientSize = value; } }

    Size IGraphicsSceneHost.Size { get { return Size; } set { Size = value; } }

    Rectangle IGraphicsSceneHost.ClientRectangle { get { return ClientRectangle; } }

    Control IGraphicsSceneHost.Parent { get { return Parent; } set { Parent = value; } }

    bool IGraphicsSceneHost.Visible { get { return Visible; } set { Visible = value; } }

    Point IGraphicsSceneHost.Location { get { return Location; } set { Location = value; } }

    #pragma warning disable 612,618
    /// <summary>
    /// Suppresses the obsolete-member warnings CS0612 and CS0618 around this member.
    /// </summary>
    ImeMode IGraphicsSceneHost.ImeMode { get { return ImeMode; } set { ImeMode = value; } }
    #pragma warning restore 612,618

    string IGraphicsSceneHost.Name { get { return Name; } set { Name = value; } }

    bool IGraphicsSceneHost.Focus()
    {
      return Focus();
    }

    bool IGraphicsSceneHost.Capture { get { return Capture; } set { Capture = value; } }

    void IGraphicsSceneHost.Invalidate(Rectangle rc)
    {
      Invalidate(rc);
    }

    void IGraphicsSceneHost.Update()
    {
      Update();
    }

    Point IGraphicsSceneHost.PointToClient(Point p)
    {
      return PointToClient(p);
    }

    Point IGraphicsSceneHost.PointToScreen(Point p)
    {
      return PointToScreen(p);
    }

    Rectangle IGraphicsSceneHost.RectangleToScreen(Rectangle r)
    {
      return RectangleToScreen(r);
    }

    /// <summary>
    /// Marshals the delegate to the control's thread and waits for it; BeginInvoke below returns
    /// without waiting.
    /// </summary>
    object IGraphicsSceneHost.Invoke(Delegate method)
    {
      return Invoke(method);
    }

    IAsyncResult IGraphicsSceneHost.BeginInvoke(Delegate method)
    {
      return BeginInvoke(method);
    }
    #endregion IGraphicsSceneHost members (explicit interface implementations)

    #region IGraphicsSceneHost events (explicit interface implementations)

    /// <summary>
    /// These accessors attach handlers straight to the Control events. Subscribers through the
    /// interface therefore see input events such as MouseDown only when the scene calls the
    /// matching Internal method, while SizeChanged, VisibleChanged and Resize fire from base calls
    /// made here.
    /// </summary>
    event EventHandler IGraphicsSceneHost.SizeChanged
    {
      add { SizeChanged += value; }
      remove { SizeChanged -= value; }
    }

    event MouseEventHandler IGraphicsSceneHost.MouseDown
    {
      add { MouseDown += value; }
      remove { MouseDown -= value; }
    }

    event MouseEventHandler IGraphicsSceneHost.MouseUp
    {
      add { MouseUp += value; }
      remove { MouseUp -= value; }
    }

    event EventHandler IGraphicsSceneHost.VisibleChanged
    {
      add { VisibleChanged += value; }
      remove { VisibleChanged -= value; }
    }

    event KeyEventHandler IGraphicsSceneHost.KeyDown
    {
      add { KeyDown += value; }
      remove { KeyDown -= value; }
    }

    event EventHandler IGraphicsSceneHost.GotFocus
    {
      add { GotFocus += value; }
      remove { GotFocus -= value; }
    }

    event EventHandler IGraphicsSceneHost.LostFocus
    {
      add { LostFocus += value; }
      remove { LostFocus -= value; }
    }

    event MouseEventHandler IGraphicsSceneHost.MouseMove
    {
      add { MouseMove += value; }
      remove { MouseMove -= value; }
    }

    event EventHandler IGraphicsSceneHost.MouseEnter
    {
      add { MouseEnter += value; }
      remove { MouseEnter -= value; }
    }

    event EventHandler IGraphicsSceneHost.MouseLeave
    {
      add { MouseLeave += value; }
      remove { MouseLeave -= value; }
    }

    event MouseEventHandler IGraphicsSceneHost.MouseClick
    {
      add { MouseClick += value; }
      remove { MouseClick -= value; }
    }

    event MouseEventHandler IGraphicsSceneHost.MouseDoubleClick
    {
      add { MouseDoubleClick += value; }
      remove { MouseDoubleClick -= value; }
    }

    event KeyPressEventHandler IGraphicsSceneHost.KeyPress
    {
      add { KeyPress += value; }
      remove { KeyPress -= value; }
    }

    event EventHandler IGraphicsSceneHost.Resize
    {
      add { Resize += value; }
      remove { Resize -= value; }
    }

    event KeyEventHandler IGraphicsSceneHost.KeyUp
    {
      add { KeyUp += value; }
      remove { KeyUp -= value; }
    }
    #endregion IGraphicsSceneHost events (explicit interface implementations)
    
    bool INotifyDisposed.IsDisposed { get { return IsDisposed; } }

    #region Disposal Support

    /// <summary>
    /// Disposes the scene and clears Scene, so the null-checked overrides fall back to default
    /// behavior. The window handle is destroyed only if it is currently created. Nothing happens
    /// when Scene is already null.
    /// </summary>
    private void OnHostDisposed(object sender, EventArgs e)
    {
      if (Scene != null)
      {
        Scene.Dispose();
        Scene = null;
        if (handleState == HandleState.Created)
          DestroyHandle();
      }
    }
    #endregion Disposal Support

    // end IGraphicsSceneHost methods
  }
}
