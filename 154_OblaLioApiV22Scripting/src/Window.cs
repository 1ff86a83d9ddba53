namespace OblaLio.Api.V22
{
    /// <summary>
    /// A graphics window, as V23's (reached through it), with the members the V22 callers use.
    /// </summary>
    public class Window : KeepAliveObject
    {
        private readonly V23.Window inner;

        private Window(V23.Window inner)
        {
            this.inner = inner;
        }

        /// <summary>
        /// Null in gives null out.
        /// </summary>
        internal static Window Wrap(OblaLio.UserInterface.IInteractionWindow subject)
        {
            return Wrap(V23.Window.Wrap(subject));
        }

        internal static Window Wrap(V23.Window inner)
        {
            return inner == null ? null : new Window(inner);
        }

        /// <summary>
        /// The active window, or null when none is open; setting it activates the window.
        /// </summary>
        public static Window ActiveWindow
        {
            get { return Wrap(V23.Window.ActiveWindow); }
            set { V23.Window.ActiveWindow = value == null ? null : value.inner; }
        }

        /// <summary>
        /// The document shown in the window.
        /// </summary>
        public Document Document
        {
            get { return Document.Wrap(inner.Document); }
        }

        /// <summary>
        /// The window's mode (read back as Sketch, Section or Solid); setting Pan sets the solid
        /// mode and runs the program's "Pan" command.
        /// </summary>
        public InteractionMode InteractionMode
        {
            get { return (InteractionMode)(int)inner.InteractionMode; }
            set
            {
                if (value == InteractionMode.Pan)
                {
                    inner.InteractionMode = V23.InteractionMode.Solid;
                    V23.Command.Execute("Pan");
                    return;
                }
                inner.InteractionMode = (V23.InteractionMode)(int)value;
            }
        }

        /// <summary>
        /// Zooms the window to the extents of the scene.
        /// </summary>
        public void ZoomExtents()
        {
            inner.ZoomExtents();
        }

        public override bool Equals(object obj)
        {
            Window other = obj as Window;
            return other != null && Equals(inner, other.inner);
        }

        public override int GetHashCode()
        {
            return inner.GetHashCode();
        }
    }
}
