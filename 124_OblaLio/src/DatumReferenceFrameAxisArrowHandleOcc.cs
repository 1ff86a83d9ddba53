/*
 * Presents a datum reference frame axis arrow handle as an occurrence inside a transform instance.
 * Typed properties cast the base class's original and master, value properties read through to the
 * master, and Parent is read-only.
 */
using System;

namespace OblaLio
{
    public class DatumReferenceFrameAxisArrowHandleOcc : TransformOcc, IDatumReferenceFrameAxisArrowHandleOcc
    {
        public DatumReferenceFrameAxisArrowHandleOcc(ITransformInstance instance, IDatumReferenceFrameAxisArrowHandle original) : base(instance, original)
        {
        }

        public IDatumReferenceFrameAxisArrowHandle Original => (IDatumReferenceFrameAxisArrowHandle)base.Original;

        public IDatumReferenceFrameAxisArrowHandle Master => (IDatumReferenceFrameAxisArrowHandle)base.Master;

        public IMoniker<IDatumReferenceFrameAxisArrowHandle> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IDatumReferenceFrameAxisArrowHandle>(sourceContext);
        }

        /// <summary>
        /// Unlike GetTargetMoniker, which takes the caller's context, this uses the occurrence's
        /// own Context.
        /// </summary>
        public IMoniker<IDatumReferenceFrameAxisArrowHandle> Moniker => this.GetMoniker<IDatumReferenceFrameAxisArrowHandle>(this.Context);

        public IDatumReferenceFrameEval Parent
        {
            get
            {
                // The original's parent goes through GetOccurrence rather than being returned
                // directly.
                return this.GetOccurrence<IDatumReferenceFrameEval>(((IDatumReferenceFrameHandle)this.Original).Parent);
            }
            set
            {
                // Assigning Parent on an occurrence always throws.
                throw Occurrence.ErrorNotSupported;
            }
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Passing this as the original lets an occurrence be wrapped again by another
            // instance.
            return new DatumReferenceFrameAxisArrowHandleOcc((ITransformInstance)instance, this);
        }

        // Source: (IValidEvaluation)
        public bool IsValid => ((IValidEvaluation)this.Master).IsValid;

        // Source: (IDatumReferenceFrameAxisArrowHandle)
        public AxisId AxisId => this.Master.AxisId;

        // Source: (IHasImplicitEvalIndex)
        public IComparable ImplicitEvalIndex => ((IHasImplicitEvalIndex)this.Master).ImplicitEvalIndex;
    }
}
