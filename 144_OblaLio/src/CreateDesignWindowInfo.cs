using OblaLio.UserInterface;

namespace OblaLio
{
    /// <summary>
    /// A class that stores general information about a new DesignWindow.
    /// </summary>
    public class CreateDesignWindowInfo
    {
        /// <summary>
        /// All four fields are readonly and set only in the constructor, so an instance never
        /// changes after creation.
        /// </summary>
        readonly IPart rootPart;
        /// <summary>
        /// The shorter constructors that take no id pass 0, so 0 is the id used when none is given.
        /// </summary>
        readonly int id;
        /// <summary>
        /// True unless the caller passes false to one of the constructors that take visible.
        /// </summary>
        readonly bool visible;
        /// <summary>
        /// Null when the instance is built through any of the three shorter constructors.
        /// </summary>
        readonly ICustomEmbeddedWindowHandler handler;

        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        /// <param name="rootPart">The root part this window should display.</param>
        public CreateDesignWindowInfo(IPart rootPart) : this(rootPart, 0, true, null) { }

        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        /// <param name="rootPart">The root part this window should display.</param>
        /// <param name="visible">Specifies whether the window visible to the user or not.</param>
        public CreateDesignWindowInfo(IPart rootPart, bool visible) : this(rootPart, 0, visible, null) { }

        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        /// <param name="rootPart">The root part this window should display.</param>
        /// <param name="id">A unique identifier specifying the kind of window you want.</param>
        public CreateDesignWindowInfo(IPart rootPart, int id) : this(rootPart, id, true, null) { }

        /// <summary>
        /// Create a new instance of this class.
        /// </summary>
        /// <param name="rootPart">The root part this window should display.</param>
        /// <param name="id">A unique identifier specifying the kind of window you want.</param>
        /// <param name="visible">Specifies whether the window visible to the user or not.</param>
        /// <param name="handler">Specifies a handler created by the ICustomEmbeddedWindowHandlerFactory, that specifies window location/embedding.</param>
        public CreateDesignWindowInfo(IPart rootPart, int id, bool visible, ICustomEmbeddedWindowHandler handler) : base()
        {
            // No argument is checked here, so a null rootPart or handler is stored as given and
            // returned unchanged by the getters.
            this.rootPart = rootPart;
            this.id = id;
            this.visible = visible;
            this.handler = handler;
        }

        /// <summary>
        /// Specifies the root part of the new window.
        /// </summary>
        public IPart RootPart
        {
            get { return rootPart; }
        }

        /// <summary>
        /// Specifies an ID uniquely identifying the kind of mode you'd like to windows to have.  This can
        /// be a value from the built-in list, or your own values.
        /// </summary>
        public int Id
        {
            // Returns the stored value as given; the constructor applies no range or uniqueness
            // check to the id.
            get { return id; }
        }

        /// <summary>
        /// Specifies whether this window is visible to the user or not.  This will typically
        /// be true.
        /// </summary>
        public bool IsVisible
        {
            get { return visible; }
        }

        /// <summary>
        /// Gets the handler object for resizing the embedded window.
        /// </summary>
        /// <value>
        /// The handler object for resizing the embedded window.
        /// </value>
        public ICustomEmbeddedWindowHandler EmbeddedWindowHandler
        {
            // Returns the handler passed to the four-argument constructor, or null when a shorter
            // constructor was used.
            get { return this.handler; }
        }
    }
}
