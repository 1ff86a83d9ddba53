using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// A strongly typed abstract class for a SnapInstance.  Create implementations to add new Snap objects
    /// </summary>
    /// <typeparam name="T">The Design object that is returned when Element is queried and the type of Parent returned by AllSnapInstance.</typeparam>
    public abstract class SnapInstance<T> : SnapInstanceWithSnapType where T : IBounded
    {
        /// <summary>
        /// This constructor is used to create a snap instance that is attached to a point in space; such as a curve endpoint.
        /// </summary>
        protected SnapInstance(Point3D snapPoint, SnapCategory category) : base(snapPoint, category)
        {
        }

        /// <summary>
        /// This constructor is used by the COPY method of the base class in order to create a new instance.  If you do not
        /// implement the Copy you should not need to use this constructor.
        /// </summary>
        protected SnapInstance(SnapInstance other, IInteractionContext context, bool toWindow) : base(other, context, toWindow)
        {
        }

        /// <summary>
        /// This constructor is used in order to create a new instance and copy the Category, Position (Point), and other special properties
        /// being maintained within the snap type, including the SnapType.  This does NOT copy the SnapObject.
        /// </summary>
        protected SnapInstance(SnapInstance other) : base(other)
        {
        }

        /// <summary>
        /// This constructor is used by point and other non-object snap types.  Typically you will want to use the primary constructor.
        /// </summary>
        protected SnapInstance(SnapCategory category) : base(category)
        {
        }

        /// <summary>
        /// This property replaces the SnapObject property of the base class with a strongly typed version.
        /// </summary>
        public new T SnapObject
        {
            // The cast throws if the base class holds an object that is not a T. Because this
            // property hides the base one with new, code that holds the instance as a base type
            // reads the untyped object and skips this check.
            get => (T) base.SnapObject;
            // The value is stored through the base property, so the typed and untyped views always
            // share one object.
            set => base.SnapObject = value;
        }
    }
}
