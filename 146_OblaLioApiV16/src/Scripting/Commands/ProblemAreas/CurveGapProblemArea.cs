using System.Collections.Generic;
using OblaLio.Api.V16.ScriptGeneration;
using static OblaLio.Modeler.FixCurveGapsHelper;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V16.Scripting.Commands.ProblemAreas
{
    /// <summary>
    ///     Encapsulates a problem area related to a gap between curves.
    /// </summary>
    public class CurveGapProblemArea : ProblemArea
    {
        private readonly Dictionary<ITrimmedCurve, ISketchCurve> _trimmedCurveToSketchCurve;
        private readonly ISketchCurveContainer _container;

        internal Gap Gap { get; set; }

        /// <summary>
        ///     Create a new instance of CurveGapProblemArea.
        /// </summary>
        internal CurveGapProblemArea(Gap gap, Dictionary<ITrimmedCurve, ISketchCurve> trimmedCurveToSketchCurve, ISketchCurveContainer container)
            : base(new List<IDocObject>())
        {
            Gap = gap;
            _trimmedCurveToSketchCurve = trimmedCurveToSketchCurve;
            _container = container;

            // Each gap endpoint adds one doc object, so DocObjects keeps the order of
            // Gap.EndPoints.
            foreach (var endPoint in Gap.EndPoints)
            {
                var curve = endPoint.TrimmedCurveOwner;
                ISketchCurve sketchCurve;
                trimmedCurveToSketchCurve.TryGetValue(curve, out sketchCurve);
                ICurvePoint curvePoint = null;
                // When the curve is mapped, a curve point at the endpoint is reported; otherwise
                // the fallback wraps sketchCurve, which TryGetValue left as null.
                if (trimmedCurveToSketchCurve.TryGetValue(curve, out sketchCurve))
                {
                    curvePoint = CurvePointGeneral.Wrap(sketchCurve.GetCurvePoint(endPoint.Point));
                }
                DocObjects.Add(curvePoint == null ? DocObjectHelper.CreateWrapper(sketchCurve) : curvePoint);
            }
        }

        /// <summary>
        /// Used to create the script associated with the problem area.
        /// </summary>
        internal Dictionary<ITrimmedCurve, ISketchCurve> TrimmedCurveToSketchCurve
        {
            get { return _trimmedCurveToSketchCurve;  }
        }

        /// <summary>
        /// Used for selection points that are on the inactive plane.
        /// </summary>
        internal ISketchCurveContainer Container
        {
            get { return _container; }
        }
    }
}
