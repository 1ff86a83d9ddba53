/*
 * Draws the terminator of a leader at a terminal point, with a colored halo when the point is
 * highlighted or selected, then stamps a point sprite at the leader end. Draw looks up the parent
 * leader and sets the device depth state only around the terminator drawing.
 * InternalDrawTerminator derives color, line weight and direction from the leader and its
 * polyline. Only the point that is the leader's end terminator gets an arrow; the other end gets
 * just the sprite. Picking tests the point's own location against the cursor ray.
 */
using OblaLio.Annotations;
using System.Drawing;
using Geometry = OblaLio.Geometry;
using DxWrapper;
using OblaLio.Geometry;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio.UserInterface
{
    [Extension(typeof(ITerminalLeaderPoint))]
    public class TerminalLeaderPointDrawMethods : IDrawMethods
    {
        /// <summary>
        /// Reads the leader polyline, takes the terminator location and a direction pointing from
        /// it into the leader, then draws a halo pass under the normal arrow in one of three
        /// styles. Leaders with fewer than two polyline points draw nothing at all.
        /// </summary>
        private static void InternalDrawTerminator(GraphicsScene view, ILeader leader, ITerminalLeaderPoint point, SelectionStyle selectionStyle)
        {
            // The HLS copy lets the highlight passes change lightness, saturation and hue without
            // touching color, which still holds the leader color for the arrow pass.
            var color = leader.GetColor(view.VisualOverrides);
            ColorHls colorHls = color;
            var visualLineWeightOverride = view.IsLineWeightEnabled;
            // A saturation below 0.0001 marks the color as gray, black or white; for those the
            // passes set the hue instead of adding saturation.
            bool isGrayscale = colorHls.Saturation < 0.0001;
            var parentFramedEvaluation =
                ((IEvaluation)leader).GetParentOrSelf<IFramedEvaluation>();
            var ds = DetailSettingsHelper.GetSettings(leader);
            double lineWeight;
            double? patternLength;
            double gapLength;
            // Thin is passed as the base weight; the weight after the view's visual overrides
            // comes back in lineWeight.
            LineStyleHelper.GetEffectiveOverrideLineWeight(LineWeight.Thin, leader, view.VisualOverrides, null, false, out lineWeight, out patternLength, out gapLength);
            // When the scene has line weights disabled, or the override weight is zero within the
            // length tolerance, the weight becomes 0 and the flag is cleared, which sends every
            // halo to the fixed-weight branch.
            if (!visualLineWeightOverride || Accuracy.LengthIsZero(lineWeight))
            {
                lineWeight = 0;
                visualLineWeightOverride = false;
            }
            // parentNormal is the Z axis of the nearest framed evaluation at or above the leader;
            // viewNormal is the Z axis of the scene's inverse projection.
            Geometry.Direction parentNormal = parentFramedEvaluation.Frame.DirZ;
            Geometry.Direction viewNormal = view.ProjectionInverse.DirZ;
            var endStyleLocal = leader.EndStyleAsRendered;
            var pointList = leader.GetPolyline();

            // Only when the view axis is parallel to the parent frame's normal is every polyline
            // point projected onto the plane through the frame origin, so the terminator is drawn
            // in that plane.
            if (parentFramedEvaluation != null && viewNormal.IsParallelTo(parentFramedEvaluation.Frame.DirZ))
            {
                var s = new Plane(parentFramedEvaluation.Frame.Origin, parentFramedEvaluation.Frame.DirZ);
                for (int i = 0; i < pointList.Length; i++)
                {
                    pointList[i] = s.ProjectPoint(pointList[i]).Point;
                }
            }
            // Two points are needed for a direction; shorter polylines return before even the
            // sprite is drawn.
            if (pointList.Length < 2)
                return;
            Geometry.Direction d;
            Geometry.Point3D terminatorLocation;
            // Example: for points (0,0,0), (10,0,0), (10,5,0) and the end terminator, the location
            // is (10,5,0) and d points along −Y toward (10,0,0). For the other end the location is
            // (0,0,0) and d points along +X.
            if (leader.EndTerminator == point)
            {
                terminatorLocation = pointList[pointList.Length - 1];
                d = (pointList[pointList.Length - 2] - pointList[pointList.Length - 1]).Direction;
            }
            else
            {
                terminatorLocation = pointList[0];
                d = (pointList[1] - pointList[0]).Direction;
            }

            var endStyle = leader.EndStyleAsRendered;

            // Only the end terminator gets an arrow; for the other point control goes straight to
            // the sprite.
            if (leader.EndTerminator == point)
            {
                // Coincident last two points give a zero direction with no orientation, so the
                // method returns without arrow or sprite.
                if (d.IsZero) return;
                var arrowLength = leader.EndArrowEffectiveLength;
                var arrowWidth = leader.EndArrowEffectiveWidth;
                var terminatorSize = leader.EndTerminatorEffectiveSize;
                var endNormalOffset = Geometry.Vector.Zero;
                double endLineWeight = lineWeight;
                double effectiveArrowLength = arrowLength;
                double effectiveArrowWidth = arrowWidth;
                double effectiveTerminatorSize = terminatorSize;
                // Three cases follow: primary preselection highlight, other preselection highlight
                // (both only when the scene reports a preselection change), and everything else.
                // Each case sets the halo color and size and draws the halo before the arrow.
                if (selectionStyle.IsHighlight && selectionStyle.IsPrimary && view.IsPreselectionChanged)
                {
                    // Primary preselection uses lightness 0.5 and saturation 0.75 for the halo, or
                    // hue 120 for grays.
                    colorHls.Light = 0.5f;
                    // don't add saturation to black
                    if (!isGrayscale)
                        colorHls.Saturation = 0.75f;
                    else
                        colorHls.Hue = 120;
                    // The halo color is made fully opaque, alpha 255, whatever the alpha of the
                    // leader color.
                    var color2 = Color.FromArgb(255, (Color)colorHls);

                    if (visualLineWeightOverride)
                    {
                        // With a line-weight override the halo line is three times the leader
                        // weight, e.g. 0.35 becomes 1.05. Fill styles other than closed, open and
                        // line also grow the terminator size by 1.3.
                        endLineWeight = lineWeight * 3;
                        // Closed, open and line-only heads get their halo from the thicker line;
                        // every other style grows by 1.3 times (as AnnotationLeaderDrawMethods).
                        if (endStyle.FillStyle != LeaderTerminatorFillStyle.Closed && endStyle.FillStyle != LeaderTerminatorFillStyle.Open && endStyle.FillStyle != LeaderTerminatorFillStyle.Line)
                        {
                            effectiveTerminatorSize = terminatorSize * 1.3;
                        }
                    }
                    else
                    {
                        // Without an override the halo uses the fixed weight 8. For fill styles
                        // other than closed, open and line, the arrow length, width and terminator
                        // size all grow by 1.3.
                        endLineWeight = 8;
                        if (endStyle.FillStyle != LeaderTerminatorFillStyle.Closed && endStyle.FillStyle != LeaderTerminatorFillStyle.Open && endStyle.FillStyle != LeaderTerminatorFillStyle.Line)
                        {
                            // −d points away from the leader, so arrow length 4 gives a halo
                            // offset of 1 unit outward and a halo arrow 5.2 long.
                            endNormalOffset = -d * (arrowLength * 0.25);
                            effectiveArrowLength = arrowLength * 1.3;
                            effectiveArrowWidth = arrowWidth * 1.3;
                            effectiveTerminatorSize = terminatorSize * 1.3;
                        }
                    }
                    // halo
                    AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, color2, effectiveArrowLength, effectiveArrowWidth,
                        effectiveTerminatorSize, pointList, endNormalOffset, viewNormal, d, endStyle, endLineWeight,
                        parentNormal, endStyle.FillStyle, visualLineWeightOverride);
                    // arrow
                    // Arrow is on top of the leader must be drawn last
                    AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, color, arrowLength, arrowWidth, terminatorSize, 
                        pointList, Geometry.Vector.Zero, viewNormal, d, endStyle, lineWeight * 1.4, parentNormal, endStyle.FillStyle, visualLineWeightOverride);
                }
                else if (selectionStyle.IsHighlight && view.IsPreselectionChanged)
                {
                    // Non-primary preselection differs from the primary case in a lighter halo
                    // (0.6) and in drawing the arrow at the plain leader weight rather than 1.4
                    // times it.
                    colorHls.Light = 0.6f;
                    // don't add saturation to grey
                    if (!isGrayscale)
                        colorHls.Saturation = 0.75f;
                    else
                        colorHls.Hue = 120;
                    var color2 = Color.FromArgb(255, (Color)colorHls);

                    if (visualLineWeightOverride)
                    {
                        endLineWeight = lineWeight * 3;
                        if (endStyle.FillStyle != LeaderTerminatorFillStyle.Closed && endStyle.FillStyle != LeaderTerminatorFillStyle.Open && endStyle.FillStyle != LeaderTerminatorFillStyle.Line)
                        {
                            effectiveTerminatorSize = terminatorSize * 1.3;
                        }
                    }
                    else
                    {
                        endLineWeight = 8;
                        if (endStyle.FillStyle != LeaderTerminatorFillStyle.Closed && endStyle.FillStyle != LeaderTerminatorFillStyle.Open && endStyle.FillStyle != LeaderTerminatorFillStyle.Line)
                        {
                            endNormalOffset = -d * (arrowLength * 0.25);
                            effectiveArrowLength = arrowLength * 1.3;
                            effectiveArrowWidth = arrowWidth * 1.3;
                            effectiveTerminatorSize = terminatorSize * 1.3;
                        }
                    }
                    // halo
                    AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, color2, effectiveArrowLength, effectiveArrowWidth,
                        effectiveTerminatorSize, pointList, endNormalOffset, viewNormal, d, endStyle, endLineWeight,
                        parentNormal, endStyle.FillStyle, visualLineWeightOverride);
                    // arrow
                    AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, color, arrowLength, arrowWidth, terminatorSize, pointList, Geometry.Vector.Zero,
                        viewNormal, d, endStyle, lineWeight, parentNormal, endStyle.FillStyle, visualLineWeightOverride);
                }
                else
                {
                    // Outside preselection, secondary selection takes light blue as the halo
                    // color; any other style uses lightness 0.75 and saturation 0.875, or hue 120
                    // for grays.
                    if (selectionStyle.IsSecondary)
                        colorHls = new ColorHls(Color.LightBlue);
                    else
                    {
                        colorHls.Light = 0.75f;
                        if (!isGrayscale)
                            colorHls.Saturation = 0.875f;
                        else
                            colorHls.Hue = 120;
                    }
                    // Only primary selection gets a halo here; for any other style the arrow is
                    // drawn alone in the leader color at 1.4 times the leader weight, which stays
                    // 0 when the weight was zeroed.
                    if (selectionStyle.IsPrimary)
                    {
                        var color2 = Color.FromArgb(255, (Color)colorHls);

                        if (visualLineWeightOverride)
                        {
                            endLineWeight = lineWeight * 3;
                            if (endStyle.FillStyle != LeaderTerminatorFillStyle.Closed && endStyle.FillStyle != LeaderTerminatorFillStyle.Open && endStyle.FillStyle != LeaderTerminatorFillStyle.Line)
                            {
                                effectiveTerminatorSize = terminatorSize * 1.3;
                            }
                        }
                        else
                        {
                            endLineWeight = 8;
                            if (endStyle.FillStyle != LeaderTerminatorFillStyle.Closed && endStyle.FillStyle != LeaderTerminatorFillStyle.Open && endStyle.FillStyle != LeaderTerminatorFillStyle.Line)
                            {
                                endNormalOffset = -d * (arrowLength * 0.25);
                                effectiveArrowLength = arrowLength * 1.3;
                                effectiveArrowWidth = arrowWidth * 1.3;
                                effectiveTerminatorSize = terminatorSize * 1.3;
                            }
                        }

                        // halo
                        AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, color2, effectiveArrowLength, effectiveArrowWidth,
                            effectiveTerminatorSize, pointList, endNormalOffset, viewNormal, d, endStyle, endLineWeight, 
                            parentNormal, endStyle.FillStyle, visualLineWeightOverride);
                    }
                    // arrow
                    AnnotationLeaderDrawMethods.DrawLeaderArrow(view, leader, color, arrowLength, arrowWidth, terminatorSize, pointList, Geometry.Vector.Zero,
                        viewNormal, d, endStyle, lineWeight * 1.4, parentNormal, endStyle.FillStyle, visualLineWeightOverride);
                }
            }
            // Both ends reach this once the polyline has two points, unless the end terminator's
            // direction was zero; the highlight bitmap is used under a custom highlight.
            SnapAnnotation.RenderSprite(view, selectionStyle.IsCustomHighlight ? "OblaLio.Resources.SketchPointHighlight.bmp" : "OblaLio.Resources.SketchPoint.bmp", terminatorLocation);
        }

        /// <summary>
        /// The parent leader supplies the geometry, style and end-terminator identity; the point
        /// only decides which end is drawn.
        /// </summary>
        public void Draw(DrawMethodsParams data)
        {
            IEvaluation eval = data.Master;
            var view = data.Scene;
            var style = data.SelectionStyle;
            var point = eval as ITerminalLeaderPoint;
            var parentLeader = point.GetParent<ILeader>();
            // DepthState
            var save = Gx.Device.SetDepthState(Device.DepthState0);
            InternalDrawTerminator(view, parentLeader, point, style);
            // Restore DepthState
            Gx.Device.SetDepthState(save);
        }

        public SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay)
        {
            var point = subject as ITerminalLeaderPoint;
            // Picking ignores the arrow shape and tests only the point's location, recording that
            // location's parameter along the cursor ray in the hit.
            if (CursorRay.IsSelectPoint(cursorRay, point.Location))
            {
                var param = cursorRay.Ray.ProjectPoint(point.Location).Param;
                return new SelectionHit(subject, point.Location, param);
            }

            return null;
        }

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay) => false;

        public bool RenderingIsClipped => false;
    }
}
