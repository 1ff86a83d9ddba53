using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Patterns of custom objects: their origin is the custom object's own transform frame, as the
    /// pattern handlers take it for the seed point.
    /// </summary>
    internal static class CustomObjectPatternHelper
    {
        /// <summary>
        /// True when the pattern's seed member holds a custom object with a transform frame; origin
        /// is then that frame's origin. Otherwise origin is left as it is.
        /// </summary>
        public static bool TryGetCustomObjectPatternOrigin(IPatternBase pattern, ref Point3D origin)
        {
            IEvaluationPattern evaluationPattern = pattern as IEvaluationPattern;
            if (evaluationPattern == null || evaluationPattern.Members.Count == 0)
                return false;

            foreach (ICustomObject customObject in evaluationPattern.Members[0].Evaluations.OfType<ICustomObject>())
            {
                IFrame transformFrame;
                Transformations transformations;
                if (customObject.TryGetTransformFrame(out transformFrame, out transformations))
                {
                    origin = transformFrame.Origin;
                    return true;
                }
            }
            return false;
        }
    }
}
