using System;
using System.Timers;
using System.Windows.Forms;
using OblaLio.Win32;

namespace OblaLio
{
    /// <summary>
    /// A helper for setting the cursor. To use, create a using statement.
    /// The cursor will be set to whatever is passed in, and restored on exiting.
    /// Note that this is safe to call with null.
    /// </summary>
    public class SetCursor : Disposable
    {
        private readonly Cursor oldCursor;
        private readonly Cursor cursor;
        private readonly System.Timers.Timer cursorTimer;
        private readonly IntPtr mainThreadId;
        private const int cursorDelay = 750;

        /// <summary>
        /// Sets the cursor now, or with delay after cursorDelay milliseconds (so short operations
        /// do not flash it); the cursor current before is restored on dispose.
        /// </summary>
        public SetCursor(Cursor cursor, bool delay = false)
        {
            this.oldCursor = Cursor.Current;
            this.cursor = cursor;
            if (cursor == null)
                return;
            if (delay)
            {
                this.mainThreadId = UnsafeNativeMethods.GetCurrentThreadId();
                this.cursorTimer = new System.Timers.Timer(cursorDelay);
                this.cursorTimer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
                this.cursorTimer.Start();
            }
            else
            {
                Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// A System.Timers timer fires on a pool thread. Attaching to the main thread's input lets
        /// Cursor.Current affect that thread's cursor. The timer is stopped first so this runs only
        /// once.
        /// </summary>
        private void timer_Elapsed(object sender, EventArgs e)
        {
            StopCursorTimer();
            IntPtr ourThread = UnsafeNativeMethods.GetCurrentThreadId();
            UnsafeNativeMethods.AttachThreadInput(ourThread, mainThreadId, true);
            Cursor.Current = cursor;
            UnsafeNativeMethods.AttachThreadInput(ourThread, mainThreadId,
                false);
        }

        private void StopCursorTimer()
        {
            if (cursorTimer != null)
            {
                cursorTimer.Stop();
                cursorTimer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
                cursorTimer.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // Setting the cursor to default, then back to normal wait module paints the screen.
                // So to avoid that re-paint we only set it back to normal if it was changed.
                if (Cursor.Current != oldCursor) 
                {
                    Cursor.Current = oldCursor;
                }
                // The finally block runs base.Dispose even if restoring the cursor throws.
                StopCursorTimer();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

    }
}
