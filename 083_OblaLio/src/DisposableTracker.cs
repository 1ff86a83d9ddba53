using OblaLio.Modeler;

namespace OblaLio
{
    /// <summary>
    /// A disposable modeler tracker. Start, Stop and Cancel do nothing and raw events are not
    /// wanted, as in the other trackers that only answer the On... calls (SplitTracker,
    /// TemporaryForm); GeneratedForm frees its modeler body in Dispose(bool) and calls the base.
    /// </summary>
    internal abstract class DisposableTracker : Disposable, ITracker
    {
        public virtual bool WantRawEvents { get { return false; } }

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
