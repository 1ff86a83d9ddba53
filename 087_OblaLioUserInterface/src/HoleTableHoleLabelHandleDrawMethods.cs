/*
 * Prehighlights and selects the label of one hole in a hole table. Draw returns unless the handle
 * has a parent table that passes the degenerate-origin check and a selection style is set. It then
 * tints the label text translucent blue on the table frame's XY plane. GetSelectionHit applies the
 * same table check and builds the same plane. It returns a hit on the label text, tagged with the
 * handle and the hit's ray parameter.
 */
using System.Diagnostics.CodeAnalysis;
using Drawing = System.Drawing;
using Windows = System.Windows;
using OblaLio;
using OblaLio.Annotations;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(HoleTableHoleLabelHandle))]
    public class HoleTableHoleLabelHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            var evaluation = data.Master;
            var scene = data.Scene; 
            var style = data.SelectionStyle;
            // Because && binds tighter than ||, only a table that is both degenerate and has an
            // origin is skipped, and a degenerate table without an origin still draws.
            if (!(evaluation is IHoleTableHoleLabelHandle handle) || handle.Parent is null || handle.Parent.IsDegenerate && handle.Parent.HasOrigin)
                return;

            // Only a non-empty selection style draws anything, so in a plain draw the label gets
            // no tint.
            if (style.IsEmpty)
                return;

            PrehighlightHoleTableHoleLabel(handle, scene);
        }

        static void PrehighlightHoleTableHoleLabel(IHoleTableHoleLabelHandle holeTableHoleLabelHandle, GraphicsScene scene)
        {
            IHoleTable holeTable = holeTableHoleLabelHandle.Parent;
            IFrame frame = holeTable.Frame;
            // The draw plane passes through the table frame's origin and spans its X and Y axes.
            IPlane drawPlane = new Plane(frame.Origin, frame.DirX, frame.DirY);
            IHoleTableLabel label = holeTableHoleLabelHandle.Label;
            // FromArgb(40, Blue) gives blue at alpha 40 of 255, about 16 percent opacity, so the
            // text under it stays readable.
            if (label is object)
                scene.PrehighlightAnnotationText(holeTable, drawPlane, label.Label, System.Drawing.Color.FromArgb(40, System.Drawing.Color.Blue));
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            if (!(subject is IHoleTableHoleLabelHandle holeTableHoleLabelHandle))
                return null;

            IHoleTable holeTable = holeTableHoleLabelHandle.Parent;
            // A missing parent is skipped here, as in Draw.
            if (holeTable is null || holeTable.IsDegenerate && holeTable.HasOrigin)
                return null;

            IFrame frame = holeTable.Frame;
            IPlane drawPlane = new Plane(frame.Origin, frame.DirX, frame.DirY);

            Point3D hitPoint;
            IHoleTableLabel label = holeTableHoleLabelHandle.Label;
            // Short-circuiting skips the text test when the handle has no label.
            if (label is object && HoleTableDrawMethods.TrySelectHoleTableText(holeTable, cursorRay, label.Label, drawPlane, out hitPoint))
            {
                double param = cursorRay.Ray.ProjectPoint(hitPoint).Param;
                return new SelectionHit(holeTableHoleLabelHandle, hitPoint, param);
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
