using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Places pattern members along a curve, as read from older documents: the curve is the composite curve
    /// below this generator; the definition holds whether the members keep their orientation and the guide
    /// faces.
    /// </summary>
    public class CurveTransformGenerator : Evaluation, ICurveTransformGenerator
    {
        protected internal CurveTransformGenerator(IEvalContext context, ICurveTransformGeneratorDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// The composite curve below this generator; null when there is none.
        /// </summary>
        INominalCompositeCurve CompositeCurve
        {
            get
            {
                foreach (INominalCompositeCurve curve in GetChildren<INominalCompositeCurve>())
                    return curve;
                return null;
            }
        }

        public EvaluationsCurve EvaluationsCurve
        {
            get
            {
                INominalCompositeCurve curve = CompositeCurve;
                return curve == null ? null : curve.EvaluationsCurve;
            }
        }

        /// <summary>
        /// A generator of count members along the curve's segments and range; members turn with the curve
        /// unless the definition keeps their orientation. Null when there is no curve, none of its monikers
        /// names a segment, or the curve cannot be resolved.
        /// </summary>
        public CurvedPatternGenerator CurvedPatternGenerator(int count)
        {
            INominalCompositeCurve curve = CompositeCurve;
            if (curve == null)
                return null;
            INominalCompositeCurveDef curveDef = curve.Definition;
            List<IMoniker<ISegment>> segmentMonikers = new List<IMoniker<ISegment>>();
            foreach (IMoniker<IEvaluation> evaluationMoniker in curveDef.TrimmedCurveMonikers)
            {
                IMoniker<ISegment> segmentMoniker = evaluationMoniker.ConvertToTypedMoniker<ISegment>();
                if (segmentMoniker != null)
                    segmentMonikers.Add(segmentMoniker);
            }
            if (segmentMonikers.Count == 0)
                return null;
            IMoniker<INominalFace>[] guideFaceMonikers = new IMoniker<INominalFace>[Definition.GuideFaceMonikers.Count];
            Definition.GuideFaceMonikers.CopyTo(guideFaceMonikers, 0);
            TransformsAlongCurve transformsAlongCurve = new TransformsAlongCurve(curveDef.Start, curveDef.End, !Definition.MaintainOrientation,
                new DerivedCompositeCurve(segmentMonikers.ToArray()), guideFaceMonikers);
            return OblaLio.CurvedPatternGenerator.TryCreate(Context, transformsAlongCurve, Matrix.Identity, count);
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

        public new IEvaluation Parent
        {
            get { return base.Parent; }
            set { base.Parent = value; }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CurveTransformGeneratorOcc((ITransformInstance)instance, this);
        }
    }
}
