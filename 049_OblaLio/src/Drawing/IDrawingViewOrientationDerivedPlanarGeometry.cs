/*
 * Derived planar geometry that tries to supply, for a context, a model-space plane and an
 * orientation transform, with an option to force paper space.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Drawing
{
    public interface IDrawingViewOrientationDerivedPlanarGeometry : IDerivedPlanarGeometry
    {

        bool TryGetDerivedGeometryPlaneAndViewOrientation(
            IEvalContext context,
            bool forcePaperSpace,
            out IPlane modelSpacePlane, out Matrix orientationTransform
        );
    }
}
