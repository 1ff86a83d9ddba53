/*
 * Draws and hit-tests one reference line of a welding symbol. Draw swaps an invalid handle for a
 * valid one found through its welding symbol, or gives up. It takes style, color and line weight
 * from the parent welding symbol and draws the reference line symbol, plus all-around and
 * field-weld marks when they are set. It then draws the tail handles that belong to this reference
 * line. Only while selected, it also draws weld handles for arrow-side and other-side groove welds
 * whose joint geometry is unspecified. Hit testing covers only the reference line symbol's
 * polylines.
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
    [Extension(typeof(IReferenceLineHandle))]
    public class ReferenceLineHandleDrawMethods : BaseWeldingSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var o = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var referenceLineHandle = (IReferenceLineHandle)o;

            // The welding symbol is read from the original handle before any swap; style, color
            // and weight all come from it.
            var weldingSymbol = referenceLineHandle.Parent;
            if (!referenceLineHandle.IsValid)
            {
                // If no valid handle can be found, nothing is drawn.
                if (!referenceLineHandle.TryFindValidWeldingSymbolElementHandle<IReferenceLineHandle>(out referenceLineHandle))
                    return;
            }
            LineStyleId lineStyleId;
            // The line style is taken from the CenterLinesType entry of the welding symbol's
            // settings.
            LineStyleHelper.TryGetLineStyleFromObjectType(DetailSettingsHelper.GetSettings(weldingSymbol), UserDetailSettings.CenterLinesType, out lineStyleId);
            Color color = AppearanceHelper.GetColor(weldingSymbol, scene.VisualOverrides);
            double lineWeight; double? alpha; double process;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, weldingSymbol, scene.VisualOverrides, null, false, out lineWeight, out alpha, out process);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // A disabled scene line weight or a zero effective weight gives a weight of 0 with the
            // flag off for every draw call below.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0;
                lineWeightEnabled = false;
            }

            // These are stored in the global ucs of the weldingSymbol.
            ICollection<ICollection<Point3D[]>> polyPolylines = referenceLineHandle.SymbolInModelSpace.PolyPolylines;
            // The reference line symbol groups are drawn in one call with the shared style, weight
            // and color.
            scene.DrawAnnotationLines(lineStyleId, polyPolylines, false, lineWeightEnabled, lineWeight, null, color, selectionStyle);

            // If all around or field weld, draw them.
            if (referenceLineHandle.ReferenceLine.AllAround)
            {
                // The all-around mark reuses the same style, weight and color as the reference
                // line.
                polyPolylines = referenceLineHandle.AllAroundSymbolInModelSpace.PolyPolylines;
                scene.DrawAnnotationLines(lineStyleId, polyPolylines, false, lineWeightEnabled, lineWeight, null, color, selectionStyle);
            }
            if (referenceLineHandle.ReferenceLine.Field.On)
            {
                polyPolylines = referenceLineHandle.FieldWeldSymbolInModelSpace.PolyPolylines;
                scene.DrawAnnotationLines(lineStyleId, polyPolylines, false, lineWeightEnabled, lineWeight, null, color, selectionStyle);
                // The field-weld flag is drawn twice: as outline polylines and as a filled
                // triangle fan in the same color.
                scene.DrawTriangleFan(color, referenceLineHandle.FieldWeldTriangleFanVertices);
            }

            // Draw the tail handle.
            // Any time the reference line is drawn, the tail has to be drawn.
            foreach (ITailHandle tailHandle in weldingSymbol.WeldingSymbolPresentation.TailHandles)
            {
                // Tails are matched by comparing reference line references, so only tails of this
                // reference line are drawn. They use this handle's selection style, so they
                // highlight with the line.
                if (tailHandle.ReferenceLine == referenceLineHandle.ReferenceLine)
                {
                    DrawMethods.Manager.GetExtension(tailHandle).Draw(
                        new DrawMethodsParams(tailHandle.GetMaster(), scene, selectionStyle, scene.ApplyCommandHighlightList.Contains(tailHandle)));
                }
            }

            // An empty selection style means the handle is not selected, and the weld handles stay
            // hidden.
            if (!selectionStyle.IsEmpty)  // Only show the weld geometry when selected.
            {
                // Show the meaning of the weld symbol.
                IWeld arrowSideWeld = referenceLineHandle.ReferenceLine.ArrowSide;
                // The arrow-side weld is shown only when it is located on the arrow side and its
                // joint geometry is unspecified. A failed handle lookup skips it.
                if (arrowSideWeld.Location == JointReference.ArrowSide &&
                    arrowSideWeld.WeldSymbol == WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified)
                {
                    IWeldHandle arrowSideWeldHandle;
                    if (weldingSymbol.WeldingSymbolPresentation.TryGetWeldHandle(arrowSideWeld, out arrowSideWeldHandle))
                        DrawMethods.Manager.GetExtension(arrowSideWeldHandle).Draw(new DrawMethodsParams(arrowSideWeldHandle.GetMaster(), scene, selectionStyle, scene.ApplyCommandHighlightList.Contains(arrowSideWeldHandle)));
                }
                // This check mirrors the arrow-side one for the other-side weld.
                IWeld otherSideWeld = referenceLineHandle.ReferenceLine.OtherSide;
                if (otherSideWeld.Location == JointReference.OtherSide &&
                    otherSideWeld.WeldSymbol == WeldSymbol.GrooveWeldSizeJointGeometryNotSpecified)
                {
                    IWeldHandle otherSideWeldHandle;
                    if (weldingSymbol.WeldingSymbolPresentation.TryGetWeldHandle(otherSideWeld, out otherSideWeldHandle))
                        DrawMethods.Manager.GetExtension(otherSideWeldHandle).Draw(new DrawMethodsParams(otherSideWeldHandle.GetMaster(), scene, selectionStyle, scene.ApplyCommandHighlightList.Contains(otherSideWeldHandle)));
                }
            }
        }

        public override SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var referenceLineHandle = (IReferenceLineHandle)subject;
            if (referenceLineHandle == null)
                return null;

            var weldingSymbol = referenceLineHandle.Parent;
            var scene = ((CursorRay)cursorRay).View;
            var hitRadius = cursorRay.HitRadius;
            var settings = DetailSettingsHelper.GetSettings(subject);
            // The drawing plane comes from the planar parent above the welding symbol and is
            // needed by the lineweight-aware test.
            var drawingPlane = AnnotationOnPlaneFrame.GetPlanarParent(((IEvaluation)weldingSymbol).Parent).Plane;
            double lineWeight; double? alpha; double process;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, weldingSymbol, scene.VisualOverrides, null, false, out lineWeight, out alpha, out process);
            bool lineWeightEnabled = scene.IsLineWeightEnabled;
            // Weights apply only when the scene enables them and the welding symbol's effective
            // weight is nonzero.
            if (Accuracy.LengthIsZero(lineWeight))
            {
                lineWeightEnabled = false;
            }

            // Only the reference line symbol's polylines are tested. The all-around and field-weld
            // marks and the tails drawn in Draw are not checked here.
            foreach (Point3D[] polyline in referenceLineHandle.SymbolInModelSpace.Polylines)
            {
                if (lineWeightEnabled)
                {
                    // With weights on, a miss on the thick test moves on to the next polyline
                    // without a thin fallback.
                    SelectionHit cylinderHit = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, new[] { polyline }, cursorRay, drawingPlane, lineWeight);
                    if (cylinderHit != null)
                        return cylinderHit;
                    continue;
                }

                Point3D hitPoint;
                if (CursorRay.IsSelectPolyline(cursorRay, polyline, out hitPoint))
                {
                    double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                    // The hit is reported on the reference line handle and carries the ray
                    // parameter for depth ordering.
                    return new SelectionHit(referenceLineHandle, hitPoint, param);
                }
            }
            return null;
        }
    }
}
