namespace OblaLio.Api.V13.Geometry
{
    /// <summary>
    /// Maps the public fit method enum onto the modeler's own enum, one case per value.
    /// </summary>
    static class FitMethodsHelper
    {
        public static OblaLio.Modeler.FitCurveHelper.FitMethod ToInternal(this FitMethod method)
        {
            switch (method)
            {
            case FitMethod.Lines:
                return OblaLio.Modeler.FitCurveHelper.FitMethod.Lines;
            case FitMethod.Arcs:
                return OblaLio.Modeler.FitCurveHelper.FitMethod.Arcs;
            case FitMethod.Splines:
                return OblaLio.Modeler.FitCurveHelper.FitMethod.Splines;
            case FitMethod.LinesAndArcs:
                return OblaLio.Modeler.FitCurveHelper.FitMethod.LinesAndArcs;
            case FitMethod.LinesAndSplines:
                return OblaLio.Modeler.FitCurveHelper.FitMethod.LinesAndSplines;
            // Any value without a case, including an out-of-range cast integer, falls back to
            // Lines rather than throwing.
            default:
                return OblaLio.Modeler.FitCurveHelper.FitMethod.Lines;
            }
        }
    }
}
