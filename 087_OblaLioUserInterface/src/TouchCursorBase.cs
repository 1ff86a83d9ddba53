using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The on-screen touch cursor: one layered popup window per touch id, placed with its centre on
    /// a screen point. The derived class draws the cursor image for the current CursorState (Down,
    /// Out...) and the buttons that are on. The window can be dragged by the finger, which moves
    /// the cursor; IsDragging tells the scene that such a drag is going on.
    /// </summary>
    internal abstract class TouchCursorBase
    {
        /// <summary>
        /// Which of the cursor's buttons are shown.
        /// </summary>
        internal enum ShowButtons
        {
            None,
            All
        }

        static readonly Dictionary<int, TouchCursorBase> cursors = new Dictionary<int, TouchCursorBase>();

        protected int cursorWidth;
        protected int cursorHeight;
        protected int cursorCenterX;
        protected int cursorCenterY;
        protected Bitmap cursorImage;
        protected Rectangle cursorRectangle;
        protected Point cursorTopLeft;
        protected PointF[] buttonCenter;
        protected PointF selectButtonCenter;
        protected bool[] buttonOn = new bool[7];
        protected bool scroll;

        CursorWindow window;
        bool visible;
        bool dragging;
        Point dragOffset;

        /// <summary>
        /// The cursor of touch id; the derived class lays out the buttons it shows (showButtons)
        /// for the hand it is made for (leftHanded) in its own constructor.
        /// </summary>
        protected TouchCursorBase(int id, ShowButtons showButtons, bool leftHanded)
        {
        }

        /// <summary>
        /// The state the cursor is drawn in.
        /// </summary>
        internal CursorState CursorState { get; private set; }

        /// <summary>
        /// Draws the cursor image for the current state and puts it on the window.
        /// </summary>
        internal abstract void DrawCursor(IntPtr hWnd, Graphics graphics, bool drawBackground);

        /// <summary>
        /// Shows the cursor of the id centred on the screen point, making it on first use.
        /// </summary>
        public static void Show(int id, Point location, bool isPenActive)
        {
            TouchCursorBase cursor;
            if (!cursors.TryGetValue(id, out cursor))
                cursors[id] = cursor = new TouchCursor(id);
            cursor.MoveTo(location);
            if (cursor.window == null || cursor.window.IsDisposed)
                cursor.window = new CursorWindow(cursor);
            cursor.visible = true;
            cursor.Redraw();
            if (!cursor.window.Visible)
                cursor.window.Show();
        }

        /// <summary>
        /// Moves a shown cursor so its centre is on the screen point.
        /// </summary>
        public static void Update(int id, Point location, bool isPenActive)
        {
            TouchCursorBase cursor;
            if (cursors.TryGetValue(id, out cursor) && cursor.visible)
            {
                cursor.MoveTo(location);
                cursor.Redraw();
            }
        }

        /// <summary>
        /// Clears the remove flags and sets the add flags of the cursor's state, and redraws it.
        /// </summary>
        public static void Update(int id, CursorState remove, CursorState add)
        {
            TouchCursorBase cursor;
            if (cursors.TryGetValue(id, out cursor))
            {
                cursor.CursorState = (cursor.CursorState & ~remove) | add;
                if (cursor.visible)
                    cursor.Redraw();
            }
        }

        public static void Hide(int id)
        {
            TouchCursorBase cursor;
            if (cursors.TryGetValue(id, out cursor) && cursor.visible)
            {
                cursor.visible = false;
                cursor.dragging = false;
                cursor.window.Hide();
            }
        }

        public static bool IsVisible(int id)
        {
            TouchCursorBase cursor;
            return cursors.TryGetValue(id, out cursor) && cursor.visible;
        }

        /// <summary>
        /// The screen point the cursor is centred on.
        /// </summary>
        public static Point GetPosition(int id)
        {
            TouchCursorBase cursor;
            if (!cursors.TryGetValue(id, out cursor))
                return Point.Empty;
            return new Point(cursor.cursorTopLeft.X + cursor.cursorCenterX, cursor.cursorTopLeft.Y + cursor.cursorCenterY);
        }

        public static CursorState GetCursorState(int id)
        {
            TouchCursorBase cursor;
            return cursors.TryGetValue(id, out cursor) ? cursor.CursorState : CursorState.Empty;
        }

        /// <summary>
        /// True while the cursor of the id is being dragged by the finger.
        /// </summary>
        public static bool IsDragging(int id)
        {
            TouchCursorBase cursor;
            return cursors.TryGetValue(id, out cursor) && cursor.dragging;
        }

        void MoveTo(Point location)
        {
            cursorTopLeft = new Point(location.X - cursorCenterX, location.Y - cursorCenterY);
        }

        void Redraw()
        {
            using (Graphics graphics = window.CreateGraphics())
                DrawCursor(window.Handle, graphics, true);
        }

        /// <summary>
        /// The layered popup that shows the cursor. It never takes the focus; a press on it starts
        /// a drag that moves the cursor with the finger.
        /// </summary>
        class CursorWindow : Form
        {
            const int WS_EX_TOOLWINDOW = 0x00000080;
            const int WS_EX_LAYERED = 0x00080000;
            const int WS_EX_NOACTIVATE = 0x08000000;

            readonly TouchCursorBase cursor;

            public CursorWindow(TouchCursorBase cursor)
            {
                this.cursor = cursor;
                FormBorderStyle = FormBorderStyle.None;
                ShowInTaskbar = false;
                TopMost = true;
                StartPosition = FormStartPosition.Manual;
                Bounds = new Rectangle(cursor.cursorTopLeft, cursor.cursorRectangle.Size);
            }

            protected override bool ShowWithoutActivation
            {
                get { return true; }
            }

            protected override CreateParams CreateParams
            {
                get
                {
                    CreateParams createParams = base.CreateParams;
                    createParams.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_LAYERED | WS_EX_NOACTIVATE;
                    return createParams;
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                cursor.dragging = true;
                cursor.dragOffset = e.Location;
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                if (cursor.dragging)
                {
                    Point screen = PointToScreen(e.Location);
                    cursor.cursorTopLeft = new Point(screen.X - cursor.dragOffset.X, screen.Y - cursor.dragOffset.Y);
                    cursor.Redraw();
                }
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                cursor.dragging = false;
            }
        }
    }
}
