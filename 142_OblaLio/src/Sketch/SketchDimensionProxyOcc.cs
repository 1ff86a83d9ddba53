/*
 * Represents a sketch dimension seen through a transformed instance. Chirality and dimension value
 * are read from the master proxy, and value writes go to the master too, so a change made through
 * any occurrence affects them all. Parent dimension and presentation links are taken from the
 * master and mapped to their equivalent occurrences relative to this one. Those links cannot be
 * reassigned here.
 */
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class SketchDimensionProxyOcc : SketchConstraintProxyOcc, ISketchDimensionProxyOcc
    {
        public SketchDimensionProxyOcc(ITransformInstance instance, ISketchConstraintProxy original)
          : base(instance, original)
        {
        }
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // An occurrence of an occurrence wraps this object, so transforms nest.
            return new SketchDimensionProxyOcc((ITransformInstance)instance, this);
        }
        public ChiralityFlag ChiralityCase
        {
            get
            {
                return Master.ChiralityCase;
            }
        }
        public ISketchDimensionProxy Original
        {
            get
            {
                // Narrows the base original to the dimension interface; the cast throws if it is
                // another kind.
                return (ISketchDimensionProxy)base.Original;
            }
        }
        public new ISketchDimensionProxy Master
        {
            get
            {
                // Hides the base Master with the dimension-typed view that the members below read
                // through.
                return (ISketchDimensionProxy)base.Master;
            }
        }
        public ISketchDimensionProxyDef Definition
        {
            get
            {
                return (ISketchDimensionProxyDef)base.Definition;
            }
        }
        public double DimensionValue
        {
            get
            {
                return Master.DimensionValue;
            }
            set
            {
                // Forwards to the master, so SketchDimensionProxy's setter rules apply, including
                // ignoring writes while undo is rolling.
                Master.DimensionValue = value;
            }
        }
        public IEvaluation ParentDimensionPresentation
        {
            get
            {
                // Takes the master's presentation and finds its equivalent occurrence relative to
                // this occurrence.
                return Occurrence.GetEquivalentOccurrence((IEvaluation)this, Master.ParentDimensionPresentation);
            }
            set
            {
                // Links are owned by the master definition; change them on the master instead.
                throw new System.NotSupportedException();
            }
        }
        public IEvaluation ParentDimension
        {
            get
            {
                return Occurrence.GetEquivalentOccurrence((IEvaluation)this, Master.ParentDimension);
            }
            set
            {
                throw new System.NotSupportedException();
            }
        }
        public IMoniker<ISketchDimensionProxy> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is relative to the caller's context, as on the master proxy.
            return this.GetMoniker<ISketchDimensionProxy>(sourceContext);
        }
        public IMoniker<ISketchDimensionProxy> Moniker
        {
            get
            {
                return this.GetMoniker<ISketchDimensionProxy>(this.Context);
            }
        }
    }
}
