/*
 * Base for attachment definitions that holds an optional saved point and direction; the copy
 * constructor carries both over.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
    public abstract class AttachmentDef : Definition, IAttachmentDef
    {
        Point3D? savedPoint;
        Direction? savedDirection;

        public AttachmentDef(IDefinition parent) : base(parent) { }

        protected AttachmentDef(AttachmentDef other) : base(other)
        {
            this.savedDirection = other.savedDirection;
            this.savedPoint = other.savedPoint;
        }

        /// <summary>
        /// Hides the base method and casts its result, which throws InvalidCastException if the
        /// evaluation is not an IAttachment.
        /// </summary>
        public new IAttachment GetEvaluation(IEvalContext context)
        {
            return (IAttachment)base.GetEvaluation(context);
        }
        public virtual bool Equals(IAttachmentDef other)
        {
            // Any non-null argument counts as equal here.
            return other != null;
        }

        public Point3D SavedPoint
        {
            // Unset reads as Point3D.Origin, indistinguishable from a saved origin.
            get => savedPoint.HasValue ? savedPoint.Value : Point3D.Origin;
            set => savedPoint = value;
        }

        public Direction SavedDirection
        {
            get => savedDirection.HasValue ? savedDirection.Value : Direction.Zero;
            set => savedDirection = value;
        }
    }
}
