namespace OblaLio.Api.V18
{
    /// <summary>
    /// The V18 counterpart of a graphics window (as V19's Window, with the members the V18
    /// scripting uses): the active window and its active layer.
    /// </summary>
    public class Window
    {
        private readonly OblaLio.UserInterface.IInteractionWindow subject;

        private Window(OblaLio.UserInterface.IInteractionWindow subject)
        {
            this.subject = subject;
        }

        /// <summary>
        /// Null gives null (no window is active).
        /// </summary>
        internal static Window Wrap(OblaLio.UserInterface.IInteractionWindow subject)
        {
            return subject == null ? null : new Window(subject);
        }

        /// <summary>
        /// Gets the active window; null when no window is open.
        /// </summary>
        public static Window ActiveWindow
        {
            get { return Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow); }
        }

        /// <summary>
        /// Gets the layer new objects of the window's root context go on.
        /// </summary>
        public Layer ActiveLayer
        {
            get { return (Layer)Layer.Wrap(OblaLio.UserInterface.PresentationHelper.GetLayer(subject.RootContext)); }
        }

        /// <summary>
        /// Gets the active interaction context.
        /// </summary>
        public InteractionContext ActiveContext
        {
            get { return new InteractionContext(subject); }
        }
    }
}
