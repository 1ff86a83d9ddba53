/*
 * Replaces one sketch curve with a fixed trimmed curve. TryGetValue ignores the latest curve
 * values and always succeeds with the stored replacement, so the operation depends on no other
 * curves.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Sketch.DraggingOperations
{
    public struct SetCurveOperation : ICurveDraggingOperation
    {
        readonly ISketchCurve curve;
        readonly ITrimmedCurve replacement;

        public SetCurveOperation(ISketchCurve curve, ITrimmedCurve replacement)
        {
            this.curve = curve;
            this.replacement = replacement;
        }

        public ISketchCurve[] DependsOnCurves
        {
            get { return EmptyArray<ISketchCurve>.Default; }
        }

        public bool TryGetValue(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues, out IList<ITrimmedCurve> result)
        {
            result = ListHelper.Create(replacement);
            return true;
        }

        public IList<ISketchCurve> AffectedCurves
        {
            get { return ListHelper.Create(curve); }
        }

        /// <summary>
        /// Returning null supplies no point mapping for this replacement.
        /// </summary>
        public IGeometryMapping GetPointMapping(IDictionary<ISketchCurve, ITrimmedCurve> latestCurveValues)
        {
            return null;
        }
    }
}
