using System.Threading;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The events between the mesh quality panel and its display-filter worker thread: a request
    /// to run one pass (index 0 of <see cref="EventArray"/>), a request to exit (index 1), and a
    /// signal that no pass is running (set until the first pass starts).
    /// </summary>
    internal class UpdateQualitySyncEvents
    {
        private readonly EventWaitHandle startProcessingEvent;
        private readonly EventWaitHandle exitThreadEvent;
        private readonly EventWaitHandle processingCompletedEvent;
        private readonly WaitHandle[] eventArray;

        public UpdateQualitySyncEvents()
        {
            // One request runs one pass: the start event resets itself when the worker takes it.
            startProcessingEvent = new AutoResetEvent(false);
            exitThreadEvent = new ManualResetEvent(false);
            processingCompletedEvent = new ManualResetEvent(true);
            eventArray = new WaitHandle[] { startProcessingEvent, exitThreadEvent };
        }

        public EventWaitHandle StartProcessingEvent
        {
            get { return startProcessingEvent; }
        }

        public EventWaitHandle ExitThreadEvent
        {
            get { return exitThreadEvent; }
        }

        public EventWaitHandle ProcessingCompletedEvent
        {
            get { return processingCompletedEvent; }
        }

        public WaitHandle[] EventArray
        {
            get { return eventArray; }
        }
    }
}
