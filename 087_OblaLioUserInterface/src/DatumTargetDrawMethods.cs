/*
 * Draws datum targets and provides static ray-selection tests for datum targets and for their
 * rectangle-side, line-point and circle-point handles. Draw builds a transform from the data and
 * the occurrence, pushes the master-to-parent transform onto the scene when it is not identity,
 * computes a scaled line weight and an optional line-style render item, and hands these to the
 * scene's datum-target drawing. Each static Try method first resets its out values. It returns
 * false for a target that is not visible, and the handle versions also return false for a null
 * handle. On a hit it reports the point and its parameter along the cursor ray. The instance
 * GetSelectionHit always returns null.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDatumTarget))]
    public class DatumTargetDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            // The occurrence, when given, is the object drawn, while the geometry and styling
            // below come from the master.
            IDatumTarget datumTarget = (IDatumTarget)(data.Occurrence ?? data.Master);

            // A missing transform in the data counts as identity, and an occurrence's transform
            // from its master is multiplied in after it.
            Matrix transform = data.Transform ?? Matrix.Identity;

            var occ = data.Occurrence as ITransformOcc;
            if (occ is object)
                transform *= occ.TransformFromMaster;

            IDatumTarget masterDatumTarget = (IDatumTarget)data.Master;
            // This transform is applied to the scene only when it is not identity, so an
            // untransformed target needs no push and pop.
            Matrix transformFromMasterToParent = TransformOcc.GetTransformFromMaster(masterDatumTarget);
            GraphicsScene scene = data.Scene;
            // Only the key's ViewScale reaches the draw call; the key is built from the combined
            // transform's scale, the target's parent, the host window's object and the visual
            // overrides.
            LineStyleRenderingKey lineStyleRenderingKey = new LineStyleRenderingKey(transform.Scale, datumTarget.Parent, scene.HostWindow.Object, scene.VisualOverrides, 1.0, new PersistentId());
            bool applyTransform = !transformFromMasterToParent.IsIdentity;

            if (applyTransform)
            {
                scene.PushTransform();
                scene.AddTransform(transformFromMasterToParent);
            }

            // Stays null when the target has no rendering polyline, and is then passed to the draw
            // call as null.
            ILineStyleRenderItem lineStyleRenderItem = null; 
            if (scene.HostWindow == null)
                return;
            
            // Detail settings are read from the host window's object, not from the datum target.
            IEvaluation hostObject = scene.HostWindow.Object;
            if (hostObject is null)
                return;
            
            IDetailSettings detail = DetailSettingsHelper.GetSettings(hostObject);
            // The weight is multiplied by this model-scale factor, so a weight of 0.5 with a
            // factor of 2 is drawn as 1.0.
            double scale = LineStyleHelper.GetLineStyleTransformFromModelScale(masterDatumTarget);
            double lineWeight;
            double? lineWeightLength;
            double weightTotalLengthMultiplier;
            // This overload also receives the host's detail settings; only the weight and the
            // total-length multiplier are used afterwards.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, masterDatumTarget, detail, scene.VisualOverrides, 0.00035, false, out lineWeight, out lineWeightLength, out weightTotalLengthMultiplier);
            lineWeight *= scale;

            if (masterDatumTarget.TryGetRenderingPolyline(out Point3D[] renderingPolyline))
            {
                string lineType = UserDetailSettings.DatumTargetLineType;
                // Point targets use the area-border line type and all other targets use the
                // datum-target line type; the chosen type drives the line-chain generation below.
                if (masterDatumTarget is IDatumTargetPoint)
                {
                   lineType = UserDetailSettings.DatumTargetAreaBorderType;
                }
                LineStyleId lineStyleId;
                LineStyleHelper.TryGetLineStyleFromObjectType(detail, lineType, out lineStyleId);
                // The single rendering polyline is turned into a render item by line type,
                // oriented by the target plane's normal, with the scaled weight and the
                // multiplier.
                lineStyleRenderItem = LineStyleHelper.GetLineChainsByLineType(masterDatumTarget.Plane.DirZ, new Point3D[][] { renderingPolyline }, lineWeight, weightTotalLengthMultiplier, null, detail, lineType,DashedLineEndType.Auto,null);
            }

            // The screen plane is moved into the occurrence's local space with the inverse of its
            // immediate instance transform, so it matches geometry that is drawn relative to the
            // master.
            var drawPlane = scene.ScreenPlane;
            var occPlaneTransform = occ is object ? occ.ImmediateInstance.Transform : Matrix.Identity;
            if (!occPlaneTransform.IsIdentity)
                drawPlane = drawPlane.CreateTransformedCopy(occPlaneTransform.Inverse);

            // The finally block pops the transform pushed above even if drawing throws, which
            // keeps the scene's transform stack balanced.
            try
            {
                scene.DrawDatumTarget(lineStyleRenderItem, lineStyleRenderingKey.ViewScale, datumTarget, data.IsDimmed, data.SelectionStyle, Color.Black, drawPlane, null, lineWeight);

            }
            finally
            {
                if (applyTransform)
                {
                    scene.PopTransform();
                }
            }
        }

        /// <summary>
        /// Hits a rectangle-side handle by testing its line chain as a polyline.
        /// </summary>
        public static bool TrySelectDatumTargetRectangleReference(
            IDatumTargetRectangleSideHandle handle,
            ICursorRay cursorRay,
            bool visible,
            Matrix transform,
            out Point3D selPoint,
            out double distanceAlong)
        {
            selPoint = Point3D.Origin;
            distanceAlong = 0;
            if (handle is null)
                return false;
            if (!visible)
                return false;
            // A null or empty chain is rejected before the polyline test.
            Point3D[] polyline = handle.LineChains;
            if (polyline is null || polyline.Length < 1)
                return false;

            if (CursorRay.IsSelectPolyline(cursorRay, (IList<Point3D>)polyline, out selPoint))
            {
                distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Hits a line-point handle as a single point: the handle must report a location, and on a
        /// hit that location is returned with its ray parameter.
        /// </summary>
        public static bool TrySelectDatumTargetLinePointReference(
            IDatumTargetLinePointHandle handle,
            ICursorRay cursorRay,
            bool visible,
            Matrix transform,
            out Point3D selPoint,
            out double distanceAlong)
        {
            selPoint = Point3D.Origin;
            distanceAlong = 0;
            if (handle is null)
                return false;
            if (!visible)
                return false;
            var point = new Point3D();

            if (!handle.TryGetLocation(out point))
                return false;
          
            if (CursorRay.IsSelectPoint(cursorRay, point))
            {
                selPoint = point;
                distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same point test as the line-point version, for a circle-point handle.
        /// </summary>
        public static bool TrySelectDatumTargetCirclePointReference(
            IDatumTargetCirclePointHandle handle,
            ICursorRay cursorRay,
            bool visible,
            Matrix transform,
            out Point3D selPoint,
            out double distanceAlong)
        {
            selPoint = Point3D.Origin;
            distanceAlong = 0;
            if (handle is null)
                return false;
            if (!visible)
                return false;
            var point = new Point3D();

            if (!handle.TryGetLocation(out point))
                return false;

            if (CursorRay.IsSelectPoint(cursorRay, point))
            {
                selPoint = point;
                distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                return true;
            }

            return false;
        }


        /// <summary>
        /// Picks the test by target kind: point targets by anchor, then by circle or rectangle
        /// outline; circle targets by their tessellated circle; line targets by their segment; any
        /// other kind returns false.
        /// </summary>
        public static bool TrySelectDatumTarget(IDatumTarget datumTarget, ICursorRay cursorRay, bool visible, Matrix transform, out Point3D selPoint, out double distanceAlong)
        {
            selPoint = Point3D.Origin;
            distanceAlong = 0;
            if (!visible)
                return false;
            if (datumTarget is IDatumTargetPoint datumTargetPoint)
            {
                Point3D anchorPoint = new Point3D();
                // Without an attachment point a point target cannot be selected at all, not even
                // by its outline.
                if (!datumTarget.TryGetAttachmentPoint(out anchorPoint))
                    return false;
                // The anchor is tried first, so a click on it wins over the circle or rectangle
                // around it.
                if (CursorRay.IsSelectPoint(cursorRay, anchorPoint))
                {
                    distanceAlong = cursorRay.Ray.ProjectPoint(anchorPoint).Param;
                    selPoint = anchorPoint;
                    return true;
                }

                if (datumTargetPoint.DatumTargetPointType == DatumTargetPointType.Circle)
                {
                    if (datumTargetPoint.TryGetPointCircle(out ICircle circle))
                    {
                        if (CursorRay.IsSelectCircle(cursorRay, circle.Origin, circle.Radius, circle.Plane, out selPoint))
                        {

                            distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                            return true;
                        }
                    }
                }
                else if (datumTargetPoint.DatumTargetPointType == DatumTargetPointType.Rectangle)
                {
                    // A rectangle the target cannot supply counts as a miss.
                    if (!datumTargetPoint.TryGetRectangle(out Point3D rectanglePoint1, out Point3D rectanglePoint2, out Point3D rectanglePoint3, out Point3D rectanglePoint4))
                        return false;

                    // The area is tested as two triangles that share the edge from corner 1 to
                    // corner 4, so it is covered fully only when those two corners are opposite.
                    if (CursorRay.IsSelectTriangle(cursorRay, new Point3D[] { rectanglePoint1, rectanglePoint2, rectanglePoint4 }, out selPoint))
                    {
                        distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                        return true;
                    }

                    if (CursorRay.IsSelectTriangle(cursorRay, new Point3D[] { rectanglePoint4, rectanglePoint3, rectanglePoint1 }, out selPoint))
                    {
                        distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                        return true;
                    }
                }
                return false;
            }

            if (datumTarget is IDatumTargetCircle datumTargetCircle)
            {
                if (datumTargetCircle.TryGetCircle(out ICircle circle))
                {
                    // The circle is tessellated over its parameter range at the scene's quality
                    // and tested as a polyline, so only its outline can be hit, not its interior.
                    var polyline = circle.GetPolyline(Circle.CircleParameterization.Range, GraphicsSceneContext.TessellationQuality);
                    if (polyline is null)
                        return false;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out selPoint))
                    {
                        distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                        return true;
                    }
                }
                
                return false;
            }

            if (datumTarget is IDatumTargetLine datumTargetLine)
            {
                if (datumTargetLine.TryGetLineSegment(out LineSegment lineSegment))
                {
                    // The segment becomes a two-point polyline for the same polyline test.
                    Point3D[] polyline = { lineSegment.StartPoint, lineSegment.EndPoint};
                    if (polyline is null)
                        return false;
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out selPoint))
                    {
                        distanceAlong = cursorRay.Ray.ProjectPoint(selPoint).Param;
                        return true;
                    }
                }
            }
            return false;
        }


        /// <summary>
        /// Always null, so this extension gives no instance hit for a datum target.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            return false;
        }

        public bool RenderingIsClipped => false;
    }
}
