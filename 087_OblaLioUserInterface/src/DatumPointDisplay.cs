/*
 * Renders a datum point as a layered marker and hit-tests it against the cursor ray, with extra
 * rules when a section plane is active. GetHitList first asks CanSelect whether the point itself
 * may be picked, and if not falls back to the point's intersection with the section plane.
 * UpdateHit reruns GetHitList and re-anchors a hit on the master hit, while
 * SectionPlaneIntersection and its static helper turn an on-plane point into a trimmed point
 * curve. Each public entry point calls Update with the host window before reading the datum point.
 */
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.Collections;
using System.Drawing;
using OblaLio;

namespace OblaLio.UserInterface
{
    public class DatumPointDisplay : DatumDisplay
    {
        private readonly IDatumPoint datumPoint;

        public override SelectionHit UpdateHit(GraphicsScene renderer, SelectionHit currentHit, SelectionHit masterHit, ICursorRay cursorRay, Matrix transformFromMaster)
        {
            SelectionHit hit = GetHitList(renderer, currentHit.TargetEvaluation as IDatumBase, cursorRay, transformFromMaster).GetFirstHit();
            // A non-null target means the cursor still picks the point; the returned hit keeps
            // masterHit as its base but takes the fresh point and distance along the ray.
            if (hit.TargetEvaluation != null)
                return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);
            return SelectionHit.Empty;
        }

        private SelectionHit GetIntersectionHit(GraphicsScene renderer, ICursorRay cursorRay, Matrix transformFromMaster)
        {
            ITrimmedCurve intersection = SectionPlaneIntersection(renderer, transformFromMaster);
            // Null when there is no section plane or the point lies off it, in which case no
            // fallback hit exists.
            if (intersection == null)
                return null;

            IPointCurve intersectCurve = intersection.GetGeometry<IPointCurve>();
            if (intersectCurve == null)
                return null;

            Point3D intersectPoint = intersectCurve.Origin;
            if (CursorRay.IsSelectPoint(cursorRay, intersectPoint))
                return new SelectionHit(datumPoint, intersectPoint, cursorRay.Ray.ProjectPoint(intersectPoint).Param);
            return null;
        }

        public override SelectionHitList GetHitList(GraphicsScene scene, IDatumBase datumOcc, ICursorRay cursorRay, Matrix transformFromMaster)
        {
            Update(scene.HostWindow);

            SelectionHitList hits = new SelectionHitList();
            // When the point may not be picked directly, only a section-plane intersection under
            // the cursor can produce a hit, so the list holds at most one entry.
            if (!CanSelect(scene, transformFromMaster))
            {
                SelectionHit hit = GetIntersectionHit(scene, cursorRay, transformFromMaster);
                if (hit != null)
                    hits.Add(hit);
                return hits;
            }

            Point3D point = datumPoint.Point;
            // Otherwise the point is tested directly; a miss returns an empty list, never null.
            if (CursorRay.IsSelectPoint(cursorRay, point))
                hits.Add(new SelectionHit(datumPoint, point, cursorRay.Ray.ProjectPoint(point).Param));
            return hits;
        }

        private bool CanSelect(GraphicsScene view, Matrix transformFromMaster)
        {
            IPlane sectionPlane = GetSectionPlane(view, transformFromMaster);
            // The checks run in order and the first that passes allows selection: no section
            // plane, custom datum selection enabled, 3D geometry selectable, or the point lying on
            // the plane. Only an off-plane point with both options off is refused.
            if (sectionPlane == null)
                return true;
            if (view.HostWindow.CustomSelection.IsSelectionAllowed(CustomSelectionType.Datum) == true)
                return true;    // allow selection outside of the section where the two planes intersect

            if (view.CanSelect3DGeometry)
                return true; // allow selection of off-plane geometry if 3D geometry is selectable  

            if (sectionPlane.ContainsPoint(datumPoint.Point))
                return true;

            return false;
        }

        public DatumPointDisplay(IDatumPoint datumPoint, GraphicsScene scene)
        {
            // Both arguments are checked before anything is stored, and Update runs once so the
            // display is prepared at construction.
            Argument.IsNotNull("datumPoint", datumPoint);
            Argument.IsNotNull("scene", scene);

            this.datumPoint = datumPoint;

            Update(scene.HostWindow);
        }

        /// <summary>
        /// A datum point has nothing of its own to refresh, so this override is empty.
        /// </summary>
        protected override void DoUpdate(IHostWindow window) { }
        public void Draw(GraphicsScene scene, IPlane sectionPlane, SelectionStyle selectionStyle)
        {
            Update(scene.HostWindow);

            Point3D point = datumPoint.Point;
            // Every marker size below is a multiple of this value, which scales with the pixel
            // size at the point and with the DPI scale.
            double pointSize = scene.GetPixelSize(point) * scene.DpiScale;
            int alphaFactor = 1;
            IDatum parentDatum = datumPoint.Parent.Parent as IDatum;
            // Dimming applies only when the parent is a sketch curve container whose own parent is
            // an IDatum; an inactive sketch sets alphaFactor to 4, so the core alpha drops from
            // 255 to 63 by integer division.
            if (parentDatum != null && datumPoint.Parent is IDCMSketchCurveContainer)
            {
                IDCMSketchCurveContainer container = datumPoint.Parent as IDCMSketchCurveContainer;
                alphaFactor = container.ActiveSketch ? 1 : 4;
            }
            Color coreColor = Color.FromArgb(255 / alphaFactor, Color.Green);
            // Three concentric dots drawn back to front: a white ring at 8, the green core at 6
            // and a white centre at 2 times pointSize.
            scene.DrawPoints(ListHelper.List(point), pointSize * 8, Color.White);
            scene.DrawPoints(ListHelper.List(point), pointSize * 6, coreColor);
            scene.DrawPoints(ListHelper.List(point), pointSize * 2, Color.White);

            // An unpinned point gets a faint cross at alpha 60, or 15 when dimmed (60 / 4); a
            // pinned point uses the full core colour.
            Color center = datumPoint.Pinned ? coreColor : Color.FromArgb(60 / alphaFactor, coreColor);

            double size = pointSize * 5;
            // The four points sit 5 pointSize away along the screen plane's X and Y axes, so the
            // cross stays aligned to the screen whatever the view rotation.
            Point3D pointPX = point + scene.ScreenPlane.DirX * size;
            Point3D pointNX = point - scene.ScreenPlane.DirX * size;
            Point3D pointPY = point + scene.ScreenPlane.DirY * size;
            Point3D pointNY = point - scene.ScreenPlane.DirY * size;

            // A pinned point gets a white backing behind each cross dot, one pointSize larger than
            // the dot.
            if (datumPoint.Pinned)
                scene.DrawPoints(new[] { pointPX, pointNX, pointPY, pointNY }, pointSize * 4, Color.White);
            scene.DrawPoints(new[] { pointPX, pointNX, pointPY, pointNY }, pointSize * 3, center);
            if (selectionStyle.Type != SelectionType.None)
            {
                // Selection adds a halo over the marker: 14 pointSize when highlighted, otherwise
                // 12; secondary selection is blue at alpha 150, any other uses the core colour at
                // alpha 80.
                double selectionSize = selectionStyle.IsHighlight
                    ? pointSize * 14 : pointSize * 12;
                Color selectionColor = selectionStyle.IsSecondary
                    ? Color.FromArgb(150, Color.Blue)
                    : Color.FromArgb(80, coreColor);
                scene.DrawPoints(ListHelper.List(point), selectionSize, selectionColor);
            }
        }

        private static IPointCurve GetSectionPlaneIntersection(IDatumPoint datumPoint, IPlane sectionPlane)
        {
            // A point-like intersection exists only when the point lies on the plane; no plane or
            // an off-plane point gives null.
            if (sectionPlane == null)
                return null;
            if (!sectionPlane.ContainsPoint(datumPoint.Point))
                return null;
            return new PointGeometryCurve(datumPoint.Point);
        }
        public override ITrimmedCurve SectionPlaneIntersection(GraphicsScene view, Matrix transformFromMaster)
        {
            IPlane sectionPlane = GetSectionPlane(view, transformFromMaster);
            if (sectionPlane != null)
            {
                IPointCurve sectionPlaneIntersection = GetSectionPlaneIntersection(datumPoint, sectionPlane);
                // The point curve is wrapped as a trimmed curve; every other case falls through to
                // null.
                if (sectionPlaneIntersection != null)
                    return TrimmedCurve.Create(sectionPlaneIntersection);
            }
            return null;
        }
    }
}
