/*
 * Draws a published composite cross section through the scene and hit-tests its parts in a fixed
 * order. GetSelectionHit tries each non-degenerate boundary segment, then the left arrow, then the
 * right arrow, then each child note through that note's own draw methods. It returns the first
 * hit, or SelectionHit.Empty when nothing is hit.
 */
using OblaLio.Geometry;
using OblaLio.Annotations;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IPublishedCompositeCrossSectionBase))]
    internal class PublishedCompositeCrossSectionDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            // When an occurrence is given, it is drawn in place of the master.
            var obj = data.Occurrence == null ? data.Master : data.Occurrence;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;
            IPublishedCompositeCrossSectionBase target = obj as IPublishedCompositeCrossSectionBase;
            scene.DrawPublishedCrossSection(target, selectionStyle);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IPublishedCompositeCrossSectionBase crossSection = subject as IPublishedCompositeCrossSectionBase;
            Point3D vertexOut;

            foreach (Point3D[] polyline in crossSection.BoundaryPolyline)
                for (int ii = 0; ii < polyline.Length - 1; ii++)
                {
                    Vector diff = polyline[ii] - polyline[ii + 1];
                    // Segments shorter than length tolerance are skipped, so no zero-length line
                    // segment is built.
                    if (Accuracy.LengthIsZero(diff.Magnitude)) continue;
                    var crv = new LineSegment(polyline[ii], polyline[ii + 1]);
                    // Each segment is tessellated at the scene's current quality before testing;
                    // the first segment hit wins and later segments are not tried.
                    if (CursorRay.IsSelectPolyline(cursorRay, crv.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), out vertexOut))
                        return new SelectionHit(crossSection, vertexOut, cursorRay.Ray.ProjectPoint(vertexOut).Param);
                }

            Point3D[] leftArrow = crossSection.LeftArrow;
            if (CursorRay.IsSelectPolyline(cursorRay, leftArrow, out vertexOut))
                return new SelectionHit(crossSection, vertexOut, cursorRay.Ray.ProjectPoint(vertexOut).Param);

            Point3D[] rightArrow = crossSection.RightArrow;
            if (CursorRay.IsSelectPolyline(cursorRay, rightArrow, out vertexOut))
                return new SelectionHit(crossSection, vertexOut, cursorRay.Ray.ProjectPoint(vertexOut).Param);

            // Notes are tested last, each through the draw methods looked up for it; a note with
            // none is skipped, and so is an empty hit.
            foreach (INote note in crossSection.GetChildren<INote>())
            {
                var drawMethods = DrawMethods.Manager.GetExtension(note);
                if (drawMethods != null)
                {
                    var selected = drawMethods.GetSelectionHit(note, cursorRay);
                    if (selected != null && !selected.IsEmpty)
                        return selected;
                }
            }

            // A miss is reported as Empty here, not as null.
            return SelectionHit.Empty;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
