/*
 * Supplies the point children of a sketch curve from the fixed evaluations of its trimmed curve.
 * Each evaluation is one child's data, and GetNewChild wraps it in a CurvePoint.
 */
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    #region Curve Point cache
    internal abstract class CurvePointChildCache : ImplicitChildCache<ISketchCurve, ICurvePoint, ITrimmedCurveEvaluation>
    {
        protected CurvePointChildCache(ISketchCurve parent) : base(parent)
        { }

        protected override IEnumerable<ITrimmedCurveEvaluation> GetChildData(ISketchCurve parent)
        {
            return TrimmedCurveEvaluationHelper.GetFixedEvaluations(parent.TrimmedCurve);
        }

        protected override bool ChildDataEqual(ICurvePoint child, ITrimmedCurveEvaluation data)
        {
            // Matching is by position rather than by object identity, so an evaluation at the same
            // place matches an existing child.
            return child.Evaluation.EqualPosition(data);
        }

        protected override ICurvePoint GetNewChild(ISketchCurve parent, ITrimmedCurveEvaluation data)
        {
            return new CurvePoint(parent, data);
        }

    }
    #endregion

}
