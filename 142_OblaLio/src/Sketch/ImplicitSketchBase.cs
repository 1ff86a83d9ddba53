/*
 * Defines a sketch base with no ISketchDef behind it: Definition is null, the plane is left to
 * subclasses, and Frame is read from that plane. Each explicit moniker member for ISketch,
 * IPlanarEvaluation and IFramedEvaluation goes to GetMoniker<T>. The property forms pass the
 * object's own Context, and the GetTargetMoniker forms pass the caller's sourceContext. Transform
 * stays abstract and non-uniform scaling is refused.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Defines an abstract class implementing ISketch which is not assocaiated with any ISketchDef.
    /// </summary>
    public abstract class ImplicitSketchBase : ImplicitSketchCurveContainerBase, ISketch
    {
        /// <summary>
        /// The parent evaluation is passed to the curve-container base, which owns the parent link.
        /// </summary>
        protected ImplicitSketchBase(IEvaluation parent)
            : base(parent) { }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        #region ISketch Members

        IMoniker<ISketch> ISketch.Moniker
        {
            get { return GetMoniker<ISketch>(Context); }
        }

        IMoniker<ISketch> IHasMoniker<ISketch>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketch>(sourceContext);
        }

        /// <summary>
        /// Definition is always null, so code reached through ISketch must not assume a definition
        /// exists.
        /// </summary>
        public ISketchDef Definition
        {
            get { return null; }
        }

        /// <summary>
        /// AddLayoutCurves is only stored here; nothing in this class reads it.
        /// </summary>
        public bool AddLayoutCurves { get; set; }

        #endregion

        #region ISketch Members


        IMoniker<ISketch> IHasMoniker<ISketch>.Moniker
        {
            get { return GetMoniker<ISketch>(Context); }
        }

        #endregion

        #region IPlanarEvaluation Members

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<ISketch> ISketch.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISketch>(sourceContext);
        }

        /// <summary>
        /// IsPlaneImmutable always reports false.
        /// </summary>
        public bool IsPlaneImmutable
        {
            get { return false; }
        }

        public abstract IPlane Plane { get; }

        IMoniker<IPlanarEvaluation> IPlanarEvaluation.Moniker
        {
            get { return GetMoniker<IPlanarEvaluation>(Context); }
        }

        IMoniker<IPlanarEvaluation> IHasMoniker<IPlanarEvaluation>.GetTargetMoniker(
            IEvalContext sourceContext)
        {
            return GetMoniker<IPlanarEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker
        {
            get { return GetMoniker<IFramedEvaluation>(Context); }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IFramedEvaluation>(sourceContext);
        }

        /// <summary>
        /// Frame is derived on each read from the abstract Plane, so a subclass's Plane must return
        /// non-null before Frame is used.
        /// </summary>
        public IFrame Frame
        {
            get { return Plane.Frame; }
        }

        #endregion

        #region ITransformable Members

        public abstract void Transform(Matrix transform);

        #endregion

        #region IScalable Members

        /// <summary>
        /// Scale always throws, so non-uniform scaling is not supported for any subclass.
        /// </summary>
        public void Scale(NonUniformScale scale)
        {
            throw Error.NotSupportedException(this);
        }

        #endregion
    }
}
