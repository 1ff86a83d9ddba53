using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw methods for <see cref="TransientTrimmedCurve"/>.
    /// </summary>
    [Extension(typeof(TransientTrimmedCurve))]
    public class TransientTrimmedCurveDrawMethods : TransientGeometryDrawMethodsBase, IDrawMethods
    {
        /// <summary>
        /// Returns the polylines for a 2D rendering of a section of a <see cref="TransientTrimmedCurve"/>.
        /// </summary>
        /// <param name="subject">The <see cref="IEvaluation"/> to return the rendering polylines for.</param>
        /// <param name="sectionPlane">The section plane.</param>
        protected override IEnumerable<Point3D[]> GetRenderingPolylines(IEvaluation subject, IPlane sectionPlane)
        {
            ITrimmedCurve trimmedCurve = ((TransientTrimmedCurve)subject).TrimmedCurve;
            // The whole curve is always rendered, whatever the section plane.
            yield return trimmedCurve.GetPolyline(PolylineAccuracy.Medium);
        }

        /// <summary>
        /// Returns the selection polylines for a <see cref="TransientTrimmedCurve"/>.
        /// </summary>
        /// <param name="subject">The <see cref="IEvaluation"/> to return the selection polylines for.</param>
        /// <param name="sectionPlane">The section plane.</param>
        /// <param name="crossSize">The size of the selection cross-hair.</param>
        protected override IEnumerable<Point3D[]> GetSelectionPolylines(IEvaluation subject, IPlane sectionPlane, double crossSize)
        {
            ITrimmedCurve trimmedCurve = ((TransientTrimmedCurve)subject).TrimmedCurve;
            // With no section plane, or when the curve lies entirely in it, the whole curve is
            // selectable.
            if (sectionPlane == null || sectionPlane.ContainsCurve(trimmedCurve))
                yield return trimmedCurve.GetPolyline(PolylineAccuracy.Medium);
            else
            {
                // Otherwise, each point where the curve crosses the plane gets a cross-hair drawn
                // in the plane's own axes. No crossing means no selection polylines.
                ICollection<ISurfaceCurveIntPoint> intPoints = DefaultModeler.Modeler.Intersect(sectionPlane, trimmedCurve);
                foreach (ISurfaceCurveIntPoint p in intPoints)
                    foreach (Point3D[] polyline in SketchRenderingHelper.GetCrossHairPolyline(crossSize, p.Point, sectionPlane.DirX, sectionPlane.DirY, 0.5))
                        yield return polyline;
            }
        }

        /// <summary> 
        ///  returns the ICurves to draw where the <see cref="TransientTrimmedCurve"/>
        ///  intersects the given IPlane section plane
        /// </summary>
        /// <param name="evaluation"><see cref="TransientTrimmedCurve"/> to intersect.</param> 
        /// <param name="plane">Section plane to intersect.</param>
        /// <returns>An enumeration of curves, or an empty enumeration if <see cref="TransientTrimmedCurve"/> does not intersect this curve.</returns>
        public override ICollection<ITrimmedCurve> GetCrossSectionCurves(IEvaluation evaluation, IPlane plane)
        {
            TransientTrimmedCurve curve = (TransientTrimmedCurve)evaluation;
            // A curve lying in the plane is returned whole.
            if (plane.ContainsCurve(curve.TrimmedCurve))
                return ArrayHelper.Array<ITrimmedCurve>(curve.TrimmedCurve);
            // Otherwise, each crossing point becomes a point curve. No crossings give an empty
            // array.
            return DefaultModeler.Modeler.Intersect(plane, curve.TrimmedCurve).Select(p => TrimmedCurve.Create(new PointGeometryCurve(p.Point))).ToArray();
        }
    }
}
