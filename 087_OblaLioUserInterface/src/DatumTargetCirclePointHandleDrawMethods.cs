/*
 * Draws the point handle of a datum target circle as a black marker at the handle's location. Draw
 * returns quietly when the master is null or invalid, or has no location. Otherwise it takes the
 * line weight from the parent's overrides and the point size from the parent IDatumTarget. It
 * hands both to the scene together with a screen plane expressed in the occurrence's local space.
 * The handle is never pickable.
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
    [Extension(typeof(IDatumTargetCirclePointHandle))]
    internal class DatumTargetCirclePointHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IDatumTargetCirclePointHandle datumTargetPoints = (IDatumTargetCirclePointHandle)data.Master;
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

            // The weight overrides are read from the parent, so the handle matches the parent
            // target's line thickness.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, datumTargetPoints.Parent, data.Scene.VisualOverrides, null, false,
                out overrideSize, out overrideAlpha, out processedSize);

            bool lineWeightEnabled = data.Scene.IsLineWeightEnabled;
            // A disabled scene line weight or a zero override weight both mean the marker is drawn
            // without weight.
            if (!lineWeightEnabled || Accuracy.LengthIsZero(overrideSize))
            {
                overrideSize = 0;
                lineWeightEnabled = false;
            }

            // The parent must be an IDatumTarget; a cast failure here throws rather than skipping
            // the draw.
            double pointSize = ((IDatumTarget)datumTargetPoints.Parent).PointSize;
            ITransformOcc tO = data.Occurrence as ITransformOcc;
            IPlane screenPlane = data.Scene.ScreenPlane;
            // For a transformed occurrence, the screen plane is carried through the inverse
            // instance transform so it lies in the same frame as positionInUcs. An identity
            // transform leaves the plane unchanged.
            Matrix transform = (tO != null ? tO.ImmediateInstance.Transform : Matrix.Identity);
            if (!transform.IsIdentity)
                screenPlane = screenPlane.CreateTransformedCopy(transform.Inverse);
            data.Scene.DrawDatumTargetPointHandle(positionInUcs, lineWeightEnabled, overrideSize, pointSize,
                data.SelectionStyle, Color.Black, screenPlane);
        }

        /// <summary>
        /// The handle never produces a selection hit.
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
