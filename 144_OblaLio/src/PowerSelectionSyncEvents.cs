/*
 * Holds the wait handles a worker thread and its caller can use to signal each other: one to start
 * processing, one for completed processing and one to exit, each behind a get-only property, plus
 * an array of wait handles.
 */
using System.Threading;

namespace OblaLio
{
    public class PowerSelectionSyncEvents
    {
        /// <summary>
        /// The values 0 and 1 have the form of the index that WaitHandle.WaitAny returns for an
        /// array, so they can name positions in EventArray.
        /// </summary>
        public enum Events
        {
            StartProcessing = 0,
            StopThread = 1,
        }

        private EventWaitHandle startProcessingEvent;
        private EventWaitHandle processingCompletedEvent;
        private EventWaitHandle exitThreadEvent;
        /// <summary>
        /// Being readonly, the array reference can only be set in a constructor or initializer,
        /// though its elements can still be replaced.
        /// </summary>
        private readonly WaitHandle[] eventArray;

        public EventWaitHandle ExitThreadEvent
        {
            get { return this.exitThreadEvent; }
        }
        public EventWaitHandle ProcessingCompletedEvent
        {
            get { return this.processingCompletedEvent; }
        }
        public EventWaitHandle StartProcessingEvent
        {
            get { return this.startProcessingEvent; }
        }
        public WaitHandle[] EventArray
        {
            get { return this.eventArray; }
        }
    }
}
