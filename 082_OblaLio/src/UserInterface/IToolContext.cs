/*
 * Keeps tool options providers per window, keyed by an IDisposable window: get, remove, set the
 * mode and set a window's active tool.
 */
namespace OblaLio.UserInterface
{
    public interface IToolContext
    {
        IToolOptionsProvider GetProvider(System.IDisposable window);
        void RemoveProvider(System.IDisposable window);
        void SetProviderMode(ProviderMode Mode);
        void SetProviderWindowToolOptions(System.IDisposable window, IHasToolOptions activeTool);
    }

}
