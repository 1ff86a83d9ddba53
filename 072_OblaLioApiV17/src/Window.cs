namespace OblaLio.Api.V17
{
    /// <summary>
    /// The V17 counterpart of a graphics window (as V19's Window, with the members the V17
    /// scripting and add-ins use): the active window and its active interaction context, a window made for a part.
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
        /// Creates a window that displays the part (as V19's Window.Create), shown or hidden.
        /// </summary>
        public static Window Create(Part scene, bool visible)
        {
            Argument.ObjectIsNotNull("scene", scene);
            return RemoteObject.Result<Window>(RemoteObject.Access.Write, RemoteObject.UseThread.Main, () =>
                Wrap(ApplicationManager.Application.CreateWindow((OblaLio.IPart)DocObject.Unwrap("scene", scene), visible)));
        }

        /// <summary>
        /// Gets the active window; null when no window is open.
        /// </summary>
        public static Window ActiveWindow
        {
            get { return Wrap(OblaLio.UserInterface.InteractionWindow.ActiveWindow); }
        }

        /// <summary>
        /// The document the window shows.
        /// </summary>
        public Document Document
        {
            get { return RemoteObject.Result<Document>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => Document.Wrap(subject.Document)); }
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
