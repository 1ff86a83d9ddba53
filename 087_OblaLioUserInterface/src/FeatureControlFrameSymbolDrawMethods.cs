/*
 * Draws a feature control frame symbol as a whole and supplies the helpers that each cell handle's
 * draw methods share. Draw renders the frame lines in the center-line style at an effective thin
 * weight. It then finds and calls the registered draw methods of every child evaluation. The
 * symbol itself is never hit. Its cells are hit through TrySelectFeatureControlFrameSymbolHandle,
 * and PrehighlightFeatureControlFrameSymbolElementHandle draws the matching translucent box. Both
 * helpers widen a tolerance value cell to the widest framework handle, so the hit area and the
 * highlight always agree.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace OblaLio.UserInterface
{
    [OblaLio.Extension(typeof(OblaLio.Annotations.IFeatureControlFrameSymbol))]
    public class FeatureControlFrameSymbolDrawMethods : BaseFeatureControlFrameSymbolDrawMethods
    {
        public override void Draw(DrawMethodsParams data)
        {
            var subject = data.Master;
            var scene = data.Scene;
            var selectionStyle = data.SelectionStyle;

            var featureControlFrameSymbol = (OblaLio.Annotations.IFeatureControlFrameSymbol)subject;
            if (!featureControlFrameSymbol.IsAlive() || featureControlFrameSymbol.IsSuppressed)
                return;

            OblaLio.LineStyleId linesCenterStyleId;
            // The line style for center lines is looked up from the symbol's settings.
            OblaLio.LineStyleHelper.TryGetLineStyleFromObjectType(featureControlFrameSymbol.GetSettings(), OblaLio.UserDetailSettings.CenterLinesType, out linesCenterStyleId);

            var color = featureControlFrameSymbol.GetColor(scene.VisualOverrides);
            if (data.IsDimmed)
                color = OblaLio.LineStyle.TryAdjustColor(color);
            double widthModel;
            double? widthPix;
            double needsOffset;
            // The effective weight starts from Thin and may be overridden by the symbol or the
            // visual overrides; only widthModel is used below.
            OblaLio.LineStyleHelper.GetEffectiveOverrideLineWeight(OblaLio.LineWeight.Thin, featureControlFrameSymbol, scene.VisualOverrides, null, false, out widthModel, out widthPix, out needsOffset);

            bool zOffset = scene.IsLineWeightEnabled;
            // A model width and z-offset are used only when the scene shows line weights and the
            // width is nonzero; otherwise the lines are drawn with zero width and no offset.
            if (!zOffset || widthModel.LengthIsZero())
            {
                widthModel = 0;
                zOffset = false;
            }

            ICollection<ICollection<Point3D[]>> linesCollection = featureControlFrameSymbol.Presentation.LinesCollection;

            // The frame lines never take the selection style; selection shows through the child
            // handles' prehighlights.
            scene.DrawAnnotationLines(linesCenterStyleId, linesCollection, false, zOffset, widthModel, null, color, SelectionStyle.None);

            foreach (var master in subject.GetChildren<OblaLio.IEvaluation>())
            {
                // Children with no registered draw methods are skipped.
                IDrawMethods drawMethods = DrawMethods.Manager.GetExtension(master);
                // A child is dimmed when the symbol is dimmed or when the child is in the scene's
                // command highlight list.
                if (drawMethods != null)
                    drawMethods.Draw(new DrawMethodsParams(master.GetMaster<OblaLio.IEvaluation>(),
                    scene,
                    selectionStyle,
                    data.IsDimmed || scene.ApplyCommandHighlightList.Contains(master)));
            }
        }

        public override SelectionHit GetSelectionHit(OblaLio.IEvaluation subject, ICursorRay cursorRay)
        {
            // The symbol as a whole is never a hit; only its handles are.
            return null;
        }

        internal static bool TrySelectFeatureControlFrameSymbolHandle(OblaLio.Annotations.IFeatureControlFrameSymbol featureControlFrameSymbol, ICursorRay cursorRay, OblaLio.IFeatureControlFrameSymbolElementHandle featureControlFrameSymbolElementHandle, IPlane plane, out Point3D hitPoint)
        {
            hitPoint = Point3D.Origin;
            // Without a ray-plane intersection the handle cannot be hit.
            if (!plane.TryGetPointInPlane(cursorRay.Ray, out hitPoint))
                return false;

            // Maps the hit into the symbol's local coordinates, where the handle's Origin, Width
            // and Height are defined.
            Point3D hitPointModel = featureControlFrameSymbol.TransformFromModel * hitPoint;
            Point3D origin = featureControlFrameSymbolElementHandle.Origin;
            double width = featureControlFrameSymbolElementHandle.Width;
            if (featureControlFrameSymbolElementHandle is OblaLio.IToleranceValueHandle)
            {
                //// Tolerance value hits use the widest of the tolerance value and framework handle widths
                width = featureControlFrameSymbol.Presentation.ToleranceValueHandle.Width;
                foreach (var frtz in featureControlFrameSymbol.Presentation.FeatureRelatingToleranceZoneFrameworkHandles)
                {
                    if (width < frtz.Width)
                        width = frtz.Width;
                }
            }
            // The box test is inclusive on all sides. With origin (10,0), width 20 and height 5,
            // the point (30,5) hits, but (30.1,2) misses.
            return hitPointModel.X >= origin.X && hitPointModel.X <= origin.X + width && hitPointModel.Y >= origin.Y && hitPointModel.Y <= origin.Y + featureControlFrameSymbolElementHandle.Height;
        }

        internal static void PrehighlightFeatureControlFrameSymbolElementHandle(GraphicsScene scene, OblaLio.IFeatureControlFrameSymbolElementHandle featureControlFrameSymbolElementHandle)
        {
            if (!featureControlFrameSymbolElementHandle.IsAlive())
                return;

            var featureControlFrameSymbol = featureControlFrameSymbolElementHandle.Parent;
            if (!featureControlFrameSymbol.IsAlive())
                return;

            double width = featureControlFrameSymbolElementHandle.Width;
            if (featureControlFrameSymbolElementHandle is OblaLio.IToleranceValueHandle)
            {
                //// Tolerance value prehighlight rect mirrors hit-test region — width = max of PDM and FRTZF tolerance value width
                width = featureControlFrameSymbol.Presentation.ToleranceValueHandle.Width;
                foreach (var frtz in featureControlFrameSymbol.Presentation.FeatureRelatingToleranceZoneFrameworkHandles)
                {
                    if (width < frtz.Width)
                        width = frtz.Width;
                }
            }
            // TransformToModelScale is a single scale factor. With scale 2, origin (3,1), width 4
            // and height 1, the box spans U 6 to 14 and V 2 to 4 on the symbol's frame plane.
            var transformToModel = featureControlFrameSymbol.TransformToModelScale;
            var x = transformToModel * featureControlFrameSymbolElementHandle.Origin.X;
            var y = transformToModel * featureControlFrameSymbolElementHandle.Origin.Y;
            var dx = transformToModel * width;
            var dy = transformToModel * featureControlFrameSymbolElementHandle.Height;
            var boxUV = new BoxUV(new Interval(x, x + dx), new Interval(y, y + dy));

            var frame = featureControlFrameSymbol.Frame;
            var plane = new Plane(frame.Origin, frame.DirX, frame.DirY);

            // Alpha 40 gives a translucent blue box over the cell.
            scene.PrehighlightBox(boxUV, plane, Color.FromArgb(40, Color.Blue));
        }
    }
}
