/*
 * Represents one curve of an edit-blend sketch as an occurrence under a transform instance, with
 * most behaviour inherited from SketchCurveOccBase. Its members mostly narrow the base class's
 * Master, Original and Parent to the edit-blend types. The implicit evaluation index is read from
 * Master rather than stored.
 */
using System;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio
{
    internal class EditBlendSketchCurveOcc : SketchCurveOccBase, IEditBlendSketchCurveOcc, IEditBlendSketchCurve, IHasMoniker<IEditBlendSketchCurve>, IHasImplicitEvalIndex<Pair<int, int>>, IHasImplicitEvalIndex, IOccurrence<IEditBlendSketchCurve>
    {
        public EditBlendSketchCurveOcc(ITransformInstance instance, IEditBlendSketchCurve original) : base(instance, original)
        {
        }

        /// <summary>
        /// The new occurrence takes this occurrence as its original, so occurrences can chain. The
        /// cast throws if the instance is not an ITransformInstance.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new EditBlendSketchCurveOcc((ITransformInstance) instance, this);
        }

        public IMoniker<IEditBlendSketchCurve> Moniker => this.GetMoniker<IEditBlendSketchCurve>(Context);

        /// <summary>
        /// Unlike Moniker, which uses this occurrence's own Context, this resolves against the
        /// context the caller passes in.
        /// </summary>
        public IMoniker<IEditBlendSketchCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IEditBlendSketchCurve>(sourceContext);
        }

        IEditBlendSketchCurve IOccurrence<IEditBlendSketchCurve>.Original => Original;
        public new IEditBlendSketchCurve Master => (IEditBlendSketchCurve) base.Master;
        public new IEditBlendSketchCurve Original => (IEditBlendSketchCurve) base.Original;

        IEditBlendSketchCurve IOccurrence<IEditBlendSketchCurve>.Master => Master;

        /// <summary>
        /// Read from Master on each access, so every occurrence of the same master reports the
        /// master's index pair.
        /// </summary>
        public Pair<int, int> ImplicitEvalIndex => ((IHasImplicitEvalIndex<Pair<int, int>>) Master).ImplicitEvalIndex;

        public new IEditBlendSketch Parent
        {
            get
            {
                return (IEditBlendSketch) base.Parent;
            }
            set
            {
                base.Parent = value;
            }
        }

        /// <summary>
        /// The non-generic interface gets the same pair, boxed as IComparable.
        /// </summary>
        IComparable IHasImplicitEvalIndex.ImplicitEvalIndex => (IComparable) ImplicitEvalIndex;
    }
}
