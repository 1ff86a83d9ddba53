/*
 * Toolbar button that, on mouse down, shows a 20x250 borderless popup beside itself that works as
 * a vertical slider. Dragging in the popup changes Value by the cursor's vertical distance from
 * the popup's centre, reported through InternalValueChanging while dragging and
 * InternalValueChanged on release, which raise the matching events. While the popup is shown, a
 * thread keyboard hook turns Escape into a loss of mouse capture, and any capture loss hides the
 * popup and removes the hook. With CanExtend set, the popup stretches to follow the cursor beyond
 * its first bounds.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OblaLio.Win32;
using OblaLio.UserInterface;
using DevComponents.DotNetBar;
using OblaLio.Drawing;
using OblaLio.Api.V21;
using Point = System.Drawing.Point;

namespace OblaLio.UserInterface
{
    public class SliderFlyoutButton : ButtonItem
    {
        private SliderCaption caption;

        private class SliderCaption : Form
        {
            private SliderFlyoutButton button;

            public bool IsVisible
            {
                get { return isVisible; }
            }
            private bool isVisible;
            /// <summary>
            /// Screen rectangle set when the popup is shown; every delta is measured from its
            /// vertical centre.
            /// </summary>
            private Rectangle initialWindowRect;
            private int delta;
            /// <summary>
            /// Client y of the thumb, used by OnPaint.
            /// </summary>
            private int slideY;
            /// <summary>
            /// Static so the static hook procedure can reach them; only the most recently shown
            /// popup is tracked.
            /// </summary>
            private static int keyboardHook;
            private static Form This;
            
            internal SliderCaption(SliderFlyoutButton button)
            {
                this.button = button;
                this.Size = new Size(0,0);
                this.BackColor = SystemColors.Window;
                this.MinimizeBox = false;
                this.MaximizeBox = false;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Opacity = .85;
                this.ShowInTaskbar = false;
                this.Text = string.Empty;
                this.DoubleBuffered = true;
                // Creates the handle up front so ShowWindow can pass it to SetWindowPos.
                this.CreateControl();
            }

            /// <summary>
            /// Every loss of capture hides the popup: a release, Escape through the hook, or a
            /// click outside.
            /// </summary>
            protected override void OnMouseCaptureChanged(EventArgs e)
            {
                base.OnMouseCaptureChanged(e);
                HideWindow();
            }
            protected override void OnMouseDown(MouseEventArgs e)
            {
                Point p = Cursor.Position;
                // A press outside the first bounds drops capture, which hides the popup through
                // OnMouseCaptureChanged.
                if (!initialWindowRect.Contains(p))
                {
                    Capture = false;
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    slideY = PointToClient(p).Y;
                    this.Refresh();
                    // With Top 100 and Height 250 the centre is 225, so a cursor at y 200 gives
                    // delta 25; moving up raises the value.
                    delta = initialWindowRect.Top + initialWindowRect.Height / 2 - p.Y;
                    button.InternalValueChanging(delta);
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                Point p = Cursor.Position;
                Capture = false;
                if (e.Button == MouseButtons.Left)
                {
                    delta = initialWindowRect.Top + initialWindowRect.Height / 2 - p.Y;
                    button.InternalValueChanged(delta);
                }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                if (e.Button == MouseButtons.Left)
                {
                    Point p = Cursor.Position;
                    slideY = PointToClient(p).Y;
                    if (button.CanExtend)
                    {
                        // The window spans from the higher of cursor and top to the lower of
                        // cursor and bottom. With top 100, bottom 350 and the cursor at 400, it
                        // moves to top 100 with height 300.
                        int top = p.Y < initialWindowRect.Top ? p.Y : initialWindowRect.Top;
                        int bottom = p.Y > initialWindowRect.Bottom ? p.Y : initialWindowRect.Bottom;
                        bottom -= top;

                        UnsafeNativeMethods.SetWindowPos(this.Handle, IntPtr.Zero, initialWindowRect.Left, top,
                            initialWindowRect.Width, bottom, (int)UnsafeNativeMethods.SetWindowPosFlags.NoActivate |
                                   (int)UnsafeNativeMethods.SetWindowPosFlags.ShowWindow);
                    }
                    this.Refresh();
                    delta = initialWindowRect.Top + initialWindowRect.Height / 2 - p.Y;
                    button.InternalValueChanging(delta);
                }
            }

            internal void ShowWindow(Rectangle r, int width, int height)
            {
                // Joins the working areas of all screens into one bounding rectangle used for
                // clamping.
                Rectangle virtualS = Screen.AllScreens[0].WorkingArea;
                for (int i = 1; i < Screen.AllScreens.Length; i++)
                {
                    virtualS = Rectangle.Union(virtualS, Screen.AllScreens[i].WorkingArea);
                }
                int top = r.Top + (r.Height - height) / 2;
                // For a 40-wide button and a 20-wide popup, left is r.Right + 10, which puts the
                // popup right of the button. The popup is centred vertically on the button.
                int left = r.Right + (r.Width - width) / 2;
                if (left < virtualS.Left) left = virtualS.Left;
                // The right-edge clamp runs after the left-edge clamp, so it takes precedence if
                // the popup is wider than the area.
                if (left + width > virtualS.Right)
                    left = virtualS.Right - width;
                if (top < virtualS.Top) top = virtualS.Top;
                if (top + height > virtualS.Bottom)
                    top = virtualS.Bottom - height;
                this.initialWindowRect = new Rectangle(left, top, width, height);
                this.slideY = this.initialWindowRect.Height / 2;
                UnsafeNativeMethods.SetWindowPos(this.Handle, IntPtr.Zero,
                    this.initialWindowRect.Left, this.initialWindowRect.Top,
                    this.initialWindowRect.Width, this.initialWindowRect.Height,
                    (int)UnsafeNativeMethods.SetWindowPosFlags.NoActivate |
                    (int)UnsafeNativeMethods.SetWindowPosFlags.ShowWindow);
                This = this;
                // The delegate is kept in a field so it stays alive while the native hook refers
                // to it.
                KeyboardHookProcedure = new UnsafeNativeMethods.HookProc(KeyboardHookProc);
                // WH_KEYBOARD with the current thread id installs a hook that sees only this
                // thread's keyboard input.
                keyboardHook = UnsafeNativeMethods.SetWindowsHookEx(UnsafeNativeMethods.WH_KEYBOARD,
                    KeyboardHookProcedure, IntPtr.Zero,
                    UnsafeNativeMethods.GetCurrentThreadId().ToInt32());
                this.isVisible = true;
            }

            internal void HideWindow()
            {
                // The hook is removed only when a handle was stored.
                if (keyboardHook != 0)
                {
                    UnsafeNativeMethods.UnhookWindowsHookEx(keyboardHook);
                }
                UnsafeNativeMethods.SetWindowPos(this.Handle, IntPtr.Zero, 0, 0, 0, 0,
                    (int)UnsafeNativeMethods.SetWindowPosFlags.NoActivate |
                    (int)UnsafeNativeMethods.SetWindowPosFlags.HideWindow);
                this.isVisible = false;
            }
            protected override void OnPaint(PaintEventArgs e)
            {
                Rectangle r = this.ClientRectangle;
                using (Pen p = new Pen(Color.LightGray))
                {
                    e.Graphics.DrawLine(p, r.Width / 2 - 1, 0, r.Width / 2 - 1, r.Height);
                    e.Graphics.DrawLine(p, r.Width / 2, 0, r.Width / 2, r.Height);
                }
                Point pt = new Point(2, slideY);
                // Without extension, the thumb is kept between 1 and Height-1. With extension the
                // window grows with the cursor, so no clamping is applied.
                if (!button.canExtend)
                {
                    if (pt.Y <= 0) pt.Y = 1;
                    if (pt.Y >= r.Height) pt.Y = r.Height - 1;
                }
                // Shifts the image up by half its height so it is centred on slideY.
                pt.Y -= Properties.ImageResources.sliderVertical.Height / 2;
                e.Graphics.DrawImage(Properties.ImageResources.sliderVertical, pt);
                using(Pen p = new Pen(Color.Gray))
                {
                    e.Graphics.DrawRectangle(p, r.Left, r.Top, r.Width - 1, r.Height - 1);
                }
            }

            public static int KeyboardHookProc(int nCode, IntPtr wParam, IntPtr lParam)
            {
                // Negative codes must be passed straight to the next hook.
                if (nCode < 0)
                {
                    return UnsafeNativeMethods.CallNextHookEx(keyboardHook, nCode, wParam, lParam);
                }

                // Detect the Escape key
                if (wParam.ToInt32() == (int)Keys.Escape)
                {
                    This.BeginInvoke((MethodInvoker)delegate
                    {
                        This.Capture = false;
                    });
                    return 1;
                }
                return UnsafeNativeMethods.CallNextHookEx(keyboardHook, nCode, wParam, lParam);
            }

            private UnsafeNativeMethods.HookProc KeyboardHookProcedure;

        }

        private bool canExtend;
        public bool CanExtend
        {
            get { return canExtend; }
            set { canExtend = value; }
        }

        private int value;
        private int initialValue;
        public int Value
        {
            get { return value; }
            // Setting Value also resets the base that drag deltas are added to.
            set { this.value = initialValue = value; }
        }

        public event EventHandler OnValueChanging;
        internal void InternalValueChanging(int delta)
        {
            // With a base of 10 and delta 25, value becomes 35. The base is not updated on
            // release, so the next drag starts from the same base unless Value is set.
            value = initialValue + delta;
            if (OnValueChanging != null) OnValueChanging(this, EventArgs.Empty);
        }
        public event EventHandler OnValueChanged;
        internal void InternalValueChanged(int delta)
        {
            value = initialValue + delta;
            if (OnValueChanged != null) OnValueChanged(this, EventArgs.Empty);
        }

        public override void InternalMouseDown(MouseEventArgs objArg)
        {
            // A disabled button shows no popup.
            if(!Enabled) return;
            base.InternalMouseDown(objArg);
            if (caption == null)
                caption = new SliderCaption(this);
            Control owner = GetOwner() as Control;
            // Falls back to the container control when the owner is not a Control.
            if (owner == null) owner = ContainerControl as Control;
            if (owner != null)
            {
                // The popup is 20 wide and 250 high, positioned relative to the button's screen
                // rectangle.
                caption.ShowWindow(owner.RectangleToScreen(this.Bounds), 20, 250);
            }
        }

        public override void InternalMouseUp(MouseEventArgs objArg)
        {
            if(!Enabled) return;
            base.InternalMouseUp(objArg);
            // Capture is taken through BeginInvoke, so it happens after the current mouse-up
            // processing has finished.
            if (caption.IsVisible) caption.BeginInvoke((MethodInvoker)delegate
            {
                caption.Capture = true;
            });
        }
    }
}
