/*
 * Defines an attachment that refers to an externally derived point geometry and builds
 * ExternalAttachment evaluations from it. The constructor requires a non-null point reference, and
 * Clone goes through the protected copy constructor. The PointReference setter calls Backup before
 * it replaces the value, and it skips that call when the new value is null or equal to the current
 * one.
 */
using OblaLio.Geometry;
using System;

namespace OblaLio.Annotations
{
    public class ExternalAttachmentDef : AttachmentDef, IExternalAttachmentDef
    {
        private IDerivedPointGeometry pointReference;

        public ExternalAttachmentDef(IDefinition parent, IDerivedPointGeometry pointReference) : base(parent) {
            Argument.IsNotNull(nameof(pointReference), pointReference);
            this.pointReference = pointReference;
        }

        /// <summary>
        /// Copies only the reference to the point geometry, so a clone and its source share the
        /// same IDerivedPointGeometry object until one of them is reassigned.
        /// </summary>
        protected ExternalAttachmentDef(ExternalAttachmentDef other) : base((AttachmentDef)other)
        {
            pointReference = other.pointReference;
        }

        /// <summary>
        /// Narrows the base evaluation to IExternalAttachment; the cast holds because
        /// CreateEvaluation below always returns an ExternalAttachment.
        /// </summary>
        public new IExternalAttachment GetEvaluation(IEvalContext context)
        {
            return (IExternalAttachment)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ExternalAttachment(context,this);
        }

        public sealed override IDefinition Clone()
        {
            return new ExternalAttachmentDef(this);
        }

        public IDerivedPointGeometry PointReference { 
            get => pointReference;
            set {
                // A null assignment is ignored rather than rejected, so the constructor's non-null
                // rule still holds after any set.
                if (value == null) return;
                if (pointReference == value || (pointReference != null && pointReference.Equals(value))) return;
                Backup();
                pointReference = value;
            }
        }
    }
}
