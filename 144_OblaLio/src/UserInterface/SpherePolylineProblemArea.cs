/*
 * Adds polyline hit testing to a sphere problem area. When the spot is shown, only a sphere around
 * the bounding box center with the spot's radius is tested. Otherwise each polyline is tried in
 * order and the first hit point is returned. Subclasses supply the polylines through
 * CreatePolylines, and the list is built on first use and then cached.
 */
using System;
using System.Collections.Generic;

using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents an abstract problem area containing a single selection sphere, which uses hit testing against polylines.
    /// </summary>
    /// <typeparam name="TEval">Type of model object used during selection hit testing.</typeparam>
    public abstract class SpherePolylineProblemArea<TEval> : SphereProblemArea<TEval> where TEval : class, IEvaluation
    {
        private IList<Point3D[]> polylines;

        protected abstract IList<Point3D[]> CreatePolylines();

        public SpherePolylineProblemArea(
            UIObject parent,
            ICollection<TEval> evals,
            IControlProblemAreaSelection selectionController)
            : base(parent, evals, selectionController) { }

        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            if (!IsAlive)
            {
                return SelectionHit.Empty;
            }

            if (!CanSelect)
            {
                return SelectionHit.Empty;
            }

            SpotInfo spotInfo;
            Point3D center;
            // A miss on the shown spot returns Empty without trying the polylines.
            if (ShowSpot(graphics, out spotInfo))
            {
                Box bounds = BoundingBox;
                center = bounds.Center;
                if (CursorRay.IsSelectSphere(cursorRay, center, spotInfo.Radius))
                {
                    return new SelectionHit(this, center, cursorRay.Ray);
                }
            }
            else
            {
                // Only the first matching polyline counts, so earlier entries win when several lie
                // under the cursor.
                foreach (Point3D[] polyline in Polylines)
                {
                    Point3D hitPoint;

                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint))
                    {
                        return new SelectionHit(this, hitPoint, cursorRay.Ray);
                    }
                }
            }
            return SelectionHit.Empty;
        }

        /// <summary>
        /// Builds the list on first access and keeps it; if CreatePolylines returns null, it is
        /// called again on the next access.
        /// </summary>
        private IList<Point3D[]> Polylines
        {
            get
            {
                if (polylines == null)
                {
                    polylines = CreatePolylines();
                }
                return polylines;
            }
        }
    }
}
