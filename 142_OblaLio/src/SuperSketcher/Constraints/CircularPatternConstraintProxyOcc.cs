/*
 * Presents a circular pattern constraint proxy as an occurrence under a transform instance,
 * casting the base class's Original, Master and Definition to circular-pattern types. The center
 * and the solver helper are both read from Master.
 */
using OblaLio.DCMSketch;
using OblaLio.Sketch;

namespace OblaLio.SuperSketcher.Constraints
{
    public class CircularPatternConstraintProxyOcc : SketchConstraintProxyOcc, ICircularPatternConstraintProxyOcc
    {
        public CircularPatternConstraintProxyOcc(ITransformInstance instance, ISketchConstraintProxy original)
            : base(instance, original)
        {
        }

        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CircularPatternConstraintProxyOcc((ITransformInstance)instance, this);
        }

        public new ICircularPatternConstraintProxy Original
        {
            get
            {
                return (ICircularPatternConstraintProxy)base.Original;
            }
        }

        public new ICircularPatternConstraintProxy Master
        {
            get
            {
                return (ICircularPatternConstraintProxy)base.Master;
            }
        }

        public IHasCurveProxy Center
        {
            get
            {
                // Takes the master's center, casts it to ISketchCurve and looks up the equivalent
                // curve occurrence here, so callers get this occurrence's center rather than the
                // master's.
                return this.GetEquivalentOccurrence<ISketchCurve>((ISketchCurve)this.Master.Center);
            }
        }

        public new ICircularPatternConstraintProxyDef Definition
        {
            get
            {
                return (ICircularPatternConstraintProxyDef)base.Definition;
            }
        }

        IDCMCircularPatternProxy ICircularPatternConstraintProxy.DCMHelper
        {
            get
            {
                // Uses as, so a master helper of another type yields null instead of throwing.
                return this.Master.DCMHelper as IDCMCircularPatternProxy;
            }
        }
    }
}
