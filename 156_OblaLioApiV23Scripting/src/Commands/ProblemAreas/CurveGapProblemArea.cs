/*
 * Represents one sketch curve gap as a problem area that holds one doc object for each end point
 * of the gap.
 */
using System.Collections.Generic;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Api.V23.Scripting.Commands.ProblemAreas
{
    /// <summary>The issue of fixing sketch curve connections</summary>
    public class CurveGapProblemArea : ProblemArea
    {
        internal CurveGapProblemArea(FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve,
          ISketchCurveContainer container) : base(new List<IDocObject>())
        {
            Gap = gap;
            _trimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
            _container = container;

            // Adds one entry per end point, in Gap.EndPoints order, so Alive turns false as soon
            // as any object at the gap is deleted.
            foreach (var endPoint in Gap.EndPoints)
            {
                var tCurve = endPoint.TrimmedCurveOwner;
                ISketchCurve sketchCurve;
                trimmedCurveToSketchCurve.TryGetValue(tCurve, out sketchCurve);
                ICurvePoint curvePoint = null;
                // When the end point's trimmed curve maps to a sketch curve, the entry is the
                // curve point at the end point's location. Otherwise the entry falls back to a
                // wrapper built from the lookup's result.
                if (trimmedCurveToSketchCurve.TryGetValue(tCurve, out sketchCurve))
                    curvePoint = CurvePointGeneral.Wrap(sketchCurve.GetCurvePoint(endPoint.Point));
                DocObjects.Add(curvePoint ?? DocObjectHelper.CreateWrapper(sketchCurve));
            }
        }

        internal FixCurveGapsHelper.Gap Gap {get; set;}
    
        /// <summary>
        /// Held read-only and exposed through getter-only properties, unlike Gap, which internal
        /// code may reassign.
        /// </summary>
        private readonly Dictionary<ITrimmedCurve, ISketchCurve> _trimmedCurveToSketchCurve;
        internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve
        {
            get
            {
                return _trimmedCurveToSketchCurve;
            }
        }

        private readonly ISketchCurveContainer _container;
        internal ISketchCurveContainer Container
        {
            get
            {
                return _container;
            }
        }
    }
}
