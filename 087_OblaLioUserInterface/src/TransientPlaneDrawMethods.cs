using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Draw methods for <see cref="TransientPlane"/>.
    /// </summary>
    [Extension(typeof(TransientPlane))]
    public class TransientPlaneDrawMethods : TransientGeometryDrawMethodsBase, IDrawMethods
    {
        /// <summary>
        /// Returns the <see cref="LineAppearance"/> used to draw <see cref="TransientPlane"/>s.
        /// </summary>
        public override LineAppearance LineAppearance => LineAppearance.TransientPlaneAppearance;

        /// <summary>
        /// Returns an array of <see cref="Point3D"/>s which represent the 4 corners of a 
        /// <see cref="TransientPlane"/>, sized by its <see cref="TransientGeometryBase.DisplayBox"/>
        /// diameter (which determines the size of the plane). The first corner is repeated at the end.
        /// Returns an empty array if the display box is empty.
        /// </summary>
        /// <param name="subject">The <see cref="TransientPlane"/>.</param>
        public static Point3D[] GetOutline(IEvaluation subject)
        {
            // The cast assumes the subject is a TransientPlane; any other evaluation type throws
            // an InvalidCastException here.
            TransientPlane plane = (TransientPlane)subject;
            IPlane surface = plane.Plane;
            Box displayBox = plane.DisplayBox;

            // An empty display box has no usable center or diameter, so no outline is built.
            // Callers receive a zero-length array.
            if (displayBox.IsEmpty)
                return new Point3D[0];
            // The square's side equals the box diameter. For example, a diameter of 10 gives a
            // half-size of 5, so each corner lies 5 units from the center along both DirX and
            // DirY.
            double halfDiameter = plane.DisplayBox.Diameter / 2;
            // The box center can lie off the plane. Projecting it first keeps all four corners on
            // the plane surface.
            Point3D projectedPoint = surface.ProjectPoint(displayBox.Center).Point;
            // The corners go around the plane's local axes in order (-X-Y, +X-Y, +X+Y, -X+Y), so
            // consecutive points form the square's edges rather than its diagonals.
            Point3D corner1 = projectedPoint - halfDiameter * surface.DirX - halfDiameter * surface.DirY;
            Point3D corner2 = projectedPoint + halfDiameter * surface.DirX - halfDiameter * surface.DirY;
            Point3D corner3 = projectedPoint + halfDiameter * surface.DirX + halfDiameter * surface.DirY;
            Point3D corner4 = projectedPoint - halfDiameter * surface.DirX + halfDiameter * surface.DirY;
            // Repeating the first corner closes the loop, so the array holds five points and draws
            // four edges.
            return new Point3D[] { corner1, corner2, corner3, corner4, corner1 };
        }


        /// <summary>
        /// Returns the selection polylines for a <see cref="TransientPlane"/>.
        /// </summary>
        /// <param name="subject">The <see cref="TransientPlane"/>.</param>
        /// <param name="sectionPlane">The section plane.</param>
        /// <param name="crossSize">The size of the selection cross-hair.</param>
        protected override IEnumerable<Point3D[]> GetSelectionPolylines(IEvaluation subject, IPlane sectionPlane, double crossSize)
        {
            Point3D[] outline = GetOutline(subject);
            // When the outline is empty, nothing is returned for selection.
            if (outline.IsEmpty())
                yield break;
            if (sectionPlane == null)
                yield return outline;
            // The intersection is computed from the outline square, not from the unbounded plane.
            // A section plane that misses the square therefore gives no segment.
            LineSegment segment = DatumPlaneDisplay.GetSectionPlaneIntersection(((TransientPlane)subject).Plane, outline, sectionPlane);
            if (segment == null)
                yield break;
            yield return segment.GetPolyline(PolylineAccuracy.Medium);
        }

        /// <summary>
        /// Returns the polylines for a 2D rendering of a section of a 
        /// <see cref="TransientPlane"/>.
        /// </summary>
        /// <param name="subject">The <see cref="TransientPlane"/>.</param>
        /// <param name="sectionPlane">The section plane.</param>
        protected override IEnumerable<Point3D[]> GetRenderingPolylines(IEvaluation subject, IPlane sectionPlane)
        {
            Point3D[] outline = GetOutline(subject);
            // The full outline is always returned first, and the section segment, if any, is added
            // after it.
            yield return outline;
            if (sectionPlane == null)
                yield break;
            LineSegment segment = DatumPlaneDisplay.GetSectionPlaneIntersection(((TransientPlane)subject).Plane, outline, sectionPlane);
            if (segment == null)
                yield break;
            yield return segment.GetPolyline(PolylineAccuracy.Medium);
        }

        /// <summary> 
        ///  Returns the curves to draw where the <see cref="TransientPlane"/>
        ///  intersects the given <see cref="IPlane">section plane</see>
        ///  at a given size.
        /// </summary>
        /// <param name="evaluation">The <see cref="TransientPlane"/>.</param>
        /// <param name="plane">The section plane.</param>
        /// <returns>
        /// An enumeration of <see cref="ITrimmedCurve">curves</see> representing the intersection outline,
        /// or an empty enumeration if the plane does not intersect this curve.
        /// </returns>
        public override ICollection<ITrimmedCurve> GetCrossSectionCurves(IEvaluation evaluation, IPlane plane)
        {
            // Cross-section curves are limited to the displayed square. If the section plane
            // misses it, the result is an empty collection.
            TransientPlane transientPlane = (TransientPlane)evaluation;
            Point3D[] outline = GetOutline(transientPlane);
            LineSegment section = DatumPlaneDisplay.GetSectionPlaneIntersection(transientPlane.Plane, outline, plane);
            if (section != null)
                return ArrayHelper.Array<LineSegment>(section);
            return EmptyCollection<ITrimmedCurve>.Default;
        }
    }
}
