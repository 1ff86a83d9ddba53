/*
 * Stands in for a WinForms control without deriving from Control. It owns a WindowsUserControl
 * host and forwards properties, layout calls, coordinate conversions and SizeChanged subscriptions
 * to it. The host's overridden events come back through the public On* and WndProc methods, which
 * cast the instance to GraphicsWindow and run its Do* handlers. Events therefore travel from
 * WinForms to the host override, then here, then to the GraphicsWindow, so an instance of any
 * other type makes each such callback throw InvalidCastException. Dispose releases the host first
 * and then raises Disposed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
	using IComponent = System.ComponentModel.IComponent;
	public class AbstractControl : IComponent, IDisposable
	{
		/// <summary>
		/// Reads the global mouse state through the static Control members, so this and
		/// MousePosition work even when no host exists.
		/// </summary>
		public static MouseButtons MouseButtons => Control.MouseButtons;

		public static Point MousePosition => Control.MousePosition;

    private WindowsUserControl windowsUserControl;

		public AbstractControl()
		{
			// In standalone mode no host control is created. Members that dereference
			// windowsUserControl without "?." would then throw; only IsDisposed, Dispose(), Invalidate()
			// and the Text getter allow for a missing host.
			if (OblaLio.RuntimeHelper.WindowsSystem == WindowsSystem.Standalone)
				return;
			// The host keeps this object and relays its overridden WinForms events back to it.
			windowsUserControl = new WindowsUserControl(this);
		}

		public WindowsUserControl WindowsUserControl => this.windowsUserControl;

    /// <summary>
    /// Returns the host as a plain Control, for code that must parent it or add it to other
    /// controls; null when no host was created.
    /// </summary>
    public Control Control => this.WindowsUserControl;

    /// <summary>
    /// Guards the add and remove accessors of SizeChanged so that concurrent subscriptions to the
    /// host's event are serialized.
    /// </summary>
    object eventsLock = new object();

    protected virtual void Dispose(bool disposing)
    {
      // Disposes the host first, so the host is already gone when Disposed handlers run; with no
      // host only the event is raised.
      this.WindowsUserControl?.Dispose();
      if (this.Disposed == null)
        return;
      this.Disposed(this, EventArgs.Empty);
    }

    public void Dispose() => this.Dispose(true);

    /// <summary>
    /// Reports false whenever no host exists, including after Dispose in standalone mode.
    /// </summary>
    public bool IsDisposed => windowsUserControl?.IsDisposed ?? false;

    public ISite Site { get; set; }

    public event EventHandler Disposed;

    /// <summary>
    /// Handlers are attached to the host's own SizeChanged event, so they receive the host control
    /// as sender, not this object.
    /// </summary>
    public event EventHandler SizeChanged
    {
      add
      {
        lock (this.eventsLock)
          this.windowsUserControl.SizeChanged += value;
      }
      remove
      {
        lock (this.eventsLock)
          this.windowsUserControl.SizeChanged -= value;
      }
    }

    public virtual Cursor Cursor
    {
      get => this.windowsUserControl.Cursor;
      set => this.windowsUserControl.Cursor = value;
    }

    public void OnPaint(PaintEventArgs e) => ((GraphicsWindow) this).DoOnPaint(e);

    public void OnMouseDown(MouseEventArgs e) => ((GraphicsWindow) this).DoOnMouseDown(e);

    public void OnMouseMove(MouseEventArgs e) => ((GraphicsWindow) this).DoOnMouseMove(e);

    public void OnMouseUp(MouseEventArgs e) => ((GraphicsWindow) this).DoOnMouseUp(e);

    public void WndProc(ref Message m) => ((GraphicsWindow) this).DoWndProc(ref m);

    public void OnMouseCaptureChanged(EventArgs e) => ((GraphicsWindow) this).DoOnMouseCaptureChanged(e);

    public void OnLoad(EventArgs e) => ((GraphicsWindow) this).DoOnLoad(e);

    public void OnTextChanged(EventArgs e) => ((GraphicsWindow) this).DoOnTextChanged(e);

    public bool Visible
    {
      get => this.windowsUserControl.Visible;
      set => this.windowsUserControl.Visible = value;
    }

    /// <summary>
    /// Raised after the window's own handling of a visibility change, with this object as sender.
    /// </summary>
    public event EventHandler VisibleChanged;

    public void OnVisibleChanged(EventArgs args)
    {
      ((GraphicsWindow) this).DoOnVisibleChanged(args);
      VisibleChanged?.Invoke(this, args);
    }

    public void OnResize(EventArgs e) => ((GraphicsWindow) this).DoOnResize(e);

    public void Invalidate(bool invalidateChildren) => this.windowsUserControl.Invalidate(invalidateChildren);

    public void SuspendLayout() => this.windowsUserControl.SuspendLayout();

    public Point PointToClient(Point p) => this.windowsUserControl.PointToClient(p);

    public SizeF AutoScaleDimensions
    {
      get => this.windowsUserControl.AutoScaleDimensions;
      set => this.windowsUserControl.AutoScaleDimensions = value;
    }

    public AutoScaleMode AutoScaleMode
    {
      get => this.windowsUserControl.AutoScaleMode;
      set => this.windowsUserControl.AutoScaleMode = value;
    }

    public virtual Color BackColor
    {
      get => this.windowsUserControl.BackColor;
      set => this.windowsUserControl.BackColor = value;
    }

    public Control.ControlCollection Controls => this.windowsUserControl.Controls;

    public Padding Margin
    {
      get => this.windowsUserControl.Margin;
      set => this.windowsUserControl.Margin = value;
    }

    public string Name
    {
      get => this.windowsUserControl.Name;
      set => this.windowsUserControl.Name = value;
    }

    public Size Size
    {
      get => this.windowsUserControl.Size;
      set => this.windowsUserControl.Size = value;
    }

    public void ResumeLayout(bool performLayout) => this.windowsUserControl.ResumeLayout(performLayout);

    public Rectangle RectangleToScreen(Rectangle r) => this.windowsUserControl.RectangleToScreen(r);

    public Size ClientSize
    {
      get => this.windowsUserControl.ClientSize;
      set => this.windowsUserControl.ClientSize = value;
    }

    /// <summary>
    /// WinForms requires the host's handle to exist before BeginInvoke; the delegate then runs on
    /// the thread that owns that handle.
    /// </summary>
    public IAsyncResult BeginInvoke(Delegate method) => this.windowsUserControl.BeginInvoke(method);

    public void Invalidate() => this.windowsUserControl?.Invalidate();

    /// <summary>
    /// Reading Handle makes WinForms create the host's window handle if it does not exist yet.
    /// </summary>
    public IntPtr Handle => this.windowsUserControl.Handle;

    public string Text
    {
      get => this.windowsUserControl?.Text ?? string.Empty;
      set => this.windowsUserControl.Text = value;
    }

    /// <summary>
    /// Goes through the host's public SetStyle wrapper, since Control.SetStyle itself is protected.
    /// </summary>
    public void SetStyle(ControlStyles flag, bool value) => this.windowsUserControl.SetStyle(flag, value);

    public int Width
    {
      get => this.windowsUserControl.Width;
      set => this.windowsUserControl.Width = value;
    }

    public int Height
    {
      get => this.windowsUserControl.Height;
      set => this.windowsUserControl.Height = value;
    }

    public Point PointToScreen(Point p) => this.windowsUserControl.PointToScreen(p);

    public Point Location
    {
      get => this.windowsUserControl.Location;
      set => this.windowsUserControl.Location = value;
    }

    public Rectangle ClientRectangle => this.windowsUserControl.ClientRectangle;

    public Rectangle DisplayRectangle => this.windowsUserControl.DisplayRectangle;
  }
}
