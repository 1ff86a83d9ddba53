namespace OblaLio.Modeler
{
    /// <summary>
    /// The base of trackers that answer only the On... calls of the tracker interfaces they list:
    /// Start, Stop and Cancel do nothing, and raw events are wanted only when the constructor asks
    /// for them (the other trackers leave them off).
    /// </summary>
    public abstract class Tracker : ITracker
    {
        private readonly bool wantRawEvents;

        protected Tracker()
            : this(false)
        {
        }

        protected Tracker(bool wantRawEvents)
        {
            this.wantRawEvents = wantRawEvents;
        }

        public virtual bool WantRawEvents
        {
            get { return wantRawEvents; }
        }

        public virtual void Start(IModeler modeler)
        {
        }

        public virtual void Stop(IModeler modeler)
        {
        }

        public virtual void Cancel()
        {
        }
    }
}
