using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Private.Extensions
{
    internal static class TrimmedCurveMethods
    {
        /// <summary>
        /// Evaluates the curve at a proportion (0 to 1) of its bounds, counted from the visible
        /// start, so the proportion is reversed on reversed segments.
        /// </summary>
        public static CurveEvaluation EvalProportion(this ITrimmedCurve segment, double proportion)
        {
            double param = segment.IsReversed ? 1.0 - proportion : proportion;
            return segment.Geometry.Evaluate(segment.Bounds[param]);
        }

        /// <summary>
        /// A copy of the segment on the transformed curve, keeping its bounds and its sense.
        /// </summary>
        public static ITrimmedCurve CreateTransformedCopy(this ITrimmedCurve trimmedCurve, Matrix trans)
        {
            if (trimmedCurve.IsReversed)
                return CurveSegment.Create(trimmedCurve.Geometry.CreateTransformedCopy(trans), trimmedCurve.Bounds).CreateReversedCopy();
            else
                return CurveSegment.Create(trimmedCurve.Geometry.CreateTransformedCopy(trans), trimmedCurve.Bounds);
        }
    }
}
