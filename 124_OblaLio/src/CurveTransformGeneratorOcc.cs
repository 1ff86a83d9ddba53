namespace OblaLio
{
    /// <summary>
    /// Occurrence of a <see cref="CurveTransformGenerator"/>; the curve and the generator are the master's.
    /// </summary>
    public class CurveTransformGeneratorOcc : Occurrence, ICurveTransformGeneratorOcc
    {
        public CurveTransformGeneratorOcc(ITransformInstance instance, ICurveTransformGenerator original)
            : base(instance, original)
        {
        }

        public CurvedPatternGenerator CurvedPatternGenerator(int count)
        {
            return this.Master.CurvedPatternGenerator(count);
        }

        public EvaluationsCurve EvaluationsCurve
        {
            get { return this.Master.EvaluationsCurve; }
        }

        public new ICurveTransformGenerator Original
        {
            get { return (ICurveTransformGenerator)base.Original; }
        }

        public new ICurveTransformGenerator Master
        {
            get { return (ICurveTransformGenerator)base.Master; }
        }

        public IMoniker<ICurveTransformGenerator> Moniker
        {
            get { return GetMoniker<ICurveTransformGenerator>(this.Context); }
        }

        public IMoniker<ICurveTransformGenerator> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICurveTransformGenerator>(sourceContext);
        }

        public new ICurveTransformGeneratorDef Definition
        {
            get { return (ICurveTransformGeneratorDef)base.Definition; }
        }

        /// <summary>
        /// An occurrence's owner comes from its instance and cannot be set.
        /// </summary>
        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { throw ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CurveTransformGeneratorOcc((ITransformInstance)instance, this);
        }
    }
}
