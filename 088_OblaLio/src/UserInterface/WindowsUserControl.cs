/*
 * A UserControl that hosts an AbstractControl and relays its WinForms overrides to it. Most
 * overrides run the base handler first, so the host's own events fire before the abstract control
 * reacts. OnPaint skips the base call, and WndProc sends messages with code 515 only to the
 * abstract control.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  public class WindowsUserControl : UserControl
  {
    private readonly AbstractControl abstractControl;

    public WindowsUserControl(AbstractControl abstractControl) => this.abstractControl = abstractControl;

    /// <summary>
    /// Null when the wrapped control is not a GraphicsWindow.
    /// </summary>
    public GraphicsWindow GraphicsWindow => this.abstractControl as GraphicsWindow;

    /// <summary>
    /// Because base.OnPaint is not called, the host's Paint event is not raised and all drawing
    /// comes from the abstract control.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e) => this.abstractControl.OnPaint(e);

    protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      this.abstractControl.OnMouseDown(e);
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
      base.OnMouseMove(e);
      this.abstractControl.OnMouseMove(e);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
      base.OnMouseUp(e);
      this.abstractControl.OnMouseUp(e);
    }

    protected override void WndProc(ref Message m)
    {
      // base.WndProc is not called here for code 515, so any handling of those messages comes from
      // the abstract control.
      if (m.Msg == 515)
        this.abstractControl.WndProc(ref m);
      else
        base.WndProc(ref m);
    }

    protected override void OnMouseCaptureChanged(EventArgs e)
    {
      base.OnMouseCaptureChanged(e);
      this.abstractControl.OnMouseCaptureChanged(e);
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      this.abstractControl.OnLoad(e);
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      this.abstractControl.OnTextChanged(e);
    }

    protected override void OnVisibleChanged(EventArgs args)
    {
      base.OnVisibleChanged(args);
      this.abstractControl.OnVisibleChanged(args);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      this.abstractControl.OnResize(e);
    }

    /// <summary>
    /// Makes the protected Control.SetStyle callable, which AbstractControl.SetStyle relies on.
    /// </summary>
    public new void SetStyle(ControlStyles flag, bool value) => base.SetStyle(flag, value);
  }
}
