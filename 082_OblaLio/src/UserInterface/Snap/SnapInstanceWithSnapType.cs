using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// This is a non-strongly typed Parent that includes support for SnapType.  If simple use SnapInstance.
    /// </summary>
    public abstract class SnapInstanceWithSnapType : SnapInstance
    {
        /// <summary>
        /// The base constructor copies the category and position but not the snap object.
        /// </summary>
        protected SnapInstanceWithSnapType(SnapInstance other) : base(other)
        {
            // A source that is a plain SnapInstance has no SnapType, so SnapType keeps its default
            // value.
            if (other is SnapInstanceWithSnapType snapInstanceWithSnapType)
                SnapType = snapInstanceWithSnapType.SnapType;
        }

        /// <summary>
        /// This is a COPY constructor protected for subclass access only.
        /// </summary>
        protected SnapInstanceWithSnapType(SnapInstance other, IInteractionContext context, bool toWindow) : base(other, context, toWindow)
        {
            // This is the same rule as the plain copy constructor, applied after the context-aware
            // base copy.
            if (other is SnapInstanceWithSnapType snapInstanceWithSnapType)
                SnapType = snapInstanceWithSnapType.SnapType;
        }

        /// <summary>
        /// This is a protected constructor for the use of subclasses only
        /// </summary>
        protected SnapInstanceWithSnapType(SnapCategory category) : base(category)
        {
            // Only this constructor sets Unknown explicitly. The point constructor leaves SnapType
            // at the enum default.
            SnapType = SnapType.Unknown;
        }

        /// <summary>
        /// This is a protected constructor to be accessed by subclasses only.
        /// </summary>
        protected SnapInstanceWithSnapType(Point3D snapPoint, SnapCategory category) : base(snapPoint, category)
        {
        }

        /// <summary>
        /// This property is only relevant when the SnapObject has a value.  This property can only be set by subclasses and is meant to
        /// be used by a SnapTypeDescriptor to inform snapping behavior.  This is different from the SnapDescriptor
        /// descriptor which people use to decide which snaps exist at all.
        /// </summary>
        public SnapType SnapType { get; protected set; }
    }
}
