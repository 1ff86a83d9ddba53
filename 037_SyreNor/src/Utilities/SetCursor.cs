using SyreNor.Properties;

using OblaLio.Api.V23;

namespace SyreNor.Utilities
{

    /// <summary>
    /// Handles setting the cursor and restores the previous one on dispose.
    /// Needs to be disposed or use using ()
    /// </summary>
    public class SetCursor : OblaLio.Disposable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cursor"></param>
        public SetCursor(System.Windows.Forms.Cursor cursor)
        {
            // The current cursor is saved first so that Dispose can restore it.
            oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = cursor;
        }

        /// <summary>
        /// Disposes object / using-block
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The finally block ensures base disposal still runs if restoring the cursor throws.
            try
            {
                System.Windows.Forms.Cursor.Current = oldCursor;
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        readonly System.Windows.Forms.Cursor oldCursor;
    }
}
