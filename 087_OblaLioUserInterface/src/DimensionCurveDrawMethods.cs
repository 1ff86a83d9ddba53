/*
 * Draws a dimension's curve chains and arrow-head leaders, and hit-tests them against the cursor
 * ray. Draw casts its subject to IDimensionCurveHandle and passes it to DrawDimensionCurve.
 * DrawDimensionCurve works entirely from the handle's parent presentation: that presentation's
 * display must be valid and its rendered chains and arrow heads must be present. Colour, line
 * style and effective line weight come from the parent and the scene's visual overrides.
 * GetSelectionHit tests the parent's DimensionCurveChains in one of two ways: with the
 * line-weight-aware TryGetSelectionHitOnPolyline through GetSelectionHitOnPolylineWithLineweight,
 * which other draw methods reuse, or with plain CursorRay polyline picking.
 */
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    [Extension(typeof(IDimensionCurveHandle))]
    public class DimensionCurveDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Entry point for the drawing pass; a subject that is not an IDimensionCurveHandle throws
        /// an InvalidCastException at the cast.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation subject = data.Master;
            GraphicsScene scene = data.Scene;
            SelectionStyle selectionStyle = data.SelectionStyle;

            DrawDimensionCurve((IDimensionCurveHandle)subject, scene, selectionStyle);
        }
        /// <summary>
        /// Public and static so other draw methods, such as the extension line handle's, can draw
        /// the dimension curve of a related handle.
        /// </summary>
        public static void DrawDimensionCurve(IEvaluation subject, GraphicsScene scene, SelectionStyle selectionStyle)
        {
            // Switches the device depth state for the dimension drawing; the finally block
            // restores the returned previous state, including after the early returns below or an
            // exception.
            int previousDepthState = DxWrapper.Gx.Device.SetDepthState(DxWrapper.Device.DepthState0);
            try
            {
                IDimensionPresentation parent = subject.Parent as IDimensionPresentation;
                // Nothing is drawn unless the parent is a dimension presentation and a scene is
                // given.
                if (parent == null || scene == null)
                    return;

                ISSDimensionPresentation ssDimension = parent as ISSDimensionPresentation;
                // An ISSDimensionPresentation whose visibility override is off is skipped;
                // presentations of other kinds pass this check.
                if (ssDimension != null && !ssDimension.GetVisibleOverride)
                    return;

                // CalculateDisplay is evaluated on every draw, and an invalid result stops drawing
                // before any geometry is read.
                if (!parent.CalculateDisplay().IsValid)
                    return;

                // The rendering is requested with the inverse of the scene's line-weight flag, so
                // which chain set is drawn depends on whether line weights are on.
                ICollection<ICollection<Point3D[]>> dimensionCurve = parent.DimensionGraphics.RenderedDimensionCurveChains.GetRendering(!scene.IsLineWeightEnabled);
                ICollection<ArrowHeadDisplay> arrowHeads = parent.DimensionGraphics.ArrowHeads;
                if (dimensionCurve == null || arrowHeads == null)
                    return;

                IDetailSettings settings = DetailSettingsHelper.GetSettings(parent);
                Color lineColor = AppearanceHelper.GetColor(parent, scene.VisualOverrides);
                LineStyleId lineStyleId;

                double overrideLineWeight;
                double? screenLineWeight;
                double lineWeightGamma;
                // Only overrideLineWeight is used below; the screen weight and gamma outputs must
                // still be received as out arguments but are ignored here.
                LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, parent, scene.VisualOverrides, null, false,
                                                               out overrideLineWeight, out screenLineWeight, out lineWeightGamma);

                // The success flag is ignored, so lineStyleId is whatever the helper assigned to
                // the out parameter, found or not.
                LineStyleHelper.TryGetLineStyleFromObjectType(settings, UserDetailSettings.AnnotationType, out lineStyleId);

                bool useLineWeight = scene.IsLineWeightEnabled;

                // Line weight is dropped entirely when the scene has it off or the override is
                // effectively zero, so the lines and the leaders both receive 0.0 together with
                // false.
                if (!useLineWeight || Accuracy.LengthIsZero(overrideLineWeight))
                {
                    overrideLineWeight = 0.0;
                    useLineWeight = false;
                }
                
                scene.DrawAnnotationLines(lineStyleId, dimensionCurve, useLineWeight, false, overrideLineWeight, null, lineColor, selectionStyle);

                // Each arrow head is drawn as a leader in the parent's plane, sized by the
                // LeaderArrowLength setting and sharing the line colour and weight.
                foreach (ArrowHeadDisplay leader in arrowHeads)
                {
                    scene.DrawDimensionLeader(parent.Plane, leader, settings.LeaderArrowLength, selectionStyle, lineColor, useLineWeight, overrideLineWeight);
                }
            }
            finally
            {
                DxWrapper.Gx.Device.SetDepthState(previousDepthState);
            }
        }

        /// <summary>
        /// Tests each chain segment by segment. For the first chain with any hit it reports the hit
        /// nearest along the ray and that segment's indices, and later chains are not examined.
        /// Chains with fewer than two points are skipped. On false, every out value keeps its
        /// initial value: origin, zero distance and indices 0.
        /// </summary>
        public static bool TryGetSelectionHitOnPolyline(ICollection<Point3D[]> chains, ILine cursorRay,
            IPlane plane, double? lineWeight, double cursorHitRadius, Direction screenDirZ,
            out Point3D hitPoint, out double distance,
            out int hitStartIndex, out int hitEndIndex)
        {
            hitStartIndex = 0;
            hitEndIndex = 0;
            distance = 0;
            hitPoint = Point3D.Origin;
            // The coarse radius widens the cursor radius by half the line weight, e.g. radius 1.0
            // and weight 0.4 give 1.2, so any segment the thick line could cover passes the first
            // test.
            double hrHitRadius = cursorHitRadius;
            if (lineWeight.HasValue)
                hrHitRadius += lineWeight.Value / 2;

            foreach (Point3D[] chain in chains)
            {
                if (chain.Length < 2)
                    continue;

                Point3D? newHit = null;
                double minHitDistance = double.MaxValue;
                for (int i = 0; i < chain.Length - 1; i++)
                {
                    Point3D newPoint;
                    // Is the cursor ray near the line right at the line width?
                    if (CurveHelper.SelectPolyline(new Point3D[] { chain[i], chain[i + 1] },
                                                   cursorRay, hrHitRadius, out newPoint))
                    {
                        if (lineWeight.HasValue)
                        {
                            // intersect with more accurate hit area and select the closest point
                            Vector chainSegment = chain[i] - chain[i + 1];
                            Direction chainSegmentDir = chainSegment.Direction;
                            // A zero-length segment has no direction to offset from and is
                            // skipped; this check exists only in the line-weight branch.
                            if (chainSegmentDir.IsZero)
                                continue;
                            // For a segment lying in the plane, this is a half-width offset
                            // perpendicular to the segment within the plane.
                            Vector linewidthOffset = Direction.Cross(chainSegmentDir, plane.DirZ) * lineWeight.Value / 2;
                            // Removing the component along the screen normal leaves the half-width
                            // as seen on screen. With weight 0.4 and cursor radius 1.0, a plane
                            // facing the screen keeps 0.2 for a radius of 1.2, while a plane seen
                            // edge-on shrinks it toward 0 for a radius near 1.0.
                            Vector trueLinewidthOffset = (linewidthOffset - Vector.Dot(linewidthOffset, screenDirZ) * screenDirZ);
                            double true_hrHitRadius = trueLinewidthOffset.Magnitude;

                            if (CurveHelper.SelectPolyline(new Point3D[] { chain[i], chain[i + 1] }, cursorRay,
                                                           true_hrHitRadius + cursorHitRadius, out newPoint))
                            {
                                // The distance is the ray parameter of the hit point, so a smaller
                                // value is nearer the ray origin and replaces the current best.
                                double newDistance = cursorRay.ProjectPoint(newPoint).Param;
                                if (newDistance < minHitDistance)
                                {
                                    hitStartIndex = i;
                                    hitEndIndex = i + 1;
                                    minHitDistance = newDistance;
                                    newHit = newPoint;
                                }
                            }
                        }
                        else
                        {
                            double newDistance = cursorRay.ProjectPoint(newPoint).Param;
                            if (newDistance < minHitDistance)
                            {
                                hitStartIndex = i;
                                hitEndIndex = i + 1;
                                minHitDistance = newDistance;
                                newHit = newPoint;
                            }
                        }

                    }
                }
                // Returns as soon as one chain has produced a hit.
                if (newHit.HasValue)
                {
                    distance = minHitDistance;
                    hitPoint = newHit.Value;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Casts the cursor ray to CursorRay for its view and ray and passes the scene's screen
        /// normal for the width projection. The segment indices are discarded, and null is returned
        /// when nothing is hit.
        /// </summary>
        public static SelectionHit GetSelectionHitOnPolylineWithLineweight(IEvaluation subject, ICollection<Point3D[]> chains,
            ICursorRay cursorRay, IPlane plane, double lineWeight)
        {
            CursorRay cr = (CursorRay) cursorRay;
            GraphicsScene scene = cr.View;

            double cursorHitRadius = cursorRay.HitRadius;

            Point3D newPoint;
            double newDistance;
            int index2, index1;
            if (TryGetSelectionHitOnPolyline(chains, cr.Ray, plane, lineWeight, cursorHitRadius, scene.ScreenDirZ, out newPoint, out newDistance, out index1, out index2))
                return new SelectionHit(subject, newPoint, newDistance);
            
            return null;
        }
        /// <summary>
        /// Hit-tests DimensionCurveChains, not the rendered chains that DrawDimensionCurve draws.
        /// </summary>
        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            CursorRay cr = (CursorRay)cursorRay;
            GraphicsScene scene = cr.View;

            IDimensionCurveHandle handle = (IDimensionCurveHandle)subject;
            // A null subject casts to null and returns here; a non-null subject of another type
            // throws at the cast instead.
            if (handle == null)
                return null;
            if (!handle.IsValid)
                return null;

            IDimensionPresentation dimension = handle.Parent;
            ISSDimensionPresentation ssDimension = dimension as ISSDimensionPresentation;
            if (ssDimension != null && !ssDimension.GetVisibleOverride)
                return null;

            IPlane plane = dimension.Plane;
            double overrideLineWeight;
            double? screenLineWeight;
            double lineWeightGamma;
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, dimension, scene.VisualOverrides, null, false,
                out overrideLineWeight, out screenLineWeight, out lineWeightGamma);
            bool useLineWeight = scene.IsLineWeightEnabled;
            // Unlike drawing, the weight is not reset to zero here, because it is read only when
            // useLineWeight stays true.
            if (Accuracy.LengthIsZero(overrideLineWeight))
                useLineWeight = false;

            if (useLineWeight)
                return GetSelectionHitOnPolylineWithLineweight(subject, dimension.DimensionGraphics.DimensionCurveChains, cursorRay,
                    plane, overrideLineWeight);

            Point3D newPoint;
            // Without line weight, the first chain the cursor selects wins rather than the nearest
            // one.
            foreach (var chain in dimension.DimensionGraphics.DimensionCurveChains)
            {
                if (CursorRay.IsSelectPolyline(cursorRay,chain, out newPoint))
                {
                    double newDistance = cursorRay.Ray.ProjectPoint(newPoint).Param;
                    return new SelectionHit(handle, newPoint, newDistance);
                }
            }
            return null;
        }

        /// <summary>
        /// Always false, so this draw method never asks for its children to be skipped;
        /// RenderingIsClipped below is likewise constant false.
        /// </summary>
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        { return false; }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
