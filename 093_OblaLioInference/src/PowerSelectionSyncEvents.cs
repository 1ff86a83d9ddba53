/*
 * Holds a set of synchronization handles for requesting processing, reporting completion and
 * asking a thread to exit. EventArray pairs the start and exit handles at the positions given by
 * Events, which lets a WaitHandle.WaitAny result be read as an Events value.
 */
using System.Threading;

namespace OblaLio.Inference
{
    public class PowerSelectionSyncEvents
    {
        public enum Events { StartProcessing, StopThread };

        private EventWaitHandle startProcessingEvent;
        private EventWaitHandle processingCompletedEvent;
        private EventWaitHandle exitThreadEvent;
        private WaitHandle[] eventArray;

        public PowerSelectionSyncEvents()
        {
            // AutoResetEvent clears itself after releasing one waiter, so every start request is
            // consumed by exactly one wait.
            this.startProcessingEvent = new AutoResetEvent(false);
            // Starts signaled, meaning "completed" holds until someone resets it; it is not part
            // of EventArray.
            this.processingCompletedEvent = new ManualResetEvent(true);
            this.exitThreadEvent = new ManualResetEvent(false);

            // If Events is reordered, these assignments keep the array in step, but a WaitAny
            // caller that expects fixed numbers would not.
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
