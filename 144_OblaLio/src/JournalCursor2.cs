using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// The mouse pointer while a journal replays: shown while the replay runs slowly enough to be watched (a
    /// delay between steps, or a movie being recorded) and hidden again when it runs at full speed and at its end.
    /// Show and Hide are kept in pairs, so the pointer's display count ends where it started.
    /// </summary>
    public static class JournalCursor2
    {
        private static bool isVisible;

        public static bool IsVisible
        {
            get { return isVisible; }
        }

        public static void Show()
        {
            Show(null);
        }

        /// <summary>
        /// Shows the pointer; over the owner when one is given.
        /// </summary>
        public static void Show(Control owner)
        {
            if (isVisible)
            {
                return;
            }
            if (owner != null)
            {
                owner.Cursor = Cursors.Default;
            }
            Cursor.Show();
            isVisible = true;
        }

        /// <summary>
        /// Moves the shown pointer to where a replayed mouse event happens in the control: to screenPoint when
        /// the caller gives the point on the screen, else to the event's point in the control. A hidden pointer
        /// is not moved.
        /// </summary>
        public static void Update(Control control, MouseEventArgs e, Point? screenPoint)
        {
            if (!isVisible)
            {
                return;
            }
            Cursor.Position = screenPoint ?? control.PointToScreen(e.Location);
        }

        public static void Hide()
        {
            if (!isVisible)
            {
                return;
            }
            Cursor.Hide();
            isVisible = false;
        }
    }
}
