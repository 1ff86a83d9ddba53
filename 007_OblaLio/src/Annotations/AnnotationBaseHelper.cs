/*
 * Decides whether an evaluation may own annotation children: null, sketch curves and design bodies
 * are refused, and every other evaluation is accepted.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Annotations
{
    public static class AnnotationBaseHelper
    {
        public static bool CanHaveAnnotationChildren(IEvaluation possibleParent)
        {
            if (possibleParent == null)
            {
                return false;
            }
            if (possibleParent is ISketchCurve)
            {
                return false;
            }
            if (possibleParent is IDesignBody)
            {
                return false;
            }
            return true;
        }
    }
}
