/*
 * Groups the three wait handles used to coordinate a start-processing, processing-completed and
 * exit cycle. EventArray holds only the start and exit handles, at the indices named by Events, so
 * the index returned by WaitHandle.WaitAny on it can be compared against Events directly.
 */
using System.Threading;

namespace OblaLio.Inference
{
    public class NewPowerSelectionSyncEvents
    {
        public enum Events { StartProcessing, StopThread };

        private EventWaitHandle startProcessingEvent;
        private EventWaitHandle processingCompletedEvent;
        private EventWaitHandle exitThreadEvent;
        private WaitHandle[] eventArray;

        public NewPowerSelectionSyncEvents()
        {
            // Auto-reset and initially unsignaled, so each Set releases a single waiter and then
            // clears by itself.
            this.startProcessingEvent = new AutoResetEvent(false);
            // Manual-reset and initially signaled, so waiting on it returns at once before any
            // processing has been requested; it is kept out of EventArray.
            this.processingCompletedEvent = new ManualResetEvent(true);
            this.exitThreadEvent = new ManualResetEvent(false);

            // Slot order must follow Events: when both handles are set, WaitAny reports the lower
            // index, StartProcessing.
            this.eventArray = new WaitHandle[2];
            this.eventArray[(int)Events.StartProcessing] = this.startProcessingEvent;
            this.eventArray[(int)Events.StopThread] = this.exitThreadEvent;
        }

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
