/*
 * Draws and hit-tests the zig-zag polyline of a dimension break handle. Draw takes the master
 * evaluation from the parameters and passes it to DrawBreakLine, which swaps the device depth
 * state, resolves colour, line weight and line style from the owning dimension's parent, and
 * restores the prior depth state in a finally block. GetSelectionHit resolves the same thin line
 * weight from the cursor ray's view. When line weights are on and the width is non-zero, it tests
 * the polyline as a band of that width in the parent's plane. Otherwise it tests the bare polyline
 * against the ray.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System.Drawing;

namespace OblaLio.UserInterface
{
    [
    Extension(typeof(IDimensionBreakZigZagHandle))
    ]
    internal class DimensionBreakZigZagHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            // The cast throws for any master that is not a zig-zag handle.
            IDimensionBreakZigZagHandle handle = (IDimensionBreakZigZagHandle)subject;
            DrawBreakLine(handle, scene, selectionStyle);
        }

        static void DrawBreakLine(IDimensionBreakZigZagHandle handle, GraphicsScene scene, SelectionStyle selectionStyle)
        {
            // SetDepthState returns the previous state, which the finally block puts back, so even
            // the early returns below leave the device as it was.
            int depthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            try
            {
                IDimensionGraphics dimensionGraphics = handle.Parent;
                if (dimensionGraphics == null || scene == null)
                    return;

                Point3D[] zigZag = handle.ZigZag;
                if (zigZag == null)
                    return;

                // Settings, colour and weight all come from the dimension graphics' parent, so the
                // break line follows the owning annotation rather than the handle.
                IDetailSettings settings = DetailSettingsHelper.GetSettings(dimensionGraphics.Parent);
                Color color = AppearanceHelper.GetColor(dimensionGraphics.Parent, scene.VisualOverrides);
                double lineWeightWidth;
                double? lineWeight;
                double lineWeightProjected;
                // Thin is passed as the starting weight; the width output feeds both the
                // zero-width test and the draw call.
                LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, dimensionGraphics.Parent, scene.VisualOverrides, null, false, out lineWeightWidth, out lineWeight, out lineWeightProjected);
                LineStyleId lineStyleId;
                LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out lineStyleId);
                bool isLineweightEnabled = scene.IsLineWeightEnabled;
                // A width within length tolerance of zero counts as no line weight, so a scene
                // with line weights on but a zero width still draws a plain line of width 0.
                if (!isLineweightEnabled || Accuracy.LengthIsZero(lineWeightWidth))
                {
                    lineWeightWidth = 0;
                    isLineweightEnabled = false;
                }

                // The polyline is wrapped as one group holding one polyline, the nested shape
                // DrawAnnotationLines takes.
                scene.DrawAnnotationLines(lineStyleId,
                    new Point3D[][][]
                    {
                        new Point3D[][]{ zigZag } 
                    },
                    false,
                    isLineweightEnabled,
                    lineWeightWidth, 
                    null,
                    color,
                    selectionStyle);
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(depthState);
            }
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            CursorRay cr = cursorRay as CursorRay;
            if (cr == null)
                return null;

            IDimensionBreakZigZagHandle handle = (IDimensionBreakZigZagHandle)subject;
            if (handle == null)
                return null;

            if (!handle.IsValid)
                return null;

            Point3D[] zigZag = handle.ZigZag;
            if (zigZag == null)
                return null;

            // The weight is resolved against the view's overrides, because hit testing has a view
            // rather than a scene.
            var avm = cr.View;
            double lineWeightWidth;
            double? lineWeight;
            double lineWeightProjected;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, handle.Parent.Parent, avm.VisualOverrides, null, false, out lineWeightWidth, out lineWeight, out lineWeightProjected);
            bool isLineweightEnabled = avm.IsLineWeightEnabled;
            // A zero width only turns off the band test; otherwise the view's own line-weight flag
            // is kept.
            if (Accuracy.LengthIsZero(lineWeightWidth))
            {
                isLineweightEnabled = false;
            }

            if (isLineweightEnabled)
            {
                // The dimension's parent is cast to a planar evaluation so that its plane can give
                // the band its width.
                IPlane plane = ((IPlanarEvaluation)handle.Parent.Parent).Plane;

                return DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(
                    subject,
                    new Point3D[][]
                    {
                        zigZag
                    },
                    cursorRay, plane, lineWeightWidth);
            }

            Point3D atPoint;
            if (CursorRay.IsSelectPolyline(cursorRay, zigZag, out atPoint))
            {
                // The hit distance is the parameter of atPoint projected onto the cursor ray.
                double length = cursorRay.Ray.ProjectPoint(atPoint).Param;
                return new SelectionHit(handle, atPoint, length);
            }

            return null;
        }

        /// <summary>
        /// Children are never rejected early.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
