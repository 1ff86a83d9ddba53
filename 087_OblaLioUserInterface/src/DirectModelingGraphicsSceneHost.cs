/*
 * Stands in for a graphics scene host when no window or WinForms control exists, answering every
 * IGraphicsSceneHost member with a fixed or stored value. Auto-properties only keep what is
 * assigned and are independent of one another: Width, Height and Size start at 100 and 100 by 100,
 * and setting one does not change the others or ClientRectangle. Handles are zero, Control is
 * null, and focus is always reported as gained. Coordinate conversions return their input, Invoke
 * and BeginInvoke return null without running the delegate, and all input handlers are empty.
 * Events are declared but never raised here, which is why warning 67 is disabled.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;

namespace OblaLio.UserInterface
{
#pragma warning disable 67
#pragma warning disable 0618 // Invoke || BeginInvoke is obsolete

    /// \cond no_csharpcode
    /// <summary>
    /// Stub IGraphicsSceneHost for direct modeling.
    /// </summary>
    public class DirectModelingGraphicsSceneHost : OblaLio.UserInterface.IGraphicsSceneHost
    {
        /// <inheritDoc />
        public GraphicsScene Scene { get; set; }

        /// <inheritDoc />
        public UserControl Control
        {
            // No control backs this host, so any caller that reads the control receives null and
            // must handle that.
            get { return null; }
        }

        /// <inheritDoc />
        public IntPtr CachedHandle
        {
            // No native window exists, so the cached handle is always IntPtr.Zero.
            get { return IntPtr.Zero; }
        }

        /// <inheritDoc />
        public IntPtr Handle
        {
            // Matches CachedHandle: both handles report IntPtr.Zero.
            get { return IntPtr.Zero; }
        }

        /// <inheritDoc />
        public bool AllowDrop { get; set; }

        /// <inheritDoc />
        public bool Disposing
        {
            // There is no disposal state to track, so this always reports false.
            get { return false; }
        }

        /// <inheritDoc />
        public System.Drawing.Size ClientSize { get; set; }

        /// <inheritDoc />
        public Rectangle ClientRectangle
        {
            // Always Rectangle.Empty, even after ClientSize has been set, because the two are not
            // linked.
            get { return Rectangle.Empty; }
        }

        /// <inheritDoc />
        public Control Parent { get; set; }

        /// <inheritDoc />
        public bool Focused
        {
            // Always reports focus, whether or not Focus has been called.
            get { return true; }
        }

        /// <inheritDoc />
        public bool Visible { get; set; }

        /// <inheritDoc />
        public Point Location { get; set; }

        /// <inheritDoc />
        public ImeMode ImeMode { get; set; }

        /// <inheritDoc />
        public ContextMenuStrip ContextMenuStrip { get; set; }

        /// <inheritDoc />
        public int Width { get; set; } = 100;

        /// <inheritDoc />
        public int Height { get; set; } = 100;

        /// <inheritDoc />
        public System.Drawing.Size Size { get; set; } = new System.Drawing.Size(100, 100);

        /// <inheritDoc />
        public string Name { get; set; }

        /// <inheritDoc />
        public string Text { get; set; }

        /// <inheritDoc />
        public bool Focus()
        {
            // No focus change takes place; the call always reports success.
            return true;
        }

        /// <inheritDoc />
        public event EventHandler SizeChanged;

        /// <inheritDoc />
        public event MouseEventHandler MouseDown;

        /// <inheritDoc />
        public event MouseEventHandler MouseUp;

        /// <inheritDoc />
        public event EventHandler VisibleChanged;

        /// <inheritDoc />
        public event KeyEventHandler KeyDown;

        /// <inheritDoc />
        public event EventHandler GotFocus;

        /// <inheritDoc />
        public event EventHandler LostFocus;

        /// <inheritDoc />
        public event MouseEventHandler MouseMove;

        /// <inheritDoc />
        public event EventHandler MouseEnter;

        /// <inheritDoc />
        public event EventHandler MouseLeave;

        /// <inheritDoc />
        public event MouseEventHandler MouseClick;

        /// <inheritDoc />
        public event MouseEventHandler MouseDoubleClick;

        /// <inheritDoc />
        public event KeyPressEventHandler KeyPress;

        /// <inheritDoc />
        public event EventHandler Resize;

        /// <inheritDoc />
        public event KeyEventHandler KeyUp;

        /// <inheritDoc />
        public bool Capture { get; set; }

        /// <inheritDoc />
        public Cursor Cursor { get; set; }

        /// <inheritDoc />
        public void Invalidate(Rectangle rc)
        {
        }

        /// <inheritDoc />
        public void Refresh()
        {
        }

        /// <inheritDoc />
        public void Update()
        {
        }

        /// <inheritDoc />
        public Point PointToClient(Point p)
        {
            // Client and screen coordinates are treated as the same space, so the point comes back
            // unchanged; for example (10, 20) stays (10, 20).
            return p;
        }

        /// <inheritDoc />
        public Point PointToScreen(Point p)
        {
            // Returns the point unchanged, so PointToScreen(PointToClient(p)) always equals p.
            return p;
        }

        /// <inheritDoc />
        public Rectangle RectangleToScreen(Rectangle r)
        {
            // The rectangle is returned as given, with no offset applied.
            return r;
        }

        /// <inheritDoc />
        public bool InvokeRequired { get { return false; } }

        /// <inheritDoc />
        public IAsyncResult BeginInvoke(Delegate method)
        {
            // The delegate is not run and no async result is created, so callers receive null
            // rather than a handle to wait on.
            return null;
        }

        /// <inheritDoc />
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            // As in the overload without arguments, neither the delegate nor args are used, and
            // the result is null.
            return null;
        }

        /// <inheritDoc />
        public object EndInvoke(IAsyncResult result)
        {
            // The result handle is ignored and null is always returned, matching the null results
            // of BeginInvoke.
            return null;
        }

        /// <inheritDoc />
        public object Invoke(Delegate method)
        {
            // The delegate is never called, so any side effect or return value it would have
            // produced is absent and callers get null.
            return null;
        }

        /// <inheritDoc />
        public object Invoke(Delegate method, object[] args)
        {
            // The args array is ignored as well; the result is null whatever is passed.
            return null;
        }

        /// <inheritDoc />
        public System.Drawing.Color BackColor { get; set; }

        /// <inheritDoc />
        public DockStyle Dock { get; set; }

        /// <inheritDoc />
        public void OnLostFocusInternal(EventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseDownInternal(MouseEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseClickInternal(MouseEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseDoubleClickInternal(MouseEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseUpInternal(MouseEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseMoveInternal(MouseEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseHoverInternal(EventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseWheelInternal(MouseEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseEnterInternal(EventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnMouseLeaveInternal(EventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnGotFocusInternal(EventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnKeyDownInternal(KeyEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnKeyPressInternal(KeyPressEventArgs e)
        {
        }

        /// <inheritDoc />
        public void OnKeyUpInternal(KeyEventArgs e)
        {
        }

        /// <inheritDoc />
        public void WndProcInternal(ref Message m)
        {
        }

        /// <inheritDoc />
        public bool IsInputKeyInternal(Keys keyData)
        {
            // Every key is reported as not being an input key.
            return false;
        }
    }
    /// \endcond
#pragma warning restore 0618
#pragma warning restore 67
}
