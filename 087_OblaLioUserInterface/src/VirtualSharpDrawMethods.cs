/*
 * Draw methods for virtual sharps, their extension handles and their extension point handles. Each
 * class's Draw and GetSelectionHit cast the subject to its interface and check that it is valid.
 * Drawing then either places a highlighted sprite at a point or draws annotation lines, with
 * colour, line style and line weight taken from the parent presentation, the scene overrides and
 * the detail settings. Line-weight-aware picking of an extension handle reuses
 * DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight on the handle's single chain.
 * Everything else is picked with the CursorRay point and polyline tests, and the reported distance
 * is the ray parameter of the hit point.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IVirtualSharpPresentation))]
    public class VirtualSharpDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            IVirtualSharpPresentation presentation = (IVirtualSharpPresentation)subject;
            Color color = AppearanceHelper.GetColor((subject as IVirtualSharpPresentation), scene.VisualOverrides);
            // Only a sprite at the geometry's centre point is drawn, and only when the geometry
            // exists and is valid.
            if (presentation.Geometry == null || !presentation.Geometry.IsValid) return;

            OblaLio.UserInterface.SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallLargeColoredHighlit.png", presentation.Geometry.CenterPoint);
        }

        /// <summary>
        /// Draws the virtual sharp's line-style rendering, then a filled disc at the centre when
        /// the settings select no extension line. It stops silently when the presentation or scene
        /// is missing, the geometry is invalid, there is no rendering, or no plane can be obtained.
        /// </summary>
        public static void DrawVirtualSharp(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle, Color color)
        {
            IVirtualSharpPresentation presentation = subject as IVirtualSharpPresentation;
            if (presentation == null || scene == null)
                return;

            IVirtualSharpGeometry graphicsData = presentation.Geometry;
            if (!graphicsData.IsValid)
                return;

            // As for dimension curves, the rendering variant is chosen by the inverse of the
            // scene's line-weight flag.
            ICollection<ICollection<Point3D[]>> customFeatureStyleRendering = presentation.LineStyleRendering.GetRendering(!scene.IsLineWeightEnabled);
            if (customFeatureStyleRendering == null)
                return;

            IPlane cfsPlane;
            if (!presentation.TryGetPlane(out cfsPlane))
                return;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(presentation);

            double overrideLineWeight;
            double? screenLineWeight;
            double lineWeightGamma;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, presentation, scene.VisualOverrides, null, false,
                                                           out overrideLineWeight, out screenLineWeight, out lineWeightGamma);
            bool useLineWeight = scene.IsLineWeightEnabled;
            // A disabled or zero line weight is normalised to weight 0.0 with the flag off.
            if (!useLineWeight || Accuracy.LengthIsZero(overrideLineWeight))
            {
                overrideLineWeight = 0.0;
                useLineWeight = false;
            }

            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out lineStyleId);
            
            // Unlike the dimension curve drawing, this call passes on the screen line weight from
            // the helper.
            scene.DrawAnnotationLines(lineStyleId, customFeatureStyleRendering, false, useLineWeight, overrideLineWeight, screenLineWeight, color, selectionStyle);

            // The disc takes ExtensionLineGap as its size and is oriented by the plane normal.
            if (settings.VirtualSharpRendering == VirtualSharpRenderingType.NoExtensionLine)
                scene.DrawFilledCircle(color, settings.ExtensionLineGap, graphicsData.CenterPoint, cfsPlane.DirZ);
        }
        
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            CursorRay cr = (CursorRay)cursorRay;
            GraphicsScene scene = cr.View;

            IVirtualSharpPresentation virtualSharp = (IVirtualSharpPresentation)subject;
            // A null subject casts to null and returns null; a valid sharp is hit only near its
            // centre point.
            if (virtualSharp == null)
                return null;

            if (!virtualSharp.IsValid)
                return null;

            if (CursorRay.IsSelectPoint(cursorRay, virtualSharp.Geometry.CenterPoint))
            {
                double distance = cursorRay.Ray.ProjectPoint(virtualSharp.Geometry.CenterPoint).Param;
                return new SelectionHit(virtualSharp, virtualSharp.Geometry.CenterPoint, distance);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        { return false; }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    [Extension(typeof(IVirtualSharpExtensionHandle))]
    public class VirtualSharpExtensionHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;
            

            IVirtualSharpExtensionHandle handle = (IVirtualSharpExtensionHandle)subject;
            // The colour comes from the parent presentation rather than the handle itself.
            Color color = AppearanceHelper.GetColor(handle.Parent, scene.VisualOverrides);

            DrawVirtualSharpExtensionHandle(handle, scene, selectionStyle, color);
        }

        /// <summary>
        /// Public and static so it can be called with an explicit colour. It draws nothing for a
        /// missing or invalid handle, empty LineChains, or a parent without a plane.
        /// </summary>
        public static void DrawVirtualSharpExtensionHandle(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle, Color color)
        {
            IVirtualSharpExtensionHandle handle = subject as IVirtualSharpExtensionHandle;
            if (handle == null || scene == null)
                return;

            if (!handle.IsValid)
                return;

            IVirtualSharpPresentation parent = handle.Parent;
            if (handle.LineChains == null || handle.LineChains.Length == 0)
                return;

            // DrawAnnotationLines takes groups of chains, so the handle's single point array is
            // wrapped as one group holding one chain.
            ICollection<ICollection<Point3D[]>> chain = new Point3D[][][] { new Point3D[][] { handle.LineChains } };

            IPlane plane;
            if (!parent.TryGetPlane(out plane))
                return;
            
            IDetailSettings settings = DetailSettingsHelper.GetSettings(parent);

            double overrideLineWeight;
            double? screenLineWeight;
            double lineWeightGamma;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, parent, scene.VisualOverrides, null, false,
                                                           out overrideLineWeight, out screenLineWeight, out lineWeightGamma);
            bool useLineWeight = scene.IsLineWeightEnabled;
            if (!useLineWeight || Accuracy.LengthIsZero(overrideLineWeight))
            {
                overrideLineWeight = 0.0;
                useLineWeight = false;
            }

            LineStyleId lineStyleId;
            LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out lineStyleId);

            // The color parameter is passed here.
            scene.DrawAnnotationLines(lineStyleId, chain, false, useLineWeight, overrideLineWeight, screenLineWeight, color, selectionStyle);
        }

        /// <summary>
        /// Uses line-weight-aware picking when the scene has line weights on and the parent's
        /// override is non-zero; otherwise it uses plain polyline picking of the single chain.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            CursorRay cr = (CursorRay)cursorRay;
            GraphicsScene scene = cr.View;

            IVirtualSharpExtensionHandle extension = (IVirtualSharpExtensionHandle)subject;
            if (extension == null)
                return null;

            if (!extension.IsValid)
                return null;

            IVirtualSharpPresentation parent = extension.Parent;
            double hitRadius = cursorRay.HitRadius;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(subject);
            IPlane plane;
            if (!parent.TryGetPlane(out plane))
                return null;

            double overrideLineWeight;
            double? screenLineWeight;
            double lineWeightGamma;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, parent, scene.VisualOverrides, null, false,
                out overrideLineWeight, out screenLineWeight, out lineWeightGamma);

            bool useLineWeight = scene.IsLineWeightEnabled;
            // Only the flag is cleared for a zero weight; the weight value is read only when the
            // flag stays true.
            if (Accuracy.LengthIsZero(overrideLineWeight))
                useLineWeight = false;

            if (extension.LineChains == null || extension.LineChains.Length == 0)
                return null;
            // The handle's points are wrapped as a one-chain collection so the shared helper and
            // the loop below can take them.
            ICollection<Point3D[]> chain = new Point3D[][] { extension.LineChains };
            if (useLineWeight)
            {
                SelectionHit result = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(subject, chain, cursorRay,
                    plane, overrideLineWeight);

                // A null or empty result from the helper falls through to the final null.
                if (result != null && !result.IsEmpty)
                    return result;
            }
            else
            {
                Point3D newPoint;
                foreach (var c in chain)
                {
                    if (CursorRay.IsSelectPolyline(cursorRay, c, out newPoint))
                    {
                        double newDistance = cursorRay.Ray.ProjectPoint(newPoint).Param;
                        return new SelectionHit(extension, newPoint, newDistance);
                    }
                }
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        { return false; }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }

    [Extension(typeof(IVirtualSharpExtensionPointHandle))]
    public class VirtualSharpExtensionPointHandleDrawMethods : IDrawMethods
    {
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;


            IVirtualSharpExtensionPointHandle handle = (IVirtualSharpExtensionPointHandle)subject;
            Color color = AppearanceHelper.GetColor(handle.Parent, scene.VisualOverrides);
            // The point sprite is drawn only while the parent geometry is valid and the handle has
            // line points, so it appears only together with an extension line.
            if (handle.Parent.Geometry == null || !handle.Parent.Geometry.IsValid) return;
            if(handle.LineChains.Length == 0) return;
            OblaLio.UserInterface.SnapAnnotation.RenderSprite(scene, "OblaLio.Resources.BallLargeColoredHighlit.png", handle.Location);
        }
        
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            CursorRay cr = (CursorRay)cursorRay;
            GraphicsScene scene = cr.View;

            IVirtualSharpExtensionPointHandle mouseOver = (IVirtualSharpExtensionPointHandle)subject;
            if (mouseOver == null)
                return null;

            if (!mouseOver.IsValid)
                return null;

            // Picking follows the same condition as drawing: there is no hit without line points
            // or without a parent plane; otherwise a point test runs at Location.
            if (mouseOver.LineChains.Length == 0)
                return null;

            IVirtualSharpPresentation presentation = mouseOver.Parent;
            double hitRadius = cursorRay.HitRadius;
            IDetailSettings settings = DetailSettingsHelper.GetSettings(subject);
            IPlane plane;
            if (!presentation.TryGetPlane(out plane))
                return null;
            if (CursorRay.IsSelectPoint(cursorRay, mouseOver.Location))
            {
                double distance = cursorRay.Ray.ProjectPoint(mouseOver.Location).Param;
                return new SelectionHit(mouseOver, mouseOver.Location, distance);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        { return false; }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
