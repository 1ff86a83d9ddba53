/*
 * Draws published planar cross sections through the scene and picks them with the cursor ray.
 * Selection tries, in order, each boundary segment of nonzero length, the left arrow, the right
 * arrow and then each child note through that note's own draw methods, returning the first hit
 * found.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    //A default draw methods for any IPublishedPlanarCrossSectionBase kind of subject.
    [Extension(typeof(IPublishedPlanarCrossSectionBase))]
    class PublishedPlanarCrossSectionDrawMethods : IDrawMethods
    {
        #region IDrawMethods Members
        public void Draw(DrawMethodsParams data)
        {
            //Rendering all cross section data regardless of visiblility
            IEvaluation master = data.Occurrence ?? data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            var crossSection = master as IPublishedPlanarCrossSectionBase;
            scene.DrawPublishedCrossSection(crossSection, selectionStyle);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var crossSection = subject as IPublishedPlanarCrossSectionBase;
            foreach (Point3D[] boundaryPolyline in crossSection.BoundaryPolyline)
            {
                for (int i = 0; i < boundaryPolyline.Length - 1; ++i)
                {
                    var v = boundaryPolyline[i] - boundaryPolyline[i + 1];
                    // Zero-length segments, such as two consecutive equal points in a boundary
                    // polyline, are skipped before a LineSegment is built from them.
                    if (Accuracy.LengthIsZero(v.Magnitude))
                        continue;

                    var segment = new LineSegment(boundaryPolyline[i], boundaryPolyline[i + 1]);
                    // Each segment is tessellated at the scene's tessellation quality, and the hit
                    // records the hit point's parameter along the cursor ray.
                    if (CursorRay.IsSelectPolyline(cursorRay, segment.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), out Point3D point))
                        return new SelectionHit(subject, point, cursorRay.Ray.ProjectPoint(point).Param);
                }
            }

            {
                var polyline = crossSection.LeftArrow;
                if (CursorRay.IsSelectPolyline(cursorRay, polyline, out Point3D point))
                    return new SelectionHit(subject, point, cursorRay.Ray.ProjectPoint(point).Param);
            }

            {
                var polyline = crossSection.RightArrow;
                if (CursorRay.IsSelectPolyline(cursorRay, polyline, out Point3D point))
                    return new SelectionHit(subject, point, cursorRay.Ray.ProjectPoint(point).Param);
            }

            // Notes are hit-tested through whatever draw methods the manager returns for them; a
            // note with none, or whose result is null or empty, is passed over.
            foreach (var note in subject.GetChildren<Annotations.INote>())
            {
                IDrawMethods? dm = DrawMethods.Manager.GetExtension(note);
                if (dm != null)
                {
                    SelectionHit hit = dm.GetSelectionHit(note, cursorRay);
                    if (hit != null && !hit.IsEmpty)
                        return hit;
                }
            }

            // When nothing matches, SelectionHit.Empty is returned rather than null.
            return SelectionHit.Empty;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            //no work to do before delegation
            //Return false to indicate that do NOT delegate to any children
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }


        #endregion
    }
}
