/*
 * Two extensions choose the sketch-curve mini toolbar. Sketch curves get one built without
 * arguments. Curve points get one built around the point, but only while the license enables
 * SuperSketcher. Each returns null when the evaluation has the wrong type.
 */
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio
{
    [Extension(typeof(ISketchCurve))]
    class SketchCurveMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            if (!(eval is ISketchCurve))
                return null;

            return new SketchCurveMiniToolbar();
        }
    }

    [Extension(typeof(ICurvePoint))]
    class CurvePointMiniToolbarExtension : IMiniToolbarExtension
    {
        MiniToolbarBase IMiniToolbarExtension.Create(IEvaluation eval)
        {
            var point = eval as ICurvePoint;
            if (!License.Instance.IsSuperSketcherEnabled || point == null)
                return null;

            return new SketchCurveMiniToolbar(point);
        }
    }
}
