/*
 * Draws and hit-tests the geometric characteristic symbol cell of a feature control frame symbol.
 * It follows the same path as the other cell handles: liveness and suppression checks, a
 * valid-handle fallback, a dimmed color, a prehighlight and the symbol text drawn through the
 * model transform. Under primary selection it also draws the visual response of the symbol's
 * feature control frame. It does so by calling FeatureControlFrameDrawMethods.DrawVisualResponse
 * in occurrence mode, so the toleranced faces and datums appear when this cell is picked.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [OblaLio.Extension(typeof(OblaLio.IGeometricCharacteristicSymbolHandle))]
    public class GeometricCharacteristicSymbolHandleDrawMethods : BaseFeatureControlFrameSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var subject = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var geometricCharacteristicSymbolHandle = (OblaLio.IGeometricCharacteristicSymbolHandle)subject;
            var featureControlFrameSymbol = geometricCharacteristicSymbolHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return;

            // An invalid handle is replaced by a valid one, and when none is found the method
            // returns without drawing.
            if (!geometricCharacteristicSymbolHandle.IsValid && !geometricCharacteristicSymbolHandle.TryFindValidFeatureControlFrameSymbolElementHandle(out geometricCharacteristicSymbolHandle))
                return;

            var settings = featureControlFrameSymbol.GetSettings();

            var color = featureControlFrameSymbol.GetColor(scene.VisualOverrides);
            if (data.IsDimmed)
                color = OblaLio.LineStyle.TryAdjustColor(color);

            if (!selectionStyle.IsEmpty)
            {
                FeatureControlFrameSymbolDrawMethods.PrehighlightFeatureControlFrameSymbolElementHandle(scene, geometricCharacteristicSymbolHandle);

                // Only primary selection shows the frame's visual response; a highlight draws just
                // the cell box.
                if (selectionStyle.IsPrimary)
                {
                    var transformedFFeatureControlFrame = featureControlFrameSymbol.FeatureControlFrame as OblaLio.ITransformOcc;

                    // The master frame is passed as Master, and the frame cast to ITransformOcc
                    // (null when it is not one) is passed with its transform. The final false
                    // selects occurrence mode, so geometry comes from this frame and is moved only
                    // when it carries a transform.
                    FeatureControlFrameDrawMethods.DrawVisualResponse(new DrawMethodsParams(featureControlFrameSymbol.FeatureControlFrame.GetMaster<OblaLio.IFeatureControlFrame>(),
                                        transformedFFeatureControlFrame,
                                        scene,
                                        selectionStyle,
                                        (transformedFFeatureControlFrame == null) ? null : transformedFFeatureControlFrame.TransformFromMaster,
                                        false), featureControlFrameSymbol.FeatureControlFrame, false);
                }
            }

            // The symbol object is drawn at its own origin, not the handle's origin.
            scene.DrawText(geometricCharacteristicSymbolHandle.Symbol, color,
                geometricCharacteristicSymbolHandle.Symbol.Origin,
                featureControlFrameSymbol.TransformToModel);
        }

        public override SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            SelectionHit selection = null;
            var cameraView = ((CursorRay)cursorRay).View;

            var geometricCharacteristicSymbolHandle = (OblaLio.IGeometricCharacteristicSymbolHandle)subject;
            if (geometricCharacteristicSymbolHandle == null)
                return selection;

            var featureControlFrameSymbol = geometricCharacteristicSymbolHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return null;

            var pixelRadius = cursorRay.HitRadius;
            var plane = featureControlFrameSymbol.Parent.GetPlanarParent().Plane;
            Point3D hitPoint;
            // The shared helper does the ray-plane intersection and the box test; on a miss,
            // selection stays null.
            if (FeatureControlFrameSymbolDrawMethods.TrySelectFeatureControlFrameSymbolHandle(featureControlFrameSymbol, cursorRay, geometricCharacteristicSymbolHandle, plane, out hitPoint))
            {
                double param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPoint).Param;
                selection = new SelectionHit(geometricCharacteristicSymbolHandle, hitPoint, param);
            }
            return selection;
        }
    }
}
