/*
 * Shows a borderless modal edit box over a GraphicsScene and reports how editing ended. The
 * constructor records the text and screen position, and it may switch the thread's DPI awareness
 * context. OnLoad sizes the form from the measured text and the DPI scale, builds the text box and
 * connects its key, validation and text-change handlers. Keys and callers end editing through
 * Close(result), which validates for every result except Cancel. ShowDialog then returns the
 * stored result, and OnFormClosed restores the DPI context.
 */
using OblaLio;
using OblaLio.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
  public class SnapEditForm : Form
  {
    /// <summary>
    /// Static, so one value is shared by every instance; in this class it is only read and written
    /// through MouseDownPoint.
    /// </summary>
    private static Point mouseDownPoint = Point.Empty;

    /// <summary>
    /// Size of the bordered edit area, without the error icon strip; OnPaint, OnResize and the
    /// text-change handler all work from it.
    /// </summary>
    private Size textBoxSize;
    private bool tabEnabled;
    private SnapEditFormResult result;
    private bool allowOnlyNumeric;
    private string errorText;
    private readonly string text;
    private readonly bool selectText;
    /// <summary>
    /// Stays zero until OnLoad reads the error icon, so any ClientSize set before that covers only
    /// the edit area.
    /// </summary>
    private int errorIconWidth;
    /// <summary>
    /// How much smaller the text box is than the edit area in each dimension; it starts at twice
    /// the left margin, which is 6 at scale 1.
    /// </summary>
    private int m;
    /// <summary>
    /// Padding between the text box and the error icon; it is also added to the icon width to give
    /// errorIconWidth.
    /// </summary>
    private int p;
    private Color editCtrlBorder;
    /// <summary>
    /// Thickness of the border that OnPaint draws.
    /// </summary>
    private int pw;
    private int maxWidth;
    private int initialWidth;
    private Size size;
    private Point location;
    /// <summary>
    /// True only when the context switch returned a nonzero previous context; OnFormClosed clears
    /// it so the restore runs once.
    /// </summary>
    private bool useDpiCtx;
    private readonly IntPtr context;
    private readonly GraphicsScene scene;
    private IContainer components;
    private SnapTextBox snapTextBox;
    private ErrorProvider errorProvider1;

    /// <summary>
    /// An edit box over the scene at bounds (scene client coordinates); selectText selects the
    /// initial text, otherwise the caret goes to its end.
    /// </summary>
    public SnapEditForm(GraphicsScene scene, string text, Rectangle bounds, bool selectText)
    {
      this.scene = scene;
      this.text = text;
      this.selectText = selectText;
      // Where Windows offers per-monitor awareness (-4, per monitor v2), the form is created in it
      // and OnFormClosed restores the thread's previous context.
      if (Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.OSVersion.Version.Major >= 10)
      {
        this.context = UnsafeNativeMethods.SetThreadDpiAwarenessContext(new IntPtr(-4));
        this.useDpiCtx = this.context != IntPtr.Zero;
      }
      this.InitializeComponent();
      this.editCtrlBorder = SystemColors.ControlDark;
      // Converted to screen coordinates here because the form is top-level and placed manually.
      this.location = scene.PointToScreen(bounds.Location);
      this.size = bounds.Size;
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      int top = 1;
      int left = 3;
      int minWidth = 25;
      float baseFontSize = 10f;
      this.pw = 1;
      this.p = 5;
      this.m = left * 2;
      float dpiScale;
      if (this.useDpiCtx)
      {
        // Monitor DPI relative to the scene's own scale. A 144-DPI monitor gives 1.5, and with a
        // scene DpiScale of 1.5 the ratio is 1, so nothing is rescaled.
        dpiScale = SnapEditForm.GetDpiScale(this.scene.Host.Handle);
        dpiScale /= this.scene.DpiScale;
        if ((double) dpiScale != 1.0)
        {
          // Each metric is rounded to nearest: at 1.5, left 3 becomes 5, minWidth 25 becomes 38
          // and m 6 becomes 9.
          left = (int) ((double) left * (double) dpiScale + 0.5);
          minWidth = (int) ((double) minWidth * (double) dpiScale + 0.5);
          this.m = (int) ((double) this.m * (double) dpiScale + 0.5);
          this.p = (int) ((double) this.p * (double) dpiScale + 0.5);
          top = (int) ((double) top * (double) dpiScale + 0.5);
          this.pw = (int) ((double) this.pw * (double) dpiScale + 0.5);
          this.size = new Size((int) ((double) this.size.Width * (double) dpiScale + 0.5), (int) ((double) this.size.Height * (double) dpiScale + 0.5));
        }
      }
      else
      {
        // Without the context switch, the scale is the scene's DpiScale times 96 divided by this
        // form's horizontal DPI.
        using (System.Drawing.Graphics graphics = this.CreateGraphics())
          dpiScale = this.scene.DpiScale * 96f / graphics.DpiX;
      }
      float fontSize = baseFontSize * dpiScale;
      System.Drawing.Font font = new System.Drawing.Font("Arial", fontSize);
      Size textSize = TextRenderer.MeasureText(this.text + ".", font);
      textSize.Width -= TextRenderer.MeasureText(".", font).Width;
      // Only half the shortfall is added, rounded. Text 80 wide plus m 6 against a width of 70 is
      // 16 short, so the width grows by 8 to 78.
      if (textSize.Width + this.m > this.size.Width)
      {
        int growth = (int) (((double) (textSize.Width + this.m - this.size.Width) * 0.5) + 0.5);
        this.size.Width += growth;
      }
      if (textSize.Height + this.m > this.size.Height)
      {
        int growth = (int) (((double) (textSize.Height + this.m - this.size.Height) * 0.5) + 0.5);
        this.size.Height += growth;
      }
      this.size.Height += top;
      this.initialWidth = this.size.Width;
      // A narrow start is raised to minWidth and may grow up to 150; otherwise growth is capped at
      // twice the starting width.
      if (this.initialWidth < minWidth)
      {
        this.initialWidth = minWidth;
        this.maxWidth = 150;
      }
      else
        this.maxWidth = this.initialWidth * 2;
      this.textBoxSize = new Size(this.initialWidth, this.size.Height);
      this.Location = this.location;
      this.ClientSize = new Size(this.textBoxSize.Width + this.errorIconWidth, this.textBoxSize.Height);
      this.snapTextBox = new SnapTextBox();
      this.snapTextBox.Font = font;
      this.snapTextBox.Location = new Point(left, left);
      this.snapTextBox.Name = nameof (snapTextBox);
      this.snapTextBox.Text = this.text;
      this.snapTextBox.BorderStyle = BorderStyle.None;
      // The text box sits at (left, left) and is m smaller than the edit area each way, leaving
      // room for the painted border.
      this.snapTextBox.Size = new Size(this.textBoxSize.Width - this.m, this.textBoxSize.Height - this.m);
      this.snapTextBox.TabIndex = 0;
      // With selectText false, the caret goes after the last character.
      if (this.selectText)
        this.snapTextBox.SelectAll();
      else
        this.snapTextBox.SelectionStart = this.text.Length;
      this.snapTextBox.Visible = true;
      this.Controls.Add((Control) this.snapTextBox);
      this.errorIconWidth = this.errorProvider1.Icon.Width + this.p;
      // Recomputed now that errorIconWidth is known, so the client area includes the icon strip to
      // the right of the edit area.
      this.ClientSize = new Size(this.textBoxSize.Width + this.errorIconWidth, this.textBoxSize.Height);
      this.errorProvider1.SetIconPadding((Control) this.snapTextBox, this.p);
      this.snapTextBox.KeyPress += new KeyPressEventHandler(this.TextBox_KeyPressed);
      this.snapTextBox.Validating += new CancelEventHandler(this.SnapTextBox_Validating);
      this.snapTextBox.TextChanged += new EventHandler(this.SnapTextBox_TextChanged);
      this.snapTextBox.Focus();
      // The text box takes focus and mouse capture as soon as the form loads.
      this.snapTextBox.Capture = true;
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      if (this.snapTextBox == null)
        return;
      // snapTextBox is null until OnLoad creates it, and resizes can happen before that.
      this.snapTextBox.Size = new Size(this.textBoxSize.Width - this.m, this.textBoxSize.Height - this.m);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // Fills the edit area with the border color, then fills its inside with the text box
      // background, inset by pw. This leaves a frame pw pixels thick.
      using (SolidBrush solidBrush = new SolidBrush(this.editCtrlBorder))
        e.Graphics.FillRectangle((System.Drawing.Brush) solidBrush, 0, 0, this.textBoxSize.Width, this.textBoxSize.Height);
      using (SolidBrush solidBrush = new SolidBrush(this.snapTextBox.BackColor))
        e.Graphics.FillRectangle((System.Drawing.Brush) solidBrush, this.pw, this.pw, this.textBoxSize.Width - this.pw * 2, this.textBoxSize.Height - this.pw * 2);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      base.OnFormClosed(e);
      if (!this.useDpiCtx)
        return;
      this.useDpiCtx = false;
      UnsafeNativeMethods.SetThreadDpiAwarenessContext(this.context);
    }

    private void SnapTextBox_TextChanged(object sender, EventArgs e)
    {
      // The measured width is clamped to the range from initialWidth to maxWidth. With 40 and 80,
      // text measuring 120 gives 80.
      Size size = TextRenderer.MeasureText((sender as System.Windows.Forms.TextBox).Text, this.snapTextBox.Font);
      if (size.Width < this.initialWidth)
        size.Width = this.initialWidth;
      if (size.Width > this.maxWidth)
        size.Width = this.maxWidth;
      // ClientSize is set only when the clamped width differs from the current one.
      if (size.Width == this.textBoxSize.Width)
        return;
      this.textBoxSize = new Size(size.Width, this.textBoxSize.Height);
      this.ClientSize = new Size(this.textBoxSize.Width + this.errorIconWidth, this.textBoxSize.Height);
    }

    public string SnapText
    {
      get => this.snapTextBox.Text;
    }

    public string ErrorText
    {
      get => this.errorText;
      set => this.errorText = value;
    }

    public bool TabEnabled
    {
      get => this.tabEnabled;
      set => this.tabEnabled = value;
    }

    public bool AllowOnlyNumeric
    {
      get => this.allowOnlyNumeric;
      set => this.allowOnlyNumeric = value;
    }

    public static Point MouseDownPoint
    {
      get => SnapEditForm.mouseDownPoint;
      set => SnapEditForm.mouseDownPoint = value;
    }

    public SnapEditFormResult ShowDialog(IWin32Window owner)
    {
      // If a scene mouse button is still down, the scene gets a fake mouse-up before the modal
      // loop starts.
      if (this.scene.IsAnyMouseButtonDown)
        this.scene.FakeMouseUp();
      base.ShowDialog(owner);
      return this.result;
    }

    /// <summary>
    /// Matches the enum names exactly; any other string, null included, maps to Cancel.
    /// </summary>
    public static SnapEditFormResult ParseResult(string result)
    {
      if (result == SnapEditFormResult.OK.ToString())
        return SnapEditFormResult.OK;
      if (result == SnapEditFormResult.Cancel.ToString())
        return SnapEditFormResult.Cancel;
      if (result == SnapEditFormResult.Next.ToString())
        return SnapEditFormResult.Next;
      return result == SnapEditFormResult.Click.ToString() ? SnapEditFormResult.Click : SnapEditFormResult.Cancel;
    }

    public void Close(SnapEditFormResult result)
    {
      // The result is stored even when validation then keeps the form open.
      this.result = result;
      switch (result)
      {
        case SnapEditFormResult.Cancel:
          this.Close();
          break;
        case SnapEditFormResult.OK:
        case SnapEditFormResult.Next:
        case SnapEditFormResult.Click:
          // Validate raises the text box's Validating event, which runs the subscribers added
          // through HandleValidating. If one cancels, the form stays open and the error is shown.
          if (!this.Validate())
            break;
          this.Close();
          break;
      }
    }

    public void HandleValidating(CancelEventHandler handler)
    {
      Argument.IsNotNull(nameof (handler), (object) handler);
      this.Validating += handler;
      // The handler is removed again when the form is disposed.
      this.Disposed += (EventHandler) ((a, b) => this.Validating -= handler);
    }

    private void TextBox_KeyPressed(object sender, KeyPressEventArgs e)
    {
      char keyChar = e.KeyChar;
      // Characters 8 and 46 skip every check below and only clear the error.
      if ((int) keyChar != 8 && (int) keyChar != 46)
      {
        // Each of these codes ends editing with the result shown and marks the key handled, so the
        // text box never receives it.
        if ((int) keyChar == 13)
        {
          this.Close(SnapEditFormResult.OK);
          e.Handled = true;
          return;
        }
        if ((int) keyChar == 27)
        {
          this.Close(SnapEditFormResult.Cancel);
          e.Handled = true;
          return;
        }
        // Without TabEnabled, this code falls through to the numeric check.
        if ((int) keyChar == 9 && this.tabEnabled)
        {
          this.Close(SnapEditFormResult.Next);
          e.Handled = true;
          return;
        }
        // The regex sees a single character. Digits, '-', '(', ')' and '.' pass, but ',' alone
        // fails because the pattern needs three digits after a comma.
        if (this.allowOnlyNumeric && !Regex.IsMatch(keyChar.ToString(), "^\\-?\\(?([0-9]{0,3}(\\,?[0-9]{3})*(\\.?[0-9]*))\\)?$"))
          e.Handled = true;
      }
      // Any key that does not end editing clears the error icon, rejected keys included.
      this.errorProvider1.SetError((Control) this.snapTextBox, "");
    }

    protected override bool ProcessDialogKey(Keys keyData)
    {
      // Tab is never handled as a dialog key, so it does not move focus.
      return keyData != Keys.Tab && base.ProcessDialogKey(keyData);
    }

    public event CancelEventHandler Validating;

    private void SnapTextBox_Validating(object sender, CancelEventArgs eventArgs)
    {
      // Subscribers get the form as sender, and a cancel from any of them shows ErrorText.
      CancelEventHandler validating = this.Validating;
      if (validating != null)
        validating((object) this, eventArgs);
      if (!eventArgs.Cancel)
        return;
      this.errorProvider1.SetError((Control) this.snapTextBox, this.errorText);
    }

    protected override void WndProc(ref Message m)
    {
      // The message with these values is not passed to the base handler; its result is zeroed and
      // message 16 is posted to the same window.
      if (m.Msg == 70 && ((UnsafeNativeMethods.WindowPos) Marshal.PtrToStructure(m.LParam, typeof (UnsafeNativeMethods.WindowPos))).Flags == 19U)
      {
        m.Result = IntPtr.Zero;
        UnsafeNativeMethods.PostMessage(m.HWnd, 16U, IntPtr.Zero, IntPtr.Zero);
      }
      else
        base.WndProc(ref m);
    }

    private static float GetDpiScale(IntPtr handle)
    {
      UnsafeNativeMethods.GetDpiForMonitor(UnsafeNativeMethods.MonitorFromWindow(handle, 2U), 0, out uint dpi, out uint _);
      // Monitor DPI over 96: 120 gives 1.25.
      return (float) dpi / 96f;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      // The font is taken before base.Dispose disposes the child controls; it is null if OnLoad
      // never ran.
      System.Drawing.Font font = disposing ? this.snapTextBox?.Font : null;
      base.Dispose(disposing);
      font?.Dispose();
    }

    /// <summary>
    /// BackColor equals TransparencyKey, so the parts of the client area that OnPaint leaves
    /// unpainted, such as the icon strip, are shown transparent.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new System.ComponentModel.Container();
      this.errorProvider1 = new ErrorProvider(this.components);
      ((ISupportInitialize) this.errorProvider1).BeginInit();
      this.SuspendLayout();
      this.errorProvider1.ContainerControl = (ContainerControl) this;
      this.AutoScaleDimensions = new SizeF(6f, 13f);
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoValidate = AutoValidate.EnableAllowFocusChange;
      this.BackColor = System.Drawing.Color.FromArgb((int) byte.MaxValue, 236, 194, 181);
      this.ClientSize = new Size(25, 23);
      this.ControlBox = false;
      this.FormBorderStyle = FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (SnapEditForm);
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.SizeGripStyle = SizeGripStyle.Hide;
      this.StartPosition = FormStartPosition.Manual;
      this.TransparencyKey = System.Drawing.Color.FromArgb((int) byte.MaxValue, 236, 194, 181);
      ((ISupportInitialize) this.errorProvider1).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
