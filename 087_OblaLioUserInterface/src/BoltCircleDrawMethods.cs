/*
 * Renders a bolt circle's center-line polylines and hit-tests them against a cursor ray, as the
 * draw-methods extension bound to IBoltCircle. Draw resolves a line style from the detail
 * settings' center-line type, a color and an effective line weight, draws all polylines in one
 * call, and then draws each child evaluation through the draw-methods manager. GetSelectionHit
 * walks the same polyline chains in order and returns the first one the ray hits. When line
 * weights are shown it uses a lineweight-aware test, and otherwise a plain polyline test. Both
 * methods stop early when the bolt circle has no circle.
 */
using System;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IBoltCircle))]
    public class BoltCircleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var evaluation = data.Master;
            var scene = data.Scene;
            var style = data.SelectionStyle;

            // The extension attribute binds this class to IBoltCircle, so the master is cast
            // directly, and any other type throws InvalidCastException here.
            IBoltCircle boltCircle = (IBoltCircle)evaluation;
            // The return comes before the child loop, so a bolt circle without a circle also
            // leaves its children undrawn.
            if (boltCircle.Circle is null)
            {
                return;
            }

            var polylines = boltCircle.Polylines;
            LineStyleId lineStyleId;
            // The lookup's result flag is not checked, so lineStyleId is used whatever the lookup
            // returned.
            LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(boltCircle), UserDetailSettings.CenterLinesType, out lineStyleId);
            Color color = AppearanceHelper.GetColor(boltCircle, scene.VisualOverrides);
            
            double effectiveLineType;
            double? lineTypeScaleFactor;
            double weightTotalLengthMultiplier;
            // Starts from the thin weight and applies any visual override for this object; only
            // the first out value is used below.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, boltCircle, scene.VisualOverrides, null, false, out effectiveLineType, out lineTypeScaleFactor, out weightTotalLengthMultiplier);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // Weight drawing is turned off both when the scene disables it and when the effective
            // weight is zero within Accuracy tolerance, and the width is forced to 0.0 so both
            // flags agree.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(effectiveLineType))
            {
                effectiveLineType = 0.0;
                lineWeightEnabled = false;
            }
            scene.DrawAnnotationLines(lineStyleId, polylines, false, lineWeightEnabled, effectiveLineType, null, color, style);

            // Each child is drawn through its own registered extension, using its master, no
            // selection style, and a flag telling whether the child is in the scene's
            // apply-command highlight list.
            foreach (IEvaluation evaluation1 in evaluation.GetChildren<IEvaluation>())
                DrawMethods.Manager.GetExtension(evaluation1).Draw(new DrawMethodsParams(Occurrence.GetMaster<IEvaluation>(evaluation1), scene, SelectionStyle.None, scene.ApplyCommandHighlightList.Contains(evaluation1)));
            
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            IBoltCircle boltCircle = (IBoltCircle)subject;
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
            
            // Lineweight hit tests need the plane of the nearest planar parent above the bolt
            // circle's parent.
            IPlane plane = AnnotationOnPlaneFrame.GetPlanarParent(boltCircle.Parent).Plane;
           
            double effectiveLineType;
            double? lineWeightLength;
            double weightTotalLengthMultiplier;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, boltCircle, view.VisualOverrides, null, false, out effectiveLineType, out lineWeightLength, out weightTotalLengthMultiplier);
            bool lineWeightEnabled = view.IsLineWeightEnabled;
            // Unlike Draw, only a zero effective weight switches the lineweight test off here; the
            // width itself is left as computed.
            if (Accuracy.LengthIsZero(effectiveLineType))
                lineWeightEnabled = false;
            
            // Polylines is a list of chains, each holding point arrays; the first hit in this
            // order wins.
            foreach (var boltPolylines in boltCircle.Polylines)
            {
                foreach (var polyline in boltPolylines)
                {
                    if (lineWeightEnabled)
                    {
                        // The single polyline is wrapped as one chain for the lineweight test, and
                        // a miss moves to the next polyline without trying the thin-line test.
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
                        // The hit records the selected point's parameter along the cursor ray.
                        double param = cursorRay.Ray.ProjectPoint(selectionPoint).Param;
                        return new SelectionHit(boltCircle, selectionPoint, param);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returning false means the caller is never allowed to skip this object's children during
        /// a ray test.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped => false;
    }
}
