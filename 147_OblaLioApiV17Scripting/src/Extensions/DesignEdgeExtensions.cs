using OblaLio.Api.V17.Geometry;

namespace OblaLio.Api.V17.Scripting.Extensions
{
    /// <summary>
    /// Evaluation of design edges at curve parameters, as V16's DesignEdgeExtensions.
    /// </summary>
    public static class DesignEdgeExtensions
    {
        /// <summary>
        /// Evaluates the edge's curve at a raw curve parameter.
        /// </summary>
        public static CurveEvaluation Evaluate(this IDesignEdge desEdge, double parameter)
        {
            return desEdge.Shape.Geometry.Evaluate(parameter);
        }

        /// <summary>
        /// Evaluates the edge at a proportion of its bounds, mapped linearly (Start 0 and Span 4
        /// with 0.25 gives parameter 1).
        /// </summary>
        public static CurveEvaluation EvalProportion(this IDesignEdge desEdge, double parameter)
        {
            OblaLio.Geometry.Interval interval = ((OblaLio.Geometry.ITrimmedCurve)DesignEdgeGeneral.Unwrap("desEdge", desEdge).ModelerEdge).Interval;
            return desEdge.Evaluate(interval.Start + (interval.Span * parameter));
        }
    }
}
