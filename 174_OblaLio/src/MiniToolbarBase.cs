using System;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The borderless window of a mini toolbar, shown beside the cursor over a graphics window. Its
    /// message filter closes it when the user clicks elsewhere or moves away, disables it while
    /// Ctrl or Shift is held, and fades it by the cursor's distance.
    /// </summary>
    public class MiniToolbarBase : Form
    {
        /// <summary>
        /// Asked to close (on a tool change); closes and returns true unless a toolbar refuses.
        /// </summary>
        public virtual bool TryClose(EventArgs e)
        {
            Close();
            return true;
        }

        // Distances in pixels at normal scaling: the cursor may move this far from the toolbar
        // before it closes (and fully fades), narrower until the cursor has been over it.
        private const int MinMoveDistance = 100;
        private const int MaxMoveDistance = 200;
        private const int MinFadeDistance = 80;
        private const int MaxFadeDistance = 160;

        private IWin32Window ownerInternal;
        private MiniToolbarMessageFilter messageFilter;
        private bool isDisabled;

        public MiniToolbarBase()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Fade = true;
            CloseOnMouseWheel = true;
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        /// <summary>
        /// The window the toolbar was shown over; typed keys go back to it.
        /// </summary>
        public IWin32Window OwnerInternal
        {
            get { return ownerInternal; }
        }

        /// <summary>
        /// The filter made when the toolbar is shown; the host adds it to the message loop and
        /// removes it when the toolbar closes.
        /// </summary>
        public MiniToolbarMessageFilter MessageFilter
        {
            get { return messageFilter; }
        }

        /// <summary>
        /// A disabled toolbar takes no input.
        /// </summary>
        public bool IsDisabled
        {
            get { return isDisabled; }
            set
            {
                isDisabled = value;
                Enabled = !value;
            }
        }

        /// <summary>
        /// Whether the toolbar holds the focus.
        /// </summary>
        public bool IsActive
        {
            get { return ContainsFocus; }
        }

        /// <summary>
        /// While locked, Ctrl and Shift do not disable the toolbar.
        /// </summary>
        public bool IsFormLocked { get; set; }

        /// <summary>
        /// Set when the user clicks on the toolbar.
        /// </summary>
        public bool Clicked { get; set; }

        /// <summary>
        /// Set with Clicked: the click ends any lock on the toolbar.
        /// </summary>
        public bool ClearLock { get; set; }

        /// <summary>
        /// Whether the toolbar fades as the cursor moves away; true unless a toolbar turns it off.
        /// </summary>
        public bool Fade { get; set; }

        /// <summary>
        /// Whether the mouse wheel closes the toolbar.
        /// </summary>
        public bool CloseOnMouseWheel { get; set; }

        /// <summary>
        /// Pixels between the show point and the toolbar (larger for touch and pen).
        /// </summary>
        public int Offset { get; set; }

        public virtual bool IsAvailableInDisco
        {
            get { return true; }
        }

        public virtual Point CursorPosition
        {
            get { return Cursor.Position; }
        }

        /// <summary>
        /// Shows the toolbar above the given point (the cursor when there is none) over the owner
        /// control, with the context menu at the point when there is one.
        /// </summary>
        public void Show(Control owner, float dpiScale, Point? location, ContextMenuStrip menuStrip)
        {
            ownerInternal = owner;
            RecalcSize();
            Point point = location ?? CursorPosition;
            Location = new Point(point.X, point.Y - Height - Offset);

            messageFilter = new MiniToolbarMessageFilter(this,
                (int)(MinMoveDistance * dpiScale), (int)(MaxMoveDistance * dpiScale),
                (int)(MinFadeDistance * dpiScale), (int)(MaxFadeDistance * dpiScale));
            messageFilter.OpacityChanged += (sender, e) => Opacity = messageFilter.Opacity;
            messageFilter.CloseForm += (sender, e) => Close();

            Form ownerForm = owner != null ? owner.FindForm() : null;
            if (ownerForm != null)
                Show(ownerForm);
            else
                Show();
            if (menuStrip != null)
                menuStrip.Show(point);
        }

        /// <summary>
        /// Fits the window to its controls.
        /// </summary>
        public virtual void RecalcSize()
        {
            Rectangle bounds = Rectangle.Empty;
            foreach (Control control in Controls)
                bounds = bounds.IsEmpty ? control.Bounds : Rectangle.Union(bounds, control.Bounds);
            if (!bounds.IsEmpty)
                ClientSize = new Size(bounds.Right, bounds.Bottom);
        }

        /// <summary>
        /// 1 when the screen point is on the shown toolbar, else 0.
        /// </summary>
        public int HitTest(Point screenPoint)
        {
            return Visible && Bounds.Contains(screenPoint) ? 1 : 0;
        }

        /// <summary>
        /// Whether the focused control is a spin box, which takes the mouse wheel.
        /// </summary>
        public bool IsSpinBoxControlFocused()
        {
            for (Control control = ActiveControl; control != null; control = control.Parent)
            {
                if (control is UpDownBase)
                    return true;
                if (control == this)
                    break;
            }
            return false;
        }

        /// <summary>
        /// Whether the focused control takes typed text.
        /// </summary>
        public bool IsInputControlFocused()
        {
            Control control = ActiveControl;
            return control is TextBoxBase || control is ComboBox || IsSpinBoxControlFocused();
        }
    }
}
