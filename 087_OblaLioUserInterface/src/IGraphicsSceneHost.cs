/*
 * Contract for the window that hosts a GraphicsScene, restating the WinForms Control surface it
 * needs: input, focus and size events, geometry and coordinate conversion, and focus, capture,
 * cursor and repaint calls. It also inherits ISynchronizeInvoke so that callers can marshal work
 * onto the host's thread. A second group of Internal methods takes WinForms event arguments, a
 * window Message and key data directly, as methods that can be called.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace OblaLio.UserInterface
{
    /// <summary>
    /// Through ISynchronizeInvoke an implementer must also supply InvokeRequired, EndInvoke, and
    /// the Invoke and BeginInvoke overloads that take an argument array.
    /// </summary>
    public interface IGraphicsSceneHost : ISynchronizeInvoke
    {
        event EventHandler SizeChanged;
        event MouseEventHandler MouseDown;
        event MouseEventHandler MouseUp;
        event EventHandler VisibleChanged;
        event KeyEventHandler KeyDown;
        event EventHandler GotFocus;
        event EventHandler LostFocus;
        event MouseEventHandler MouseMove;
        event EventHandler MouseEnter;
        event EventHandler MouseLeave;
        event MouseEventHandler MouseClick;
        event MouseEventHandler MouseDoubleClick;
        event KeyPressEventHandler KeyPress;
        event EventHandler Resize;
        event KeyEventHandler KeyUp;

        GraphicsScene Scene { get; set; }
        UserControl Control { get; }
        IntPtr CachedHandle { get; }
        int Width { get; set; }
        int Height { get; set; }
        IntPtr Handle { get; }
        bool AllowDrop { get; set; }
        bool Disposing { get; }
        Size ClientSize { get; set; }
        Size Size { get; set; }
        Rectangle ClientRectangle { get; }
        Control Parent { get; set; }
        bool Focused { get; }
        bool Visible { get; set; }
        Point Location { get; set; }
        ImeMode ImeMode { get; set; }
        ContextMenuStrip ContextMenuStrip { get; set; }
        string Name { get; set; }
        string Text { get; set; }

        bool Focus();

        bool Capture { get; set; }
        Cursor Cursor { get; set; }

        void Invalidate(Rectangle rc);
        void Refresh();
        void Update();
        Point PointToClient(Point p);
        Point PointToScreen(Point p);
        Rectangle RectangleToScreen(Rectangle r);
        Color BackColor { get; set; }
        DockStyle Dock { get; set; }
        void OnLostFocusInternal(EventArgs e);
        void OnMouseDownInternal(MouseEventArgs e);
        void OnMouseClickInternal(MouseEventArgs e);
        void OnMouseDoubleClickInternal(MouseEventArgs e);
        void OnMouseUpInternal(MouseEventArgs e);
        void OnMouseMoveInternal(MouseEventArgs e);
        void OnMouseHoverInternal(EventArgs e);
        void OnMouseWheelInternal(MouseEventArgs e);
        void OnMouseEnterInternal(EventArgs e);
        void OnMouseLeaveInternal(EventArgs e);
        void OnGotFocusInternal(EventArgs e);
        void OnKeyDownInternal(KeyEventArgs e);
        void OnKeyPressInternal(KeyPressEventArgs e);
        void OnKeyUpInternal(KeyEventArgs e);

        /// <summary>
        /// The Message is passed by reference, so an implementation can write values such as its
        /// Result back to the caller.
        /// </summary>
        void WndProcInternal(ref Message m);
        bool IsInputKeyInternal(Keys keyData);

        /// <summary>
        /// These overloads take no argument array, unlike the ISynchronizeInvoke ones.
        /// </summary>
        object Invoke(Delegate method);
        IAsyncResult BeginInvoke(Delegate method);
    }
}
