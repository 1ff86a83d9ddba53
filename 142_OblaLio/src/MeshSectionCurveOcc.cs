/*
 * Wraps a mesh section curve as an occurrence placed through a transform instance, re-exposing the
 * base class's Original, Master and Parent with mesh-section types by casting them. Occurrences
 * can nest, because CreateOccurrence passes this occurrence as the original of the new one.
 * Monikers come from either this occurrence's context or one the caller supplies.
 */
using OblaLio.Sketch;

namespace OblaLio
{
    internal class MeshSectionCurveOcc : SketchCurveOccBase, IMeshSectionCurveOcc
    {
        public MeshSectionCurveOcc(ITransformInstance instance, IMeshSectionCurve original) : base(instance, original)
        {
        }

        /// <summary>
        /// The instance must be an ITransformInstance; any other IInstance makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new MeshSectionCurveOcc((ITransformInstance)instance, this);
        }

        public IMoniker<IMeshSectionCurve> Moniker
        {
            get
            {
                return this.GetMoniker<IMeshSectionCurve>(base.Context);
            }
        }

        /// <summary>
        /// Unlike Moniker, which uses base.Context, this resolves against the caller's context.
        /// </summary>
        public IMoniker<IMeshSectionCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IMeshSectionCurve>(sourceContext);
        }

        IMeshSectionCurve IOccurrence<IMeshSectionCurve>.Original
        {
            get
            {
                return this.Original;
            }
        }

        public new IMeshSectionCurve Master
        {
            get
            {
                return (IMeshSectionCurve)base.Master;
            }
        }

        public new IMeshSectionCurve Original
        {
            get
            {
                return (IMeshSectionCurve)base.Original;
            }
        }

        IMeshSectionCurve IOccurrence<IMeshSectionCurve>.Master
        {
            get
            {
                return this.Master;
            }
        }

        public new IMeshSectionSketch Parent
        {
            get
            {
                return (IMeshSectionSketch)base.Parent;
            }
        }
    }
}
