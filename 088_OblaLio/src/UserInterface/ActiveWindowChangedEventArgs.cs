using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Raised by InteractionWindow.ActiveWindowChanged. WindowChanged is false when the event
    /// is raised again for the window that was already active.
    /// </summary>
    public class ActiveWindowChangedEventArgs : EventArgs
    {
        private readonly bool windowChanged;

        private ActiveWindowChangedEventArgs(bool windowChanged)
        {
            this.windowChanged = windowChanged;
        }

        public static ActiveWindowChangedEventArgs Create(bool windowChanged)
        {
            return new ActiveWindowChangedEventArgs(windowChanged);
        }

        /// <summary>
        /// Whether another window became the active one.
        /// </summary>
        public bool WindowChanged
        {
            get { return windowChanged; }
        }
    }
}
