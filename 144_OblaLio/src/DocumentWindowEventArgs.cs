using OblaLio.UserInterface;
using System;

namespace OblaLio
{
    /// <summary>
    /// Arguments for an event that occurs on the document window.
    /// </summary>
    public class DocumentWindowEventArgs : EventArgs
    {
        /// <summary>
        /// Creates an empty args object.
        /// </summary>
        public DocumentWindowEventArgs() { }

        /// <summary>
        /// Creates an args object specifying the affected document window.
        /// </summary>
        /// <param name="window">the affected document window.</param>
        public DocumentWindowEventArgs(IInteractionWindow window)
        {
            // The window may be null; nothing here checks it.
            this.window = window;
        }

        /// <summary>
        /// Gets or sets the affected document window.
        /// </summary>
        /// <value>the affected document window.</value>
        public IInteractionWindow Window
        {
            get { return window; }
            // The setter also works on the shared Empty instance. A value set there is seen by
            // every later user of Empty.
            set { window = value; }
        }

        /// <summary>
        /// An empty DocumentWindowEventArgs.
        /// </summary>
        public static readonly DocumentWindowEventArgs Empty = new DocumentWindowEventArgs();

        /// <summary>
        /// Null when created through the parameterless constructor.
        /// </summary>
        private IInteractionWindow window;
    }
}
