/*
 * Problem area for a gap in a sketch curve network that turns each gap endpoint into one
 * DocObject. For each endpoint it looks up the sketch curve owning the endpoint's trimmed curve
 * and wraps the curve point at the endpoint's location. When no such point is produced, it wraps
 * sketchCurve itself. The dictionary and container are the same instances the caller passed,
 * exposed through internal read-only properties.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;

namespace OblaLio.Api.V17.Scripting.Commands.ProblemAreas
{
    /// <summary>
    /// Problem area for gaps in the curve network.
    /// </summary>
    public class CurveGapProblemArea : ProblemArea
    {
        private readonly Dictionary<ITrimmedCurve, ISketchCurve> _trimmedCurveToSketchCurve;
        private readonly ISketchCurveContainer _container;
        
        internal FixCurveGapsHelper.Gap Gap { get; set; }

        internal CurveGapProblemArea(FixCurveGapsHelper.Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve, ISketchCurveContainer container)
            : base(new List<IDocObject>())
        {
            Gap = gap;
            _trimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
            _container = container;

            foreach (var endpoint in Gap.EndPoints)
            {
                var tc = endpoint.TrimmedCurveOwner;
                _trimmedCurveToSketchCurve.TryGetValue(tc, out var sketchCurve);
                ICurvePoint p = null;
                if (trimmedCurveToSketchCurve.TryGetValue(tc, out sketchCurve))
                {
                    p = CurvePointGeneral.Wrap(sketchCurve.GetCurvePoint(endpoint.Point));
                }
                // Exactly one entry is added per endpoint, so DocObjects has as many items as
                // Gap.EndPoints.
                DocObjects.Add(p ?? DocObjectHelper.CreateWrapper(sketchCurve));
            }
        }

        internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve
        {
            get { return _trimmedCurveToSketchCurve; }
        }

        internal ISketchCurveContainer Container
        {
            get { return _container; }
        }
    }
}
