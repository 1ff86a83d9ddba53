/*
 * Follows a modeler between Start and Stop calls and can be cancelled.
 */
namespace OblaLio.Modeler
{
    public interface ITracker
    {
        void Cancel();
        void Start(IModeler modeler);
        void Stop(IModeler modeler);
        bool WantRawEvents { get; }
    }
}
