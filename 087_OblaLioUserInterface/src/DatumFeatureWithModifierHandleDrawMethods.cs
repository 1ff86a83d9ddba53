/*
 * Draws and hit-tests a single datum-with-modifier cell of a feature control frame symbol. Draw
 * returns early when the parent symbol is dead or suppressed. It then swaps an invalid handle for
 * a valid one and takes the symbol's color, adjusted when dimmed. It prehighlights the cell for
 * any non-empty selection style and draws the cell text through the symbol's model transform.
 * GetSelectionHit meets the cursor ray with the plane of the symbol's planar parent and hands the
 * box test to FeatureControlFrameSymbolDrawMethods.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [OblaLio.Extension(typeof(OblaLio.IDatumFeatureWithModifierHandle))]
    public class DatumFeatureWithModifierHandleDrawMethods : BaseFeatureControlFrameSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var subject = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var datumFeatureWithModifierHandle = (OblaLio.IDatumFeatureWithModifierHandle)subject;
            var featureControlFrameSymbol = datumFeatureWithModifierHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return;

            // Both tests short-circuit, so a valid handle is used as it is. An invalid one is
            // replaced through the out parameter, and when no valid handle is found nothing is
            // drawn.
            if (!datumFeatureWithModifierHandle.IsValid && !datumFeatureWithModifierHandle.TryFindValidFeatureControlFrameSymbolElementHandle(out datumFeatureWithModifierHandle))
                return;

            var settings = featureControlFrameSymbol.GetSettings();

            var color = featureControlFrameSymbol.GetColor(scene.VisualOverrides);
            if (data.IsDimmed)
                color = OblaLio.LineStyle.TryAdjustColor(color);

            // The cell box is prehighlighted for every non-empty style, not only primary
            // selection.
            if (!selectionStyle.IsEmpty)
            {
                FeatureControlFrameSymbolDrawMethods.PrehighlightFeatureControlFrameSymbolElementHandle(scene, datumFeatureWithModifierHandle);
            }

            // Origin is in the symbol's local coordinates (the hit test compares it with points
            // mapped through TransformFromModel), so TransformToModel places the text in model
            // space.
            scene.DrawText(datumFeatureWithModifierHandle.Text, color,
                datumFeatureWithModifierHandle.Origin,
                featureControlFrameSymbol.TransformToModel);
        }

        public override SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            SelectionHit selection = null;
            var cameraView = ((CursorRay)cursorRay).View;

            var datumFeatureWithModifierHandle = (OblaLio.IDatumFeatureWithModifierHandle)subject;
            if (datumFeatureWithModifierHandle == null)
                return selection;

            var featureControlFrameSymbol = datumFeatureWithModifierHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return null;

            var pixelRadius = cursorRay.HitRadius;
            var plane = featureControlFrameSymbol.Parent.GetPlanarParent().Plane;
            Point3D hitPoint;
            // A hit needs both a ray-plane intersection and a point inside the handle's box; a
            // miss leaves selection null.
            if (FeatureControlFrameSymbolDrawMethods.TrySelectFeatureControlFrameSymbolHandle(featureControlFrameSymbol, cursorRay, datumFeatureWithModifierHandle, plane, out hitPoint))
            {
                // The hit keeps the ray parameter of the point, which records where along the ray
                // the hit lies.
                double param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPoint).Param;
                selection = new SelectionHit(datumFeatureWithModifierHandle, hitPoint, param);
            }
            return selection;
        }
    }
}
