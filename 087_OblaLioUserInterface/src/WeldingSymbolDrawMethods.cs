/*
 * Draws and hit-tests a whole welding symbol. Draw renders the presentation's symbol polylines in
 * one call, then forwards each child to its registered draw methods. Weld dimension handles, tail
 * handles, welding symbol notes and children without draw methods are skipped. Hit testing merges
 * the symbol's polyline groups with the polylines of every reference line handle and returns the
 * first polyline hit. A static helper tests whether a cursor ray falls inside a text rectangle in
 * the welding symbol's coordinate system.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Annotations;
using OblaLio.Geometry;
using Brush = System.Drawing.Brush;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IWeldingSymbol))]
    public class WeldingSymbolDrawMethods : BaseWeldingSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var o = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var weldingSymbol = (IWeldingSymbol)o;
            LineStyleId lineStyleId;
            // The line style is taken from the CenterLinesType entry of the welding symbol's
            // settings.
            LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(weldingSymbol), UserDetailSettings.CenterLinesType, out lineStyleId);
            Color color = AppearanceHelper.GetColor(weldingSymbol, scene.VisualOverrides);
            double lineWeight; double? alpha; double process;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, weldingSymbol, scene.VisualOverrides, null, false, out lineWeight, out alpha, out process);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // A disabled scene line weight or a zero effective weight gives a weight of 0 with the
            // flag off.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0;
                lineWeightEnabled = false;
            }

            ICollection<ICollection<Point3D[]>> polyPolylines = weldingSymbol.WeldingSymbolPresentation.SymbolInModelSpace.PolyPolylines;
            scene.DrawAnnotationLines(lineStyleId, polyPolylines, false, lineWeightEnabled, lineWeight, null, color, selectionStyle);

            foreach (var child in o.GetChildren<IEvaluation>())
            {
                // Tail handles are drawn by ReferenceLineHandleDrawMethods together with their own
                // reference line. The other excluded types are not drawn from here at all.
                if (!(child is IWeldDimensionHandle || child is ITailHandle || child is IWeldingSymbolNote))
                {
                    IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(child);
                    // A child without registered draw methods is skipped. Children that are drawn
                    // receive the welding symbol's own selection style.
                    if (drawMethods != null)
                        drawMethods.Draw(new DrawMethodsParams(child.GetMaster(), scene, selectionStyle, scene.ApplyCommandHighlightList.Contains(child)));
                }
            }
        }

        public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var weldingSymbol = (IWeldingSymbol)subject;
            if (weldingSymbol == null)
                return null;

            var scene = ((CursorRay)cursorRay).View;
            var hitRadius = cursorRay.HitRadius;
            var settings = DetailSettingsHelper.GetSettings(subject);
            // The lineweight-aware test needs the plane of the planar parent above the welding
            // symbol.
            var drawingPlane = AnnotationOnPlaneFrame.GetPlanarParent(subject.Parent).Plane;
            double lineWeight; double? alpha; double process;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, weldingSymbol, scene.VisualOverrides, null, false, out lineWeight, out alpha, out process);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // Weights apply only when the scene enables them and the effective weight is nonzero.
            if (Accuracy.LengthIsZero(lineWeight))
            {
                lineWeightEnabled = false;
            }

            // build a big list of polylines to check
            var polyPolylines = new List<ICollection<Point3D[]>>(weldingSymbol.WeldingSymbolPresentation.SymbolInModelSpace.PolyPolylines);
            foreach (var weldingSymbolElementHandle in weldingSymbol.WeldingSymbolPresentation.ReferenceLineHandles)
            {
                polyPolylines.Add(new List<Point3D[]>(weldingSymbolElementHandle.SymbolInModelSpace.Polylines));
            }

            foreach (var polylines in polyPolylines)
            {
                foreach (var polyline in polylines)
                {
                    if (lineWeightEnabled)
                    {
                        // With weights on, each polyline is tested alone as a thick shape, and a
                        // miss continues to the next polyline.
                        SelectionHit cylinderHit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, new[] {polyline}, cursorRay, drawingPlane, lineWeight);
                        if (cylinderHit != null)
                            return cylinderHit;
                        continue;
                    }

                    Point3D hitPoint;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint))
                    {
                        double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                        // A hit on a reference line polyline is still reported on the welding
                        // symbol itself.
                        return new SelectionHit(weldingSymbol, hitPoint, param);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Intersects the cursor ray with the plane and returns false when there is no
        /// intersection. The model-space hit is mapped by TransformFromModel into the welding
        /// symbol's UCS and checked against the text's rectangle, edges included. For example, with
        /// origin (2,1), width 4 and height 1, the point (5,1.5) is inside and (6.5,1.5) is
        /// outside. The hitPoint handed back stays in model coordinates.
        /// </summary>
        internal static bool TrySelectWeldingSymbolText(IWeldingSymbol weldingSymbol, ICursorRay cursorRay, IText text, 
            IPlane plane, out Point3D hitPoint)
        {
            hitPoint = Point3D.Origin;
            if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
                return false;
            Point3D hitPtInWeldingSymbolUcs = weldingSymbol.TransformFromModel * hitPoint;
            Point3D textOriginInWeldingSymbolUcs = text.Origin;
            return (hitPtInWeldingSymbolUcs.X >= textOriginInWeldingSymbolUcs.X &&
                    hitPtInWeldingSymbolUcs.X <= textOriginInWeldingSymbolUcs.X + text.Width &&
                    hitPtInWeldingSymbolUcs.Y >= textOriginInWeldingSymbolUcs.Y &&
                    hitPtInWeldingSymbolUcs.Y <= textOriginInWeldingSymbolUcs.Y + text.Height);
        }
    }
}
