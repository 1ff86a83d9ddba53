using System;
using System.Windows.Forms;

namespace ScriptFoundation.Services
{
    /// <summary>
    /// What the scripting parts share of the application: its main control, set at start-up, whose
    /// thread is the main (UI) thread.
    /// </summary>
    public static class ApplicationServices
    {
        public static Control Control { get; set; }

        /// <summary>
        /// Runs the action on the main thread: at once when called there (or before a main control
        /// is set), else queued to the main control's thread.
        /// </summary>
        public static void RunOnMainThread(Action action)
        {
            var control = Control;
            if (control == null || control.IsDisposed || !control.InvokeRequired)
            {
                action();
                return;
            }

            control.BeginInvoke(action);
        }
    }
}
