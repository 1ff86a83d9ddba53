/*
 * Draws and hit-tests a PMI object made of groups of polylines. Draw renders every group in one
 * annotation-line call with the center-line style, the object's appearance color and its effective
 * line weight. It then dispatches each child to the draw methods registered for it, unselected but
 * flagged when the child is on the scene's command highlight list. Hit testing walks the polylines
 * in order and returns the first hit, using a lineweight-aware test when weights apply and a plain
 * ray-to-polyline test otherwise.
 */
using System;
using System.Linq;
using System.Windows;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Brush = System.Drawing.Brush;
using Color = System.Drawing.Color;
using Font = System.Drawing.Font;
using FontFamily = System.Drawing.FontFamily;
using FontStyle = System.Drawing.FontStyle;
using Line = OblaLio.Geometry.Line;
using Pen = System.Drawing.Pen;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IPolylinesPMI))]
    public class PolylinesPMIDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var o = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var pmi = (IPolylinesPMI)o;
            var collectionOfPolylines = pmi.CollectionOfPolylines;
            LineStyleId lineStyleId;
            // The line style is taken from the CenterLinesType entry of the object's detail
            // settings.
            LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(pmi), UserDetailSettings.CenterLinesType, out lineStyleId);
            Color color = AppearanceHelper.GetColor(pmi, scene.VisualOverrides);
            double lineWeight; double? alpha; double process;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, pmi, scene.VisualOverrides, null, false, out lineWeight, out alpha, out process);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // A disabled scene line weight or a zero effective weight means the lines are drawn
            // thin, with the weight set to 0.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0;
                lineWeightEnabled = false;
            }
            scene.DrawAnnotationLines(lineStyleId, collectionOfPolylines, false, lineWeightEnabled, lineWeight, null, color, selectionStyle);

            foreach (var child in o.GetChildren<IEvaluation>())
            {
                // Children get SelectionStyle.None, so selecting the PMI does not highlight them.
                // The last argument marks children that appear in the scene's
                // ApplyCommandHighlightList.
                DrawMethods.Manager.GetExtension(child).Draw(new DrawMethodsParams(child.GetMaster(), scene, SelectionStyle.None, scene.ApplyCommandHighlightList.Contains(child)));
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var polyLinesPmi = (IPolylinesPMI)subject;
            // The method returns null when no subject is given.
            if (polyLinesPmi == null)
                return null;

            var scene = ((CursorRay)cursorRay).View;
            var hitRadius = cursorRay.HitRadius;
            var settings = DetailSettingsHelper.GetSettings((subject));
            // The lineweight-aware test needs the plane of the planar parent above the subject's
            // parent.
            var drawingPlane = AnnotationOnPlaneFrame.GetPlanarParent(subject.Parent).Plane;
            double lineWeight; double? alpha; double process;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, polyLinesPmi, scene.VisualOverrides, null, false, out lineWeight, out alpha, out process);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // The scene flag and the zero-weight check together give the same outcome as in Draw.
            // For example, with weights on and a weight of 0.35, the thick test is used; with
            // weights off, the plain test is used.
            if (Accuracy.LengthIsZero(lineWeight))
            {
                lineWeightEnabled = false;
            }

            foreach (var c in polyLinesPmi.CollectionOfPolylines)
            {

                foreach (var polyline in c)
                {
                    // With weights on, each polyline is tested alone as a thick shape. A miss
                    // moves on to the next polyline without trying the thin test.
                    if (lineWeightEnabled)
                    {
                        SelectionHit cylinderHit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, new[] { polyline }, cursorRay, drawingPlane, lineWeight);
                        if (cylinderHit != null)
                            return cylinderHit;
                        continue;
                    }

                    Point3D hitPoint;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint))
                    {
                        // The parameter locates the hit along the cursor ray, so callers can
                        // compare the depths of competing hits.
                        double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                        return new SelectionHit(polyLinesPmi, hitPoint, param);
                    }
                }
            }
            // The method returns null when no polyline in any group was hit.
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped { get { return false; } }
    }
}
