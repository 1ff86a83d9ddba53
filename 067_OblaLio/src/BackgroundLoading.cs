/*
 * Counts live background-loading jobs across all threads and lets other code wait until none
 * remain. Each BackgroundLoading instance adds one to a shared count when constructed and removes
 * one when disposed. The first increment resets a manual-reset event and raises Started, and the
 * last decrement raises Completed and then sets the event. The start helpers create the instance
 * on the calling thread and hand it to a new background thread, which disposes it after running
 * the task, so the count is already raised when they return. Waiters block on the event, and
 * WaitForCompleted keeps pinging while it waits.
 */
using System;
using System.Threading;

namespace OblaLio
{
    /// <summary>
    /// Background loading/auto-save/etc. started by background thread auto-save
    /// </summary>
    public class BackgroundLoading : Disposable
    {
        /// <summary>
        /// Starts signalled, so waits return at once while the count is zero; it is kept
        /// unsignalled while the count is above zero.
        /// </summary>
        private static readonly ManualResetEvent backgroundThreadCompleted = new ManualResetEvent(true);
        /// <summary>
        /// Changed only under backgroundThreadCountPadlock; volatile so that IsInProgress can read
        /// it without taking the lock.
        /// </summary>
        private static volatile int backgroundThreadCount = 0;
        private static object backgroundThreadCountPadlock = new object();
        /// <summary>
        /// Per-thread flag: the two start helpers set it to true as the first step of their thread
        /// body.
        /// </summary>
        [ThreadStatic] public static bool isBackgroundLoadingThread;

        public static bool IsBackgroundLoadingThread
        {
            get { return BackgroundLoading.isBackgroundLoadingThread; }
            private set { BackgroundLoading.isBackgroundLoadingThread = value; }
        }

        public BackgroundLoading()
        {
            IncrementBackgroundThreadCount();
        }

        public static bool StartBackgroundLoadingThread(Task task)
        {
            // Created before the thread starts, so the count is raised before this method returns;
            // a caller that waits right after sees the job as in progress.
            var backgroundLoading = new BackgroundLoading();
            var startedThread = ThreadHelper.StartBackgroundThread(new Task(() =>
            {
                BackgroundLoading.IsBackgroundLoadingThread = true;
                using (backgroundLoading)
                {
                    task();
                }
            })) != null;
            // If no thread was started the task never runs, so the instance is disposed here to
            // bring the count back down.
            if (!startedThread)
            {
                backgroundLoading.Dispose();
            }
            return startedThread;
        }

        public static bool WaitForCompletedAndStartBackgroundLoadingThread(Task task)
        {
            // Unlike StartBackgroundLoadingThread, this first waits until no other job is running.
            var backgroundLoading = WaitForCompletedAndBeginBackgroundLoading();
            var startedThread = ThreadHelper.StartBackgroundThread(new Task(() =>
            {
                IsBackgroundLoadingThread = true;
                using (backgroundLoading)
                {
                    task();
                }
            })) != null;
            if (!startedThread)
            {
                backgroundLoading.Dispose();
            }
            return startedThread;
        }

        public static BackgroundLoading WaitForCompletedAndBeginBackgroundLoading()
        {
            while (true) // If begin fails because we are now loading, we need to loop
            {
                WaitForCompleted();
                // The zero check and the construction sit in the same lock block; if another job
                // raised the count after WaitForCompleted returned, the loop waits again.
                using (new DisposableLock(backgroundThreadCountPadlock))
                {
                    if (backgroundThreadCount == 0)
                    {
                        return new BackgroundLoading();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Only an explicit Dispose lowers the count; the finalizer path leaves it
                    // unchanged.
                    DecrementBackgroundThreadCount();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        public static bool IsInProgress => backgroundThreadCount > 0;

        private static void IncrementBackgroundThreadCount()
        {
            using (new DisposableLock(backgroundThreadCountPadlock))
            {
                if (backgroundThreadCount == 0)
                {
                    // Reset and Started happen only on the step from 0 to 1, so overlapping jobs
                    // raise Started once; with two jobs the event stays reset until both are
                    // disposed.
                    backgroundThreadCompleted.Reset();
                    OnStarted(EventArgs.Empty);
                }
                backgroundThreadCount++;
            }
        }

        private static void DecrementBackgroundThreadCount()
        {
            using (new DisposableLock(backgroundThreadCountPadlock))
            {
                backgroundThreadCount--;
                if (backgroundThreadCount == 0)
                {
                    OnCompleted(EventArgs.Empty);
                    backgroundThreadCompleted.Set();
                }
            }
        }

        public static void WaitForCompleted()
        {
            // The try/finally makes DoneTryingToAcquireLock run even if waiting or pinging throws.
            DisposableLock.StartTryingToAcquireLock();
            try
            {
                while (!backgroundThreadCompleted.WaitOne(100))
                {
                    // We need to ping because if we are in the main thread and this was called in the message pump,
                    // background loading may be waiting for us to ping.
                    Pinger.Ping(true, 0d);
                }
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        public static bool TryWaitForCompletedWithTimeout(int timeoutInMs)
        {
            DisposableLock.StartTryingToAcquireLock();
            try
            {
                // Returns true if the count reached zero within the timeout and false otherwise;
                // unlike WaitForCompleted it does not ping while waiting.
                return backgroundThreadCompleted.WaitOne(timeoutInMs, false);
            }
            finally
            {
                DisposableLock.DoneTryingToAcquireLock();
            }
        }

        /// <summary>
        /// The background loading has completed
        /// </summary>
        public static event EventHandler Completed;

        protected static void OnCompleted(EventArgs args)
        {
            Completed?.Invoke(typeof(PackagePartArchiver), args);
        }

        public static event EventHandler Started;
        protected static void OnStarted(EventArgs args)
        {
            Started?.Invoke(typeof(PackagePartArchiver), args);
        }
    }
}
