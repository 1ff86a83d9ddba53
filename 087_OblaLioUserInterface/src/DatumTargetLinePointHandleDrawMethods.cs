/*
 * Draws the point handle of a datum target line as a black marker at the handle's location,
 * following the same steps as the circle handle. Draw returns quietly for a null or invalid master
 * or a missing location. It takes the line weight from the parent's overrides and the point size
 * from the parent IDatumTarget, and maps the screen plane into the occurrence's local frame.
 * Selection always misses.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq.Expressions;
using System.Windows;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using OblaLio;
using OblaLio.Geometry;
using OblaLio.Core;
using OblaLio.Collections;
using OblaLio.Annotations;
using OblaLio.Scripting;
using OblaLio.Controls;
using OblaLio.Properties;
using Color = System.Drawing.Color;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDatumTargetLinePointHandle))]
    internal class DatumTargetLinePointHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IDatumTargetLinePointHandle datumTargetPoints = (IDatumTargetLinePointHandle)data.Master;
            if (datumTargetPoints == null)
                return;
            if (!datumTargetPoints.IsValid)
                return;

            Point3D positionInUcs;
            if (!datumTargetPoints.TryGetLocation(out positionInUcs))
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(datumTargetPoints.Parent);
            double overrideSize;
            double? overrideAlpha;
            double processedSize;

            // The weight comes from the parent's effective overrides, so the handle shows the
            // parent's thickness.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, datumTargetPoints.Parent, data.Scene.VisualOverrides, null, false,
                out overrideSize, out overrideAlpha, out processedSize);

            bool lineWeightEnabled = data.Scene.IsLineWeightEnabled;
            // A disabled scene line weight or a zero override weight both clear the weight and the
            // flag together.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(overrideSize))
            {
                overrideSize = 0;
                lineWeightEnabled = false;
            }

            // The parent must be an IDatumTarget; any other parent type makes the cast throw.
            double pointSize = ((IDatumTarget)datumTargetPoints.Parent).PointSize;
            ITransformOcc tO = data.Occurrence as ITransformOcc;
            IPlane screenPlane = data.Scene.ScreenPlane;
            // Only an ITransformOcc occurrence contributes a transform. Its inverse moves the
            // screen plane into the handle's local frame, and identity skips the copy.
            Matrix transform = (tO != null ? tO.ImmediateInstance.Transform : Matrix.Identity);
            if (!transform.IsIdentity)
                screenPlane = screenPlane.CreateTransformedCopy(transform.Inverse);
            data.Scene.DrawDatumTargetPointHandle(positionInUcs, lineWeightEnabled, overrideSize, pointSize,
                data.SelectionStyle, Color.Black, screenPlane);
        }

        /// <summary>
        /// This handle never produces a selection hit.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped { get { return false; } }
    }
}
