using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Draw methods for <see cref="TransientNominalFace"/>.
	/// </summary>
    [Extension(typeof(TransientNominalFace))]
    public class TransientNominalFaceDrawMethods : TransientGeometryDrawMethodsBase, IDrawMethods
    {
        /// <summary>
        /// Gets all the trimmed curves that define the outline of a <see cref="TransientNominalFace"/>
        /// </summary>
        /// <param name="subject">The <see cref="TransientNominalFace"/>.</param>
        private static IEnumerable<ITrimmedCurve> GetOutline(IEvaluation subject)
        {
            TransientNominalFace transientNominalFace = (TransientNominalFace)subject;
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            // An occurrence stores edges on its master. Each master edge is mapped back to its
            // equivalent in this occurrence so that the curves are in the occurrence's position.
            IOccurrence<INominalFace> occurrence = transientNominalFace.NominalFace as IOccurrence<INominalFace>;
            if (occurrence != null)
            {
                curves.AddRange(occurrence.Master.Edges.Select((INominalEdge edge) => ((IDesignEdge)occurrence.GetEquivalentOccurrence(edge)).TrimmedCurve));
            }
            else
            {
                // A face that is not an occurrence is cast directly to IDesignFace. Any other face
                // type throws an InvalidCastException here.
                curves.AddRange(((IDesignFace)transientNominalFace.NominalFace).ModelerFace.Edges);
            }
            return curves;
        }

        /// <summary>
        /// Returns the selection polylines for a <see cref="TransientNominalFace"/>.
        /// </summary>
        /// <param name="subject">The <see cref="TransientNominalFace"/>.</param>
        /// <param name="sectionPlane">The section plane.</param>
        /// <param name="crossSize">The size of the selection cross-hair.</param>
        protected override IEnumerable<Point3D[]> GetSelectionPolylines(IEvaluation subject, IPlane sectionPlane, double crossSize)
        {
            // Selection ignores the section plane and the cross size, and uses every edge of the
            // face.
            return GetOutline(subject).Select((Func<ITrimmedCurve, Point3D[]>)((ITrimmedCurve trimmedCurve) => trimmedCurve.GetPolyline(PolylineAccuracy.Medium)));
        }

        /// <summary>
        /// Returns the polylines for a 2D rendering of a section of a <see cref="TransientNominalFace"/>.
        /// </summary>
        /// <param name="subject">The <see cref="TransientNominalFace"/>.</param>
        /// <param name="sectionPlane">The section plane.</param>
        protected override IEnumerable<Point3D[]> GetRenderingPolylines(IEvaluation subject, IPlane sectionPlane)
        {
            // Rendering also ignores the section plane and draws every edge of the face.
            return GetOutline(subject).Select((Func<ITrimmedCurve, Point3D[]>)((ITrimmedCurve trimmedCurve) => trimmedCurve.GetPolyline(PolylineAccuracy.Medium)));
        }

        /// <summary>
        /// Returns the <see cref="LineAppearance"/> used to draw <see cref="TransientNominalFace"/>s.
        /// </summary>
        public override LineAppearance LineAppearance => LineAppearance.TransientPlaneAppearance;

        /// <summary>
        /// Returns the curves used to display this face on a section plane; a face is not shown there.
        /// </summary>
        /// <param name="evaluation">The <see cref="TransientNominalFace"/>.</param>
        /// <param name="plane">The section plane.</param>
        /// <returns>An empty collection.</returns>
        public override ICollection<ITrimmedCurve> GetCrossSectionCurves(IEvaluation evaluation, IPlane plane)
        {
            // A face adds nothing to a section view, so it always returns the shared empty
            // collection.
            return EmptyCollection<ITrimmedCurve>.Default;
        }
    }
}
