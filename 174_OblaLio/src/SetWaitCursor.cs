using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Mirrors SetCursor, but simplifies access to the standard WaitCursor.
    /// One could easily subclass SetCursor directly, but this pattern might be useful downstream.
    /// </summary>
    public class SetWaitCursor : SetCursor
    {
        public SetWaitCursor(bool delay = false) : base(WaitCursor, delay)
        {
        }

        /// <summary>
        /// Read on every access, so a change of minimal mode applies to the next SetWaitCursor.
        /// </summary>
        public static Cursor WaitCursor =>
            MinimalHelper.Instance.IsMinimalSr ? MinimalHelper.WaitCursor : Cursors.WaitCursor;
    }
}
