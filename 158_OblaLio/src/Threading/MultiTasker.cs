/*
 * Counts down a fixed number of tasks. In threaded mode, each AddTask runs its task on the thread
 * pool, and an atomic decrement sets a ManualResetEvent when the count reaches zero, which
 * releases WaitUntilDone; SkipTask counts a task without running one. In unthreaded mode, tasks
 * run inline on the caller, no event exists, and WaitUntilDone returns at once.
 */
using System.Threading;

namespace OblaLio.Threading
{
    public class MultiTasker : Disposable
    {
        private readonly ManualResetEvent waitHandle;
        private int nTasks;
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                    waitHandle?.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public MultiTasker(int nTasks) : this(nTasks, true) { }
        /// <summary>
        /// Threaded mode needs exactly nTasks adds or skips: fewer calls, or a count of 0, leave
        /// the event unset and WaitUntilDone blocked.
        /// </summary>
        public MultiTasker(int nTasks, bool threaded)
        {
            this.nTasks = nTasks;
            if (threaded)
                waitHandle = new ManualResetEvent(false);
        }

        public bool IsThreaded => waitHandle != null;

        public void AddTask(Task task)
        {
            if (IsThreaded)
                ThreadPool.QueueUserWorkItem(
                    a =>
                    {
                        task();
                        if (Interlocked.Decrement(ref nTasks) == 0)
                            waitHandle.Set();
                    });
            else
            {
                task();
                nTasks--;
            }
        }

        public void SkipTask()
        {
            if (IsThreaded)
            {
                if (Interlocked.Decrement(ref nTasks) == 0)
                    waitHandle.Set();
            }
            else
                nTasks--;
        }

        public void WaitUntilDone()
        {
            if (IsThreaded) waitHandle.WaitOne();
        }
    }
}
