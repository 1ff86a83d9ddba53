using System.Collections.Generic;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Copies sketch curves into another sketch curve container.
    /// </summary>
    public static class CopyHelper
    {
        /// <summary>
        /// Copies each curve, with its settings, into the target container; a null layer keeps each curve's own layer.
        /// </summary>
        public static IList<ISketchCurve> CopySketchCurves(ICollection<ISketchCurve> curves, ISketchCurveContainer target, ILayer layer)
        {
            List<ISketchCurve> copies = new List<ISketchCurve>();
            foreach (ISketchCurve curve in curves)
            {
                if (curve == null)
                    continue;
                SketchCurveCreationInfo creationInfo = layer == null
                    ? new SketchCurveCreationInfo(curve, target)
                    : new SketchCurveCreationInfo(curve, target, layer);
                ISketchCurve copy = SketchCurve.CreateComplete(creationInfo, curve.TrimmedCurve);
                if (copy != null)
                    copies.Add(copy);
            }
            return copies;
        }
    }
}
