/*
 * Renders the center lines of one bolt-circle member handle and hit-tests them, taking style,
 * color and plane from the parent bolt circle. Draw takes its line style and color from the
 * parent, but its weight from the center-line object type rather than from visual overrides. It
 * then draws the handle's polylines in one call. GetSelectionHit tests the handle's polylines plus
 * its separate selection polyline, and returns the first hit with the handle, not the bolt circle,
 * as subject. Both methods stop early when the parent has no circle.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IBoltCircleMemberCenterLineHandle))]
    public class BoltCircleMemberCenterLineHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var evaluation = data.Master;
            var scene = data.Scene;
            var style = data.SelectionStyle;

            var boltCircleCenterLineHandle = (IBoltCircleMemberCenterLineHandle)evaluation;
            // Style, color and weight all come from the parent bolt circle, so the handle draws
            // like the circle's own center lines.
            IBoltCircle boltCircle = boltCircleCenterLineHandle.Parent;
            if (boltCircle.Circle is null)
            {
                return;
            }

            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(boltCircle), UserDetailSettings.CenterLinesType, out lineStyleId);
            Color color = AppearanceHelper.GetColor(boltCircle, scene.VisualOverrides);
            
            double effectiveLineType;
            double? lineTypeScaleFactor;
            double weightTotalLengthMultiplier;
            // This weight comes from the center-line object type with no visual override argument,
            // so it can differ from the override-based weight used for hit testing below.
            LineStyleHelper.GetEffectiveLineWeightByObjectType(boltCircle, UserDetailSettings.CenterLinesType, LineWeight.Thin, null, out effectiveLineType, out lineTypeScaleFactor, out weightTotalLengthMultiplier);

            List<List<Point3D[]>> polylines = boltCircleCenterLineHandle.Polylines;
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // A disabled scene flag or a near-zero weight both lead to drawing with width 0.0 and
            // weight off.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(effectiveLineType))
            {
                effectiveLineType = 0.0;
                lineWeightEnabled = false;
            }
            scene.DrawAnnotationLines(lineStyleId, polylines, false, lineWeightEnabled, effectiveLineType, null, color, style);
        }


        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var boltCircleCenterLineHandle = (IBoltCircleMemberCenterLineHandle)subject;
            IBoltCircle boltCircle = boltCircleCenterLineHandle.Parent;
            // Checked on the parent read from the handle, so a handle without a parent bolt circle
            // gives no hit.
            if (boltCircle is null)
            {
                return null;
            }
            
            if (boltCircle.Circle is null)
            {
                return null;
            }
            
            GraphicsScene view = ((CursorRay)cursorRay).View;
             double hitRadius = cursorRay.HitRadius;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(subject);
            // Lineweight hit tests use the plane of the nearest planar parent above the bolt
            // circle.
            IPlane plane = AnnotationOnPlaneFrame.GetPlanarParent(boltCircle.Parent).Plane;

            double effectiveLineType;
            double? lineWeightLength;
            double weightTotalLengthMultiplier;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, boltCircle, view.VisualOverrides, null, false, out effectiveLineType, out lineWeightLength, out weightTotalLengthMultiplier);
            bool lineWeightEnabled = view.IsLineWeightEnabled;
            if (Accuracy.LengthIsZero(effectiveLineType))
                lineWeightEnabled = false;

            // The list is copied before appending, so the handle's own Polylines list stays
            // unchanged, and the selection polyline is tested last, after the drawn lines.
            var polylines = new List<List<Point3D[]>>(boltCircleCenterLineHandle.Polylines);
            polylines.Add( boltCircleCenterLineHandle.SelectionPolyline);
            
            foreach (var lineChains in polylines)
            {
                foreach (var polyline in lineChains)
                {
                    // With line weight on, a miss continues to the next polyline without trying
                    // the thin-line test.
                    if (lineWeightEnabled)
                    {
                        var Polylines = new Point3D[][] {polyline};

                        SelectionHit selectionHit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, Polylines, cursorRay, plane, effectiveLineType);
                        if (selectionHit is null)
                        {
                            continue;
                        }
                        return selectionHit;
                    }

                    Point3D selectionPoint;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out selectionPoint))
                    {
                        double param = cursorRay.Ray.ProjectPoint(selectionPoint).Param;
                        // The hit names the handle, so selection resolves to this member's center
                        // line rather than to the whole bolt circle.
                        return new SelectionHit(boltCircleCenterLineHandle, selectionPoint, param);
                    }
                }
            }
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped => false;
    }
}
