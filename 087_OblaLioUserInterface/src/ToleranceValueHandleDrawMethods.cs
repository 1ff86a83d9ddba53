/*
 * Draws and hit-tests the tolerance value cell of a feature control frame symbol. It draws the
 * value text after the usual liveness, validity and dimming steps and a prehighlight. When the
 * handle is also a feature-relating tolerance zone framework handle, it also repeats the symbol's
 * leading datum texts. Those texts are drawn on the tolerance value's row. GetSelectionHit uses
 * the shared box test, which widens this cell to the widest framework handle.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [OblaLio.Extension(typeof(OblaLio.IToleranceValueHandle))]
    public class ToleranceValueHandleDrawMethods : BaseFeatureControlFrameSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var subject = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var toleranceValueHandle = (OblaLio.IToleranceValueHandle)subject;
            var featureControlFrameSymbol = toleranceValueHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return;

            // An invalid handle is replaced by a valid one, and if none exists nothing is drawn.
            if (!toleranceValueHandle.IsValid && !toleranceValueHandle.TryFindValidFeatureControlFrameSymbolElementHandle(out toleranceValueHandle))
                return;

            var settings = featureControlFrameSymbol.GetSettings();

            var color = featureControlFrameSymbol.GetColor(scene.VisualOverrides);
            if (data.IsDimmed)
                color = OblaLio.LineStyle.TryAdjustColor(color);

            // The shared prehighlight helper widens the box to match the hit area of a tolerance
            // value cell.
            if (!selectionStyle.IsEmpty)
            {
                FeatureControlFrameSymbolDrawMethods.PrehighlightFeatureControlFrameSymbolElementHandle(scene, toleranceValueHandle);
            }

            scene.DrawText(toleranceValueHandle.Text, color,
                toleranceValueHandle.Origin,
                featureControlFrameSymbol.TransformToModel);

            // Only a handle that is also a framework handle repeats datum references.
            var frtfHandle = toleranceValueHandle as OblaLio.IFeatureRelatingToleranceZoneFrameworkHandle;
            if (frtfHandle != null)
            {
                var repeatingDatumRef = frtfHandle.FeatureRelatingToleranceZoneFramework.RepeatedDatumReferences;
                foreach (var datumFeatureWithModifierHandle in featureControlFrameSymbol.Presentation.DatumFeatureWithModifierHandles)
                {
                    // The loop stops at the first handle whose index in the datum system is not
                    // below the repeat count. With a count of 2, indices 0 and 1 are drawn, and
                    // the loop ends at index 2.
                    if (datumFeatureWithModifierHandle.IndexInDatumSystem > repeatingDatumRef - 1)
                        break;

                    //// This will give the element the same y position with the tolerance value rather than the datum's.
                    var p = new Point3D(datumFeatureWithModifierHandle.Origin.X, toleranceValueHandle.Origin.Y, 0);

                    scene.DrawText(datumFeatureWithModifierHandle.Text, color,
                        p,
                        featureControlFrameSymbol.TransformToModel);
                }
            }
        }

        public override SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            SelectionHit selection = null;
            var cameraView = ((CursorRay)cursorRay).View;

            var toleranceValueHandle = (OblaLio.IToleranceValueHandle)subject;
            if (toleranceValueHandle == null)
                return selection;

            var featureControlFrameSymbol = toleranceValueHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return null;

            var pixelRadius = cursorRay.HitRadius;
            var plane = featureControlFrameSymbol.Parent.GetPlanarParent().Plane;
            Point3D hitPoint;
            // The hit area is the tolerance value cell widened to its widest framework handle, as
            // set in the shared helper.
            if (FeatureControlFrameSymbolDrawMethods.TrySelectFeatureControlFrameSymbolHandle(featureControlFrameSymbol, cursorRay, toleranceValueHandle, plane, out hitPoint))
            {
                // The hit keeps the ray parameter of its point.
                double param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPoint).Param;
                selection = new SelectionHit(toleranceValueHandle, hitPoint, param);
            }
            return selection;
        }
    }
}
