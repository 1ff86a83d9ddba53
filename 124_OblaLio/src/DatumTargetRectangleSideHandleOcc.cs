/*
 * Represents the handle for one side of a datum target rectangle as it appears through a transform
 * instance. The side comes from the master's implicit evaluation index. The segment for that side
 * is requested from the parent datum target point. Validity is taken from the master, and the
 * parent cannot be reassigned through this occurrence.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
    public class DatumTargetRectangleSideHandleOcc : TransformOcc, IDatumTargetRectangleSideHandleOcc, IDatumTargetRectangleSideHandle, IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasImplicitEvalIndex<RectangleSide>, IHasImplicitEvalIndex, IOccurrence<IDatumTargetRectangleSideHandle>, IOccurrence, IHasMoniker<IOccurrence>
    {
        public DatumTargetRectangleSideHandleOcc(
          ITransformInstance instance,
          IDatumTargetRectangleSideHandle original)
          : base(instance, (IOccurrence)original)
        {
        }

        public new IDatumTargetRectangleSideHandle Original
        {
            get
            {
                return (IDatumTargetRectangleSideHandle)base.Original;
            }
        }

        public new IDatumTargetRectangleSideHandle Master
        {
            get
            {
                return (IDatumTargetRectangleSideHandle)base.Master;
            }
        }

        public Point3D[] LineChains
        {
            get
            {
                Point3D[] segment;
                // If the parent cannot supply the side, for example because it has no rectangle, a
                // shared empty array is returned instead of null. Callers can therefore iterate
                // the result without a null check.
                return this.Parent.TryGetRectangleSide(this.ImplicitEvalIndex, out segment) ? segment : EmptyArray<Point3D>.Default;
            }
        }

        public RectangleSide ImplicitEvalIndex
        {
            get
            {
                return ((IHasImplicitEvalIndex<RectangleSide>)this.Master).ImplicitEvalIndex;
            }
        }

        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get
            {
                // The non-generic index interface exposes the same RectangleSide value boxed as
                // IComparable.
                return (IComparable)((IHasImplicitEvalIndex<RectangleSide>)this.Master).ImplicitEvalIndex;
            }
        }

        /// <summary>
        /// Sealed so that every nested occurrence of a side handle is built as this same type from
        /// this occurrence.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new DatumTargetRectangleSideHandleOcc((ITransformInstance)instance, this);
        }

        public bool IsValid
        {
            get
            {
                return ((IValidEvaluation)this.Master).IsValid;
            }
        }

        /// <summary>
        /// Typed as IDatumTargetPoint because LineChains depends on the parent's
        /// TryGetRectangleSide. Assigning it throws Occurrence.ErrorNotSupported.
        /// </summary>
        public new IDatumTargetPoint Parent
        {
            get
            {
                return (IDatumTargetPoint)base.Parent;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }
    }
}
