using System.Windows.Threading;

namespace RalvoLio.ViewModels.Generic
{
    /// <summary>
    /// Represents a viewmodel with its own thread context (e.g. used to directly manipulate the state of UI running
    /// in a different thread from the main UI)
    /// </summary>
    public interface IThreadedUIContext : IBaseViewModel
    {
        /// <summary>
        /// Gets the thread for this model.
        /// </summary>
        Dispatcher Thread { get; }
    }
}
