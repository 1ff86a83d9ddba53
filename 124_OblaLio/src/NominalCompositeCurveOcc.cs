using OblaLio.Geometry;
using Base;

namespace OblaLio
{
    /// <summary>
    /// Implementation of a INominalCompositeCurveOcc
    /// </summary>
    public class NominalCompositeCurveOcc : Occurrence, INominalCompositeCurveOcc
    {
        public NominalCompositeCurveOcc(ITransformInstance instance, INominalCompositeCurve original)
            : base(instance, original)
        {
        }

        public ITrimmedCurve TrimmedCurve
        {
            get
            {
                // Returns the master's curve as it is; no instance transform is applied here.
                return this.Master.TrimmedCurve;
            }
        }

        public EvaluationsCurve EvaluationsCurve
        {
            get
            {
                // Shares the master's cached curve, so it is rebuilt only when the master is
                // updated.
                return this.Master.EvaluationsCurve;
            }
        }


        /// <summary>
        /// Original is the evaluation given at construction, which may itself be an occurrence when
        /// instances are nested.
        /// </summary>
        public new INominalCompositeCurve Original
        {
            get
            {
                return (INominalCompositeCurve)base.Original;
            }
        }


        public new INominalCompositeCurve Master
        {
            get
            {
                return (INominalCompositeCurve)base.Master;
            }
        }

        /// <summary>
        /// Get the moniker targeting this curve, as seen from a different evaluation context.
        /// This is useful when getting a moniker to retrieve from a AssemblyContext, when the
        /// content should be authored in a PartContext.
        /// </summary>
        /// <param name="sourceContext">The context in which this moniker should retrieve this curve.</param>
        /// <returns>The moniker targeting this curve, as seen from the argument context.</returns>
        public IMoniker<INominalCompositeCurve> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<INominalCompositeCurve>(sourceContext);
        }

        /// <summary>
        /// Get the moniker targeting this evaluation in the current context.
        /// </summary>
        public IMoniker<INominalCompositeCurve> Moniker
        {
            get
            {
                return GetMoniker<INominalCompositeCurve>(this.Context);
            }
        }

        /// <summary>
        /// The defining INominalCompositeCurveDef of this curve, which determines
        /// the way this curve is updated from its defining trimmed curves.
        /// </summary>
        public new INominalCompositeCurveDef Definition
        {
            get { return (INominalCompositeCurveDef)base.Definition; }
        }

        /// <summary>
        /// Gets the evaluation that owns this evaluation.
        /// Setting is not supported on an occurrence.
        /// </summary>
        public new IEvaluation Parent
        {
            get { return base.Parent; }
            // An occurrence's owner comes from its instance and cannot be reassigned.
            set { throw ErrorNotSupported; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Wraps this occurrence, so instancing an occurrence again produces a nested
            // occurrence. The instance must be an ITransformInstance.
            return new NominalCompositeCurveOcc((ITransformInstance)instance, this);
        }
    }
}
