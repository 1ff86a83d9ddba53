using System;

namespace RalvoLio.ViewModels.Generic
{
    /// <summary>
    /// Generic base for a model running on a thread.
    /// </summary>
    public interface IBaseThreadedViewModel : IThreadedUIContext
    {
        /// <summary>
        /// Event fired when the UI should show this object model
        /// </summary>
        event EventHandler Show;
        /// <summary>
        /// Event fired when the UI should hide this object model
        /// </summary>
        event EventHandler Hide;
    }
}
