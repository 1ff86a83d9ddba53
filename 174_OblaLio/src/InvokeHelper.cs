/*
 * Marshals work onto the thread that owns the application's main form, using BeginInvoke on that
 * form. PendingState is a per-caller flag that collapses repeated requests into a single queued
 * call until that call starts running. pendingTaskCount is raised before each call is posted and
 * lowered when the call begins on the main thread, so PendingTaskCount reports calls that are
 * posted but not yet started.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace OblaLio
{
    public static class InvokeHelper
    {
        public class PendingState
        {
            private int isPending;

            public PendingState()
            { }

            /// <summary>
            /// Returns true only for the caller that flips the flag from 0 to 1; concurrent callers
            /// get false.
            /// </summary>
            internal bool SetPending()
            {
                return (Interlocked.CompareExchange(ref this.isPending, 1, 0) == 0);
            }

            /// <summary>
            /// Resets the flag to 0 and reports whether it had been set.
            /// </summary>
            internal bool ClearPending()
            {
                return (Interlocked.Exchange(ref this.isPending, 0) != 0);
            }
        }

        private static volatile int pendingTaskCount;
        public static int PendingTaskCount { get { return InvokeHelper.pendingTaskCount; } }

        public static bool InvokeRequired
        {
            get
            {
                // In a console runtime, or before a main form exists, every caller counts as
                // already being on the right thread.
                if (RuntimeHelper.Current == RuntimeEnvironment.Console)
                    return false;
                Form form = ApplicationHelper.Instance.MainForm;
                if (form == null)
                    return false;
                return form.InvokeRequired;
            }
        }

        public static object Invoke(Delegate task)
        {
            // Without a main form the call is skipped and null is returned; the task is not run
            // inline.
            Form form = ApplicationHelper.Instance.MainForm;
            if (form == null)
                return null;
            return form.Invoke(task);
        }

        public static IAsyncResult BeginInvoke(Delegate task)
        {
            Form form = ApplicationHelper.Instance.MainForm;
            if (form == null)
                return null;
            return form.BeginInvoke(task);
        }

        /// <summary>
        /// Requires MainForm to be set. Off the UI thread the task is posted and this returns at
        /// once; on the UI thread the task runs synchronously here. The loop body runs once,
        /// because every path reaches the break.
        /// </summary>
        public static void ExecuteOnMainThread(Task task)
        {
            for (; ; )
            {
                Form form = ApplicationHelper.Instance.MainForm;
                if (form.InvokeRequired)
                {
                    Interlocked.Increment(ref InvokeHelper.pendingTaskCount);
                    form.BeginInvoke(new MethodInvoker(() =>
                       {
                            Interlocked.Decrement(ref InvokeHelper.pendingTaskCount);
                           task();
                       }));
                }
                else
                    task();
                break;
            }
        }

        /// <summary>
        /// As ExecuteOnMainThread(Task), for a task not started yet: it runs on the main thread, synchronously there.
        /// </summary>
        public static void ExecuteOnMainThread(System.Threading.Tasks.Task task)
        {
            ExecuteOnMainThread(() => task.RunSynchronously());
        }

        public static void InvokeOnMainThreadIfNotPending(PendingState pending, Task task)
        {
            // A call made while one is already pending is dropped, not queued. The flag clears
            // before the task runs, so a request made during the task posts again.
            for (; ; )
            {
                if (pending.SetPending())
                {
                    Form form = ApplicationHelper.Instance.MainForm;
                    // With no main form the task runs inline on the calling thread.
                    if (form == null)
                    {
                        pending.ClearPending();
                        task();
                    }
                    else
                    {
                        // Even on the UI thread the task is posted rather than run inline.
                        Interlocked.Increment(ref InvokeHelper.pendingTaskCount);
                        form.BeginInvoke(new MethodInvoker(() =>
                           {
                                Interlocked.Decrement(ref InvokeHelper.pendingTaskCount);
                               pending.ClearPending();
                               task();
                           }));
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Requires a non-null MainForm. The disposed check is repeated when the queued task runs,
        /// because the object may be disposed while queued.
        /// </summary>
        /// <summary>
        /// As ExecuteOnMainThreadIfNotPending with a Task delegate, for a task not started yet: it runs on the main
        /// thread, synchronously there.
        /// </summary>
        public static void ExecuteOnMainThreadIfNotPending(PendingState pending, INotifyDisposed disposable, System.Threading.Tasks.Task task)
        {
            ExecuteOnMainThreadIfNotPending(pending, disposable, () => task.RunSynchronously());
        }

        public static void ExecuteOnMainThreadIfNotPending(PendingState pending, INotifyDisposed disposable, Task task)
        {
            for (; ; )
            {
                Form form = ApplicationHelper.Instance.MainForm;

                // Only the off-thread path consults the flag. On the UI thread the task runs now
                // and the flag is cleared, but a call that was already posted will still run.
                if (form.InvokeRequired)
                {
                    if (!pending.SetPending())
                        break;
                    else
                    {
                        Interlocked.Increment(ref InvokeHelper.pendingTaskCount);
                        form.BeginInvoke(new MethodInvoker(() =>
                           {
                                Interlocked.Decrement(ref InvokeHelper.pendingTaskCount);
                               pending.ClearPending();
                               if (disposable == null || !disposable.IsDisposed)
                                   task();
                           }));
                    }
                }
                else
                {
                    pending.ClearPending();
                    if (disposable == null || !disposable.IsDisposed)
                        task();
                }

                break;
            }
        }
    }
}
