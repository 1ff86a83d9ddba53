using System;
using System.Threading;
using OblaLio.Collections;

namespace OblaLio.Inference
{
    /// <summary>
    /// This class manages background search thread.  Building a model's power selection 
    /// list of relations items can be a long running process so we place it in the background 
    /// and allow users to abort it.
    /// </summary>
    public class RelationSearchThread
    {
        private readonly Action<string> showMessage;
        private readonly Action calculateListItems;
        private Thread thread;
        private RelationSyncEvents relationSyncEvents;
        private NewPowerSelectionSyncEvents syncEvents;

        /// <summary>
        /// Both callbacks are required. calculateListItems runs on the background thread, not on
        /// the caller's thread.
        /// </summary>
        public RelationSearchThread(Action<string> showMessage, Action calculateListItems)
        {
            Argument.IsNotNull("showMessage", showMessage);
            Argument.IsNotNull("calculateListItems", calculateListItems);

            this.showMessage = showMessage;
            this.calculateListItems = calculateListItems;
        }

        public RelationSyncEvents RelationSyncEvents
        {
            get { return this.relationSyncEvents; }
        }

        /// <summary>
        /// Returns true if processing events have been aborted by the user.
        /// </summary>
        public bool IsAborted
        {
            get
            {
                if (this.relationSyncEvents == null)
                    return false;
                return this.relationSyncEvents.IsAborted;
            }
        }

        /// <summary>
        /// Return true if the thread has been stopped, but isn't terminated.
        /// </summary>
        public bool IsStopped
        {
            // Waiting with a zero timeout only polls the event. With no events created yet, the
            // thread counts as stopped.
            get { return relationSyncEvents == null || relationSyncEvents.StopEvent.WaitOne(0, true); }
        }

        /// <summary>
        /// This function interrupts the background thread.
        /// </summary>
        public void Interrupt()
        {
            thread?.Interrupt();
        }

        private void StartThread()
        {
            if (this.relationSyncEvents == null)
                this.relationSyncEvents = new RelationSyncEvents();
          
            if (this.syncEvents == null)
                this.syncEvents = new NewPowerSelectionSyncEvents();
            // The exit signal is cleared before any start, so a previous StopThread cannot end the
            // new loop at once.
            this.syncEvents.ExitThreadEvent.Reset();
            if (thread == null)
            {
                // Lowest priority and background status keep the search from starving the UI or
                // blocking process exit. The UI culture is copied so that resource messages match.
                thread = new Thread(new ThreadStart(PowerSelectionThread));
                thread.Priority = ThreadPriority.Lowest;
                thread.Name = "PowerSelection";
                thread.IsBackground = true;
                thread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                thread.Start();
            }
        }

        public void StopThread()
        {
            try
            {
                if (thread != null)
                {
                    // Current work must finish before the exit event is set. Otherwise Join could
                    // wait behind a calculation that is still running.
                    StopProcessing();
                    syncEvents.ExitThreadEvent.Set();
                    thread.Join();
                }
            }
            finally
            {
                // Cleared even if Join throws, so the next StartProcessing builds a new thread.
                thread = null;
            }
        }

        public void StopProcessing()
        {
            if (thread != null)
            {
                relationSyncEvents.StopEvent.Set();
                // A zero-timeout check skips the message when no work is running. Otherwise the
                // call blocks until the running calculation signals that it has completed.
                if (syncEvents.ProcessingCompletedEvent.WaitOne(0, true))
                {
                    // user got 'too' excited, it's already stopped!
                }
                else
                {
                    showMessage.Invoke(Properties.Resources.Stopping);
                    syncEvents.ProcessingCompletedEvent.WaitOne(-1, true);
                }
                // The stop is reset so that the next processing run does not see a stale stop
                // request.
                relationSyncEvents.StopEvent.Reset();
            }
        }

        public void StartProcessing()
        {
            if (thread == null)
                StartThread();
            syncEvents.StartProcessingEvent.Set();
        }

        #region Power Selection Thread

        public void PowerSelectionThread()
        {
            // Index 1 of EventArray is taken to be the exit event. Any other signaled handle
            // starts one calculation run.
            while (WaitHandle.WaitAny(syncEvents.EventArray) != 1)
            {
                // ProcessingCompletedEvent is cleared for the duration of a run, so StopProcessing
                // waits for the run to finish.
                syncEvents.ProcessingCompletedEvent.Reset();

                calculateListItems.Invoke();

                syncEvents.ProcessingCompletedEvent.Set();
            }
        }

        #endregion
    }
}
