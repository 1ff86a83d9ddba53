/*
 * Defines an attachment tied to an annotation connect point tag. The tag is required at
 * construction, carried over on clone, and compared by reference or Equals before a change is
 * accepted. Evaluations are built as ParentAttachment objects.
 */
using System;

namespace OblaLio.Annotations
{
    public class ParentAttachmentDef : AttachmentDef, IParentAttachmentDef
    {
        private IAnnotationConnectPointTag connectTag;

        public ParentAttachmentDef(IDefinition parent, IAnnotationConnectPointTag connectTag)
            : base(parent)
        {
            // Rejects a null tag, so every definition built through this constructor starts with
            // one.
            Argument.IsNotNull("connectTag", connectTag);
            this.connectTag = connectTag;
        }

        protected ParentAttachmentDef(ParentAttachmentDef other)
            : base(other)
        {
            this.connectTag = other.connectTag;
        }

        public new IParentAttachment GetEvaluation(IEvalContext context)
        {
            return (IParentAttachment)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new ParentAttachment(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new ParentAttachmentDef(this);
        }

        public IAnnotationConnectPointTag ConnectTag
        {
            get { return this.connectTag; }
            set
            {
                // A null value is ignored rather than rejected, and an equal tag returns before
                // Backup, so a backup is taken only for a real change.
                if (value == null)
                    return;
                if (ReferenceEquals(connectTag, value) || (connectTag != null && connectTag.Equals(value)))
                    return;
                Backup();
                this.connectTag = value;
            }
        }
    }
}
