/*
 * Draws and hit-tests a text cell of a feature control frame symbol. Draw returns early when the
 * parent symbol is dead or suppressed, and it swaps an invalid handle for a valid one. It also
 * skips a handle that is not visible. Otherwise it prehighlights the cell for any non-empty
 * selection style and draws the text through the symbol's model transform. GetSelectionHit
 * intersects the cursor ray with the plane of the symbol's planar parent and relies on the shared
 * box test.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [OblaLio.Extension(typeof(OblaLio.IFeatureControlFrameSymbolTextHandle))]
    public class FeatureControlFrameSymbolTextHandleDrawMethods : BaseFeatureControlFrameSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var subject = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var featureControlFrameSymbolTextHandle = (OblaLio.IFeatureControlFrameSymbolTextHandle)subject;
            var featureControlFrameSymbol = featureControlFrameSymbolTextHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return;

            // When no valid replacement is found, nothing is drawn.
            if (!featureControlFrameSymbolTextHandle.IsValid && !featureControlFrameSymbolTextHandle.TryFindValidFeatureControlFrameSymbolElementHandle(out featureControlFrameSymbolTextHandle))
                return;

            // Visibility is read after any replacement, so the replacement handle's flag is the
            // one that counts.
            if (!featureControlFrameSymbolTextHandle.IsVisible)
                return;

            var settings = featureControlFrameSymbol.GetSettings();

            var color = featureControlFrameSymbol.GetColor(scene.VisualOverrides);
            if (data.IsDimmed)
                color = OblaLio.LineStyle.TryAdjustColor(color);

            var frame = featureControlFrameSymbol.Frame;
            var plane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            // Any non-empty style, not only primary selection, draws the prehighlight box.
            if (!selectionStyle.IsEmpty)
            {
                FeatureControlFrameSymbolDrawMethods.PrehighlightFeatureControlFrameSymbolElementHandle(scene, featureControlFrameSymbolTextHandle);
            }

            // The text origin is in symbol-local coordinates and is placed by TransformToModel.
            scene.DrawText(featureControlFrameSymbolTextHandle.Text, color,
                featureControlFrameSymbolTextHandle.Origin,
                featureControlFrameSymbol.TransformToModel);
        }

        public override SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            SelectionHit selection = null;
            var cameraView = ((CursorRay)cursorRay).View;

            var featureControlFrameSymbolTextHandle = (OblaLio.IFeatureControlFrameSymbolTextHandle)subject;
            if (featureControlFrameSymbolTextHandle == null)
                return selection;

            var featureControlFrameSymbol = featureControlFrameSymbolTextHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return null;

            var pixelRadius = cursorRay.HitRadius;
            var plane = featureControlFrameSymbol.Parent.GetPlanarParent().Plane;
            Point3D hitPoint;
            // Returns a hit only when the ray meets the plane inside this handle's box.
            if (FeatureControlFrameSymbolDrawMethods.TrySelectFeatureControlFrameSymbolHandle(featureControlFrameSymbol, cursorRay, featureControlFrameSymbolTextHandle, plane, out hitPoint))
            {
                // The ray parameter of the hit point is stored with the hit.
                double param = ((IHasCurve)cursorRay.Ray).ProjectPoint(hitPoint).Param;
                selection = new SelectionHit(featureControlFrameSymbolTextHandle, hitPoint, param);
            }
            return selection;
        }
    }
}
