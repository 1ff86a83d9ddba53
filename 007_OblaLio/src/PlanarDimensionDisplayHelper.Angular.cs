/*
 * Builds the display geometry for an angular dimension: extension lines, the dimension arc and its
 * pieces, leader shoulder segments, the text origin and two arrowheads, all appended to
 * collections the caller passes in. The single method first reads detail settings, rescaling them
 * and possibly rotating the text plane for super-sketch notes, then derives the dimension arc from
 * the start point, dimDistance and the center. Text is placed horizontally or along the arc,
 * either at a proportion of the arc or pulled beyond one end by textExtension. Extension lines
 * follow one of two offset modes per side. A sweep flag then picks which arc pieces are drawn and
 * whether arrow arcs lie inside or beyond the arc ends. Arrowheads come last, and each collected
 * arc is trimmed against them and turned into a polyline.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using static OblaLio.UserInterface.Session;
using Matrix = OblaLio.Geometry.Matrix;
using Plane = OblaLio.Geometry.Plane;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        /// Results go into lineChains, dimensionCurveChains, dimensionCurveArcs, both extension
        /// chains and arrowHeads; existing entries are kept. shoulderData is only read here, never
        /// reassigned. When textPointProportion is null, textExtension must have a value: a null
        /// textExtension compares false with 0.0 and its .Value then throws. dimensionCurveArcs is
        /// a List because it is indexed when arrows trim the curves at the end.
        /// </summary>
        private static void MakeAngularDimensionDisplay(IPlane plane, Point3D startPoint, Direction startExtDirection,
            Point3D endPoint, Direction endExtDirection, Point3D centerPoint, double dimDistance,
            Interval startExtensionInterval, Interval endExtensionInterval, ILine startExtensionLine, ILine endExtensionLine,
            LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, INote textNote, double? textPointProportion,
            double? textExtension, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains,
            List<ITrimmedCurve> dimensionCurveArcs, ICollection<Point3D[]> startExtensionLineChain,
            ICollection<Point3D[]> endExtensionLineChain, bool useR1StartOffsetrendering, bool useR1EndOffsetrendering,
            double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2,
            double? endExtensionLineOffsetR2, ICollection<ArrowHeadDisplay> arrowHeads, bool useNominalTextBox,
            ref DimensionShoulderData? shoulderData, out DimensionShoulderPosition? defaultDimensionShoulderPosition,
            out LeaderTerminatorPosition? currentLeaderTerminatorPosition, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint,
            out Point3D? rightShoulderPoint)
        {
            // The three shoulder points stay null on any path that never reaches SetShiftedOrigin,
            // such as the automatic short-arc case whose circumference is not more than twice
            // dimensionLineExtend.
            defaultDimensionShoulderPosition = null;
            rightShoulderPoint = centerShoulderPoint = leftShoulderPoint = null;
            // textNote must belong to an IDimensionPresentation; with any other parent the 'as'
            // cast yields null and the next line throws.
            IDimensionPresentation dimensionPresentation = textNote.Parent as IDimensionPresentation;
            DimensionTolerance dimensionTolerance = dimensionPresentation.Dimension.Tolerance;
            // Keeps the incoming plane, because plane may be replaced by a view-aligned frame
            // below; every arc uses dimensionPlane.DirZ as its normal, while text and shoulder
            // offsets use plane.DirX and plane.DirY.
            IPlane dimensionPlane = plane;
            IUserDetailSettings settings = DetailSettingsHelper.GetSettings(textNote);
            // Super-sketch notes that should resize get the settings rescaled by the inverse of
            // the dimension scale. For example, a scale of 2 passes 0.5 to Rescale, and the
            // rescaled copy then replaces settings for the rest of the method.
            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                double dimensionScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(dimensionPresentation);
                UserDetailSettings userDetailSettings = settings.CreateLocalCopy();
                userDetailSettings.Rescale(1.0 / dimensionScale);
                settings = userDetailSettings;
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    IPlane dimensionViewAlignedFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(dimensionPresentation);
                    // The origin is kept and only the axes change, so text lines up with the view
                    // while the dimension arc stays in the original plane.
                    plane = new Plane(plane.Origin, dimensionViewAlignedFrame.DirX, dimensionViewAlignedFrame.DirY);
                }
            }
            double extensionLineGap = settings.ExtensionLineGap;
            double extensionLineExtend = settings.ExtensionLineExtend;
            double shoulderExtensionLength = settings.DefaultLeaderShoulderLength;
            double dimensionLineExtend = settings.DimensionLineExtend;
            // With no tolerance, or for a datum symbol, text sits directly against the leader with
            // no gap.
            double dimensionLineGap = dimensionTolerance.Type == DimensionToleranceType.None || textNote.IsDatumSymbol ? 0.0 : settings.LeaderTextBoxGap;
            LeaderTerminatorFillStyle arrow1FillStyle = dimensionPresentation.Arrow1EffectiveFillStyle;
            LeaderTerminatorShape arrow1Shape = dimensionPresentation.Arrow1EffectiveShape;
            LeaderTerminatorFillStyle arrow2FillStyle = dimensionPresentation.Arrow2EffectiveFillStyle;
            LeaderTerminatorShape arrow2Shape = dimensionPresentation.Arrow2EffectiveShape;
            double arrow1Length = dimensionPresentation.Arrow1EffectiveLength;
            double arrow1Width = dimensionPresentation.Arrow1EffectiveWidth;
            double arrow2Length = dimensionPresentation.Arrow2EffectiveLength;
            double arrow2Width = dimensionPresentation.Arrow2EffectiveWidth;
            double maxArrowLength = Math.Max(arrow1Length, arrow2Length);
            bool isHorizontal = settings.DimensionTextIsHorizontal;
            TextSideConnectPointLocation defaultDimensionTextLocation = (TextSideConnectPointLocation)settings.DefaultDimensionTextLocation;
            bool isStacked = defaultDimensionTextLocation == TextSideConnectPointLocation.StackedRight ||
                             defaultDimensionTextLocation == TextSideConnectPointLocation.StackedLeft;
            // The fudge is 0.35 only for non-stacked text with a tolerance, otherwise 0; it is
            // passed only to TrimDimensionCurveByText in the proportion-placed branches.
            double horizontalTextFudge = isStacked || dimensionTolerance.Type == DimensionToleranceType.None ? 0.0 : (0.7 * 0.5);
            // Text that is not horizontal follows the arc and gets no shoulder. Stacked text has
            // no leader gap in either orientation.
            if (!isHorizontal)
            {
                shoulderExtensionLength = 0.0;
                if (isStacked)
                {
                    dimensionLineGap = 0.0;
                }
            }
            else
            {
                if (isStacked)
                {
                    dimensionLineGap = 0.0;
                }
            }
            // Maps world points into the plane's 2D frame so text can be shifted along plane X and
            // Y; its Inverse maps the shifted point back to world space.
            Matrix invMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
            double textAngle = 0.0;
            double textAdjustOffset = 0.0;
            // The arc start lies dimDistance along the start extension direction from startPoint.
            // signedRadius projects that point's offset from the center onto the same direction,
            // and the arc end is placed at the same signed distance along endExtDirection, so both
            // ends share one radius. Example: center at origin, startExtDirection +X, startPoint
            // (3,0,0), dimDistance 2 gives arcStartPoint (5,0,0) and signedRadius 5; with
            // endExtDirection +Y, arcEndPoint is (0,5,0). A negative signedRadius puts both ends
            // on the opposite side.
            Point3D arcStartPoint = startPoint + dimDistance * startExtDirection;
            double signedRadius = Vector.Dot(startExtDirection, arcStartPoint - centerPoint);
            double radiusToPoint = Math.Abs(signedRadius);
            Point3D arcEndPoint = centerPoint + signedRadius * endExtDirection;
            // These directions point from each measured point toward its arc end, so the
            // extension-line gap and overshoot below always move outward. A negative dimDistance
            // or a negative projection of the end offset flips the direction.
            Direction startDirection = (!Accuracy.LengthIsNegative(dimDistance)) ? startExtDirection : (-startExtDirection);
            Direction endDirection = (!Accuracy.LengthIsNegative(Vector.Dot(endExtDirection, arcEndPoint - endPoint))) ? endExtDirection : (-endExtDirection);
            // Arc parameters are combined with angle values below (Asin results and the extension
            // angle 2π·length/circumference), so the interval is used as an angle range.
            Arc arc = new Arc(centerPoint, arcStartPoint, arcEndPoint, dimensionPlane.DirZ);
            // Only one of these is set, showing which arc end the text was pulled beyond; the
            // extension-placed branch later picks its shoulder arcs from it.
            Point3D? endLeaderPoint = null;
            Point3D? startLeaderPoint = null;
            Point3D textOrigin;
            // Text width and height are taken into model units by the note's model scale before
            // any placement arithmetic.
            double modelScale = textNote.TransformToModelScale;
            Matrix scaleMatrix = Matrix.CreateScaleAboutPoint(modelScale, Point3D.Origin);
            double textWidth = textNote.NoteText.IntrinsicWidth * modelScale;
            double textHeight = textNote.NoteText.Height * modelScale;
            if (useNominalTextBox)
            {
                // A nominal box height replaces the measured text height when requested, so
                // placement does not depend on the actual glyphs.
                textHeight = GetNominalTextHeight(textNote) * modelScale;
            }
            // textNoteLength is the scaled distance between the left and right connect points,
            // which can differ from textWidth; the shoulder offsets below use both.
            Point3D leftConnectPoint = scaleMatrix * GetLeftConnectPoint(textNote.NoteText, defaultDimensionTextLocation);
            double textNoteLength = (scaleMatrix * GetRightConnectPoint(textNote.NoteText, defaultDimensionTextLocation) - leftConnectPoint).Magnitude;
            // Vertical distance from the dimension line to the text origin; it is added along
            // plane Y when the text origin is built.
            double topToDimensionLineDistance = GetTextTopToDimensionLineDistance(isStacked, textNote, leftConnectPoint, dimensionTolerance,
                useNominalTextBox);
            Point3D textPoint;
            if (isHorizontal)
            {
                Point3D textPointInPlane;
                if (textPointProportion != null)
                {
                    // Proportion placement centers the text on the arc point by moving the
                    // plane-space X back by half the text width.
                    textPoint = arc.EvalProportion(textPointProportion.Value).Point;
                    textPointInPlane = invMatrix * textPoint;
                    textPointInPlane.X -= textWidth / 2.0;
                }
                else
                {
                    // A positive extension places the text past the arc end: the interval is grown
                    // from End to End plus textExtension and its end point taken.
                    if (textExtension > 0.0)
                    {
                        ITrimmedCurve extendedArc = Arc.Create(arc, new Interval(arc.Interval.End, arc.Interval.End + textExtension.Value));
                        textPoint = extendedArc.EndPoint;
                        textPointInPlane = invMatrix * textPoint;
                        Point3D defaultShoulderPoint;
                        double defaultTextX;
                        // A text point on the +DirX side of the center gets a shoulder running in
                        // +DirX with text after it, recorded as Left; otherwise the shoulder runs
                        // in -DirX with the text ending before it, recorded as Right. These
                        // defaults are used only when shoulderData is null.
                        if (Vector.Dot(textPoint - centerPoint, plane.DirX) >= 0.0)
                        {
                            defaultShoulderPoint = textPoint + (shoulderExtensionLength + leftConnectPoint.X) * plane.DirX;
                            defaultTextX = textPointInPlane.X + shoulderExtensionLength + dimensionLineGap;
                            defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Left);
                        }
                        else
                        {
                            defaultShoulderPoint = textPoint - (textWidth - textNoteLength + shoulderExtensionLength - leftConnectPoint.X) * plane.DirX;
                            defaultTextX = textPointInPlane.X - (shoulderExtensionLength + dimensionLineGap + textWidth);
                            defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
                        }
                        // Stored shoulder data overrides the defaults. Center puts the text
                        // centered on the point with its middle on the line, by setting the
                        // vertical distance to half the text height; Left and Right use the stored
                        // shoulder length instead of the default length.
                        if (shoulderData != null)
                        {
                            if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                            {
                                textPointInPlane.X -= textWidth / 2.0;
                                topToDimensionLineDistance = textHeight / 2.0;
                                // The leader ends half a text width back along DirX and half a
                                // text height up along DirY from the text point.
                                endLeaderPoint = new Point3D?(textPoint - textWidth / 2.0 * plane.DirX + textHeight / 2.0 * plane.DirY);
                            }
                            else
                            {
                                if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                                {
                                    endLeaderPoint = new Point3D?(textPoint + (shoulderData.Value.Length + leftConnectPoint.X) * plane.DirX);
                                    textPointInPlane.X += shoulderData.Value.Length + dimensionLineGap;
                                }
                                else
                                {
                                    if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                                    {
                                        endLeaderPoint = new Point3D?(textPoint - (shoulderData.Value.Length - leftConnectPoint.X) * plane.DirX);
                                        textPointInPlane.X -= shoulderData.Value.Length + dimensionLineGap + textNoteLength;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Without stored shoulder data the default shoulder point and text X
                            // computed above are used.
                            endLeaderPoint = defaultShoulderPoint;
                            textPointInPlane.X = defaultTextX;
                        }
                    }
                    else
                    {
                        // A zero or negative extension grows the interval backwards from Start by
                        // textExtension, placing the text before the arc start; the same side
                        // test, defaults and shoulder overrides as the end case follow, writing
                        // startLeaderPoint instead.
                        textPoint = Arc.Create(arc, new Interval(arc.Interval.Start + textExtension.Value, arc.Interval.Start)).StartPoint;
                        textPointInPlane = invMatrix * textPoint;
                        Point3D defaultShoulderPoint;
                        double defaultTextX;
                        if (Vector.Dot(textPoint - centerPoint, plane.DirX) >= 0.0)
                        {
                            defaultShoulderPoint = textPoint + (shoulderExtensionLength + leftConnectPoint.X) * plane.DirX;
                            defaultTextX = textPointInPlane.X + shoulderExtensionLength + dimensionLineGap;
                            defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Left);
                        }
                        else
                        {
                            defaultShoulderPoint = textPoint - (textWidth - textNoteLength + shoulderExtensionLength - leftConnectPoint.X) * plane.DirX;
                            defaultTextX = textPointInPlane.X - (shoulderExtensionLength + dimensionLineGap + textWidth);
                            defaultDimensionShoulderPosition = new DimensionShoulderPosition?(DimensionShoulderPosition.Right);
                        }
                        if (shoulderData != null)
                        {
                            if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                            {
                                textPointInPlane.X -= textWidth / 2.0;
                                topToDimensionLineDistance = textHeight / 2.0;
                                startLeaderPoint = new Point3D?(textPoint - textWidth / 2.0 * plane.DirX + textHeight / 2.0 * plane.DirY);
                            }
                            else
                            {
                                if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                                {
                                    startLeaderPoint = new Point3D?(textPoint + (shoulderData.Value.Length + leftConnectPoint.X) * plane.DirX);
                                    textPointInPlane.X += shoulderData.Value.Length + dimensionLineGap;
                                }
                                else
                                {
                                    if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                                    {
                                        startLeaderPoint = new Point3D?(textPoint - (shoulderData.Value.Length - leftConnectPoint.X) * plane.DirX);
                                        textPointInPlane.X -= shoulderData.Value.Length + dimensionLineGap + textNoteLength;
                                    }
                                }
                            }
                        }
                        else
                        {
                            startLeaderPoint = defaultShoulderPoint;
                            textPointInPlane.X = defaultTextX;
                        }
                    }
                }
                // Horizontal text is positioned in plane coordinates, raised by the vertical
                // distance, then mapped back to world space.
                textPointInPlane.Y += topToDimensionLineDistance;
                textOrigin = invMatrix.Inverse * textPointInPlane;
            }
            else
            {
                if (textPointProportion != null)
                {
                    // Aligned text takes its angle from the arc tangent at the proportion point
                    // and is centered on that point.
                    textPoint = arc.EvalProportion(textPointProportion.Value).Point;
                    Direction tangent = arc.EvalProportion(textPointProportion.Value).Tangent;
                    textAngle = GetTextAngle(isHorizontal, tangent, out _);
                    textAdjustOffset = textWidth / 2.0;
                    textOrigin = textPoint - textAdjustOffset * plane.DirX + topToDimensionLineDistance * plane.DirY;
                }
                else
                {
                    double textSweepAngle = 0.0;
                    // Stacked aligned text needs room along the arc: the sweep is the angle whose
                    // chord equals the text width. Example: width 10 on radius 10 gives
                    // 2·asin(0.5), about 1.047. If half the width exceeds the radius, Asin has no
                    // value and the sweep stays 0.
                    if (isStacked && textWidth / 2.0 / arc.Radius <= 1.0)
                    {
                        textSweepAngle = 2.0 * AngleHelper.Asin(textWidth / 2.0 / arc.Radius);
                    }
                    ITrimmedCurve extendedArc;
                    double textParameter;
                    if (textExtension > 0.0)
                    {
                        // The extension past the end covers textExtension plus the text sweep, and
                        // the leader point is the far end. textParameter is the proportion at the
                        // middle of the text's sweep. Example: interval [0,1], extension 0.2,
                        // sweep 0.4 gives [1,1.6], span 0.6 and proportion 0.4/0.6 ≈ 0.667, i.e.
                        // parameter 1.4, the middle of [1.2,1.6].
                        extendedArc = Arc.Create(arc, new Interval(arc.Interval.End, arc.Interval.End + textExtension.Value + textSweepAngle));
                        textPoint = extendedArc.EndPoint;
                        endLeaderPoint = new Point3D?(extendedArc.EndPoint);
                        textParameter = (textExtension.Value + textSweepAngle / 2.0) / extendedArc.Interval.Span;
                    }
                    else
                    {
                        // Before the start the interval runs from Start plus the negative
                        // extension minus the sweep up to Start. Example: Start 0, extension -0.2,
                        // sweep 0.4 gives [-0.6,0], and proportion 0.2/0.6 ≈ 0.333 lands on -0.4,
                        // the middle of [-0.6,-0.2].
                        extendedArc = Arc.Create(arc, new Interval(arc.Interval.Start + textExtension.Value - textSweepAngle, arc.Interval.Start));
                        textPoint = extendedArc.StartPoint;
                        startLeaderPoint = new Point3D?(extendedArc.StartPoint);
                        textParameter = textSweepAngle / 2.0 / extendedArc.Interval.Span;
                    }
                    Point3D textArcPoint = extendedArc.EvalProportion(textParameter).Point;
                    Direction textTangent = extendedArc.EvalProportion(textParameter).Tangent;
                    // flip comes from GetTextAngle and decides, with the side of the extension,
                    // whether the text is shifted by its full width so that it ends rather than
                    // starts at the arc point. Stacked text is always centered.
                    textAngle = GetTextAngle(isHorizontal, textTangent, out var flip);
                    textAdjustOffset = 0.0;
                    if (isStacked)
                    {
                        textAdjustOffset = textWidth / 2.0;
                    }
                    else
                    {
                        if (flip && textExtension > 0.0)
                        {
                            textAdjustOffset = textWidth;
                        }
                        if (!flip && textExtension < 0.0)
                        {
                            textAdjustOffset = textWidth;
                        }
                    }
                    textOrigin = textArcPoint - textAdjustOffset * plane.DirX + topToDimensionLineDistance * plane.DirY;
                }
            }
            Point3D? textGapStart = null;
            Point3D? textGapEnd = null;
            ICurveEvaluation leftShoulderEval = null;
            ICurveEvaluation rightShoulderEval = null;
            // The text frame sits at the computed origin with the plane axes, and the transform
            // scales about that origin to model size. The rectangle trim gives first gap points,
            // which the automatic fit test below relies on.
            IFrame textFrame = new Frame(textOrigin, plane.DirX, plane.DirY);
            Matrix textTransform = Matrix.CreateScaleAboutPoint(textNote.TransformToModelScale, textFrame.Origin) * Matrix.CreateTransformToFrame(textFrame);
            TrimDimensionCurveByRectangle(arc, textNote, textTransform, out textGapStart, out textGapEnd, out leftShoulderEval, out rightShoulderEval);
            Point3D startExtensionLineStart = Point3D.Origin;
            Point3D startExtensionLineEnd = Point3D.Origin;
            Point3D endExtensionLineStart = Point3D.Origin;
            Point3D endExtensionLineEnd = Point3D.Origin;
            // R1 rendering starts the line extensionLineGap (or the given offset) out from the
            // measured point and ends it extensionLineExtend past the arc point, both along the
            // outward direction.
            if (useR1StartOffsetrendering)
            {
                if (startExtensionLineOffset == null)
                {
                    startExtensionLineStart = startPoint + extensionLineGap * startDirection;
                    startExtensionLineEnd = arcStartPoint + extensionLineExtend * startDirection;
                }
                else
                {
                    startExtensionLineStart = startPoint + startExtensionLineOffset.Value * startDirection;
                    startExtensionLineEnd = arcStartPoint + extensionLineExtend * startDirection;
                }
            }
            else
            {
                if (startExtensionLineOffsetR2 == null)
                {
                    // A measured point that already lies on the arc gives a zero-length extension
                    // line.
                    if (startPoint == arcStartPoint)
                    {
                        startExtensionLineStart = startPoint;
                        startExtensionLineEnd = arcStartPoint;
                    }
                    else
                    {
                        Vector gapVector = startPoint - arcStartPoint;
                        // When the measured point is closer to the arc than the gap, the line
                        // starts at the arc point instead of at the gap. Example: gap 1 and
                        // distance 0.5 give a line from arcStartPoint to arcStartPoint plus
                        // extensionLineExtend.
                        if (gapVector.Magnitude < extensionLineGap)
                        {
                            startExtensionLineStart = arcStartPoint;
                        }
                        else
                        {
                            startExtensionLineStart = startPoint + extensionLineGap * startDirection;
                        }
                        startExtensionLineEnd = arcStartPoint + extensionLineExtend * startDirection;
                    }
                }
                else
                {
                    // R2 offsets are relative to the supplied extension interval and are converted
                    // to a parameter on startExtensionLine, which must not come back null because
                    // .Value is read. If the resulting start lies at or beyond the outward end, or
                    // the segment does not pass through the arc point, the overshoot is put on the
                    // inward side instead.
                    double? offsetParameter = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(startExtensionInterval,
                        startExtensionLineOffsetR2.Value);
                    startExtensionLineStart = startExtensionLine.Evaluate(offsetParameter.Value).Point;
                    startExtensionLineEnd = arcStartPoint + extensionLineExtend * startDirection;
                    Direction extensionLineDirection = (startExtensionLineStart - startExtensionLineEnd).Direction;
                    if (extensionLineDirection.IsZero || extensionLineDirection.IsSameAs(startDirection))
                    {
                        startExtensionLineEnd = arcStartPoint - extensionLineExtend * startDirection;
                    }
                    else
                    {
                        if (!new LineSegment(startExtensionLineStart, startExtensionLineEnd).ContainsPoint(arcStartPoint))
                        {
                            startExtensionLineEnd = arcStartPoint - extensionLineExtend * startDirection;
                        }
                    }
                }
            }
            Point3D[] startExtensionLinePoints = new Point3D[2]
            {
                startExtensionLineStart,
                startExtensionLineEnd
            };
            // The start extension line is stored once in its own chain and once more in lineChains
            // below.
            startExtensionLineChain.Add(startExtensionLinePoints);
            // The end extension line mirrors the start logic with endDirection,
            // endExtensionLineOffset, endExtensionLineOffsetR2, endExtensionInterval and
            // endExtensionLine.
            if (useR1EndOffsetrendering)
            {
                if (endExtensionLineOffset == null)
                {
                    endExtensionLineStart = endPoint + extensionLineGap * endDirection;
                    endExtensionLineEnd = arcEndPoint + extensionLineExtend * endDirection;
                }
                else
                {
                    endExtensionLineStart = endPoint + endExtensionLineOffset.Value * endDirection;
                    endExtensionLineEnd = arcEndPoint + extensionLineExtend * endDirection;
                }
            }
            else
            {
                if (endExtensionLineOffsetR2 == null)
                {
                    if (endPoint == arcEndPoint)
                    {
                        endExtensionLineStart = endPoint;
                        endExtensionLineEnd = arcEndPoint;
                    }
                    else
                    {
                        Vector gapVector = endPoint - arcEndPoint;
                        if (gapVector.Magnitude < extensionLineGap)
                        {
                            endExtensionLineStart = arcEndPoint;
                        }
                        else
                        {
                            endExtensionLineStart = endPoint + extensionLineGap * endDirection;
                        }
                        endExtensionLineEnd = arcEndPoint + extensionLineExtend * endDirection;
                    }
                }
                else
                {
                    double? offsetParameter = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(endExtensionInterval,
                        endExtensionLineOffsetR2.Value);
                    endExtensionLineStart = endExtensionLine.Evaluate(offsetParameter.Value).Point;
                    endExtensionLineEnd = arcEndPoint + extensionLineExtend * endDirection;
                    Direction extensionLineDirection = (endExtensionLineStart - endExtensionLineEnd).Direction;
                    if (extensionLineDirection.IsZero || extensionLineDirection.IsSameAs(endDirection))
                    {
                        endExtensionLineEnd = arcEndPoint - extensionLineExtend * endDirection;
                    }
                    else
                    {
                        if (!new LineSegment(endExtensionLineStart, endExtensionLineEnd).ContainsPoint(arcEndPoint))
                        {
                            endExtensionLineEnd = arcEndPoint - extensionLineExtend * endDirection;
                        }
                    }
                }
            }
            Point3D[] endExtensionLinePoints = new Point3D[2]
            {
                endExtensionLineStart,
                endExtensionLineEnd
            };
            endExtensionLineChain.Add(endExtensionLinePoints);
            // Passed as the PolylineAccuracy when each dimension curve is turned into points at
            // the end.
            int polylineAccuracy = 5;
            // Both extension lines also join lineChains, the combined list of everything drawn as
            // polylines.
            lineChains.Add(new Point3D[2]
            {
                startExtensionLineStart,
                startExtensionLineEnd
            });
            lineChains.Add(new Point3D[2]
            {
                endExtensionLineStart,
                endExtensionLineEnd
            });
            bool sweep;
            // Starting sweep value: Inside gives false, Outside and any other position give true.
            // The placement branches below may overwrite it, and its final value decides the
            // reported terminator position.
            if (leaderTerminatorPosition == LeaderTerminatorPosition.Outside)
            {
                sweep = true;
            }
            else
            {
                if (leaderTerminatorPosition == LeaderTerminatorPosition.Inside)
                {
                    sweep = false;
                }
                else
                {
                    sweep = true;
                }
            }
            if (textPointProportion != null)
            {
                if (leaderTerminatorPosition == LeaderTerminatorPosition.Automatic)
                {
                    // Automatic mode with horizontal text on an arc whose end parameter is below
                    // HalfPi and whose length is under three arrow lengths has no room inside, so
                    // the arrows go outside. Each end then gets an extension arc of angle
                    // 2π·dimensionLineExtend/circumference, i.e. dimensionLineExtend/radius.
                    // Example: radius 10, extend 2 gives circumference about 62.83 and 0.2
                    // radians, an arc of length 2.
                    if (isHorizontal && arc.Interval.End < AngleHelper.HalfPi && arc.Length < 3.0 * maxArrowLength)
                    {
                        double circumference = AngleHelper.TwoPi * radiusToPoint;
                        // The extension arcs are built only when the circumference exceeds twice
                        // dimensionLineExtend; otherwise sweep stays true and no arc or text shift
                        // is added.
                        if (circumference > 2.0 * dimensionLineExtend)
                        {
                            ITrimmedCurve startExtensionArc = Arc.Create(arc,
                                new Interval(arc.Interval.Start - AngleHelper.TwoPi * dimensionLineExtend / circumference, arc.Interval.Start));
                            ITrimmedCurve endExtensionArc = Arc.Create(arc,
                                new Interval(arc.Interval.End, arc.Interval.End + AngleHelper.TwoPi * dimensionLineExtend / circumference));
                            // The text is moved off the arc: a straight shoulder runs in +DirX
                            // from the end of the end extension arc, and the text origin follows
                            // it after the leader gap, raised by the vertical distance.
                            textGapStart = endExtensionArc.EndPoint + (shoulderExtensionLength + leftConnectPoint.X) * plane.DirX;
                            lineChains.Add(new Point3D[2]
                            {
                                endExtensionArc.EndPoint,
                                textGapStart.Value
                            });
                            textOrigin = textGapStart.Value + (dimensionLineGap - leftConnectPoint.X) * plane.DirX + topToDimensionLineDistance * plane.DirY;
                            SetShiftedOrigin(textNote, plane, textOrigin, 0.0, 0.0, 0.0, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                            dimensionCurveArcs.Add(startExtensionArc);
                            dimensionCurveArcs.Add(endExtensionArc);
                            sweep = false;
                        }
                        else
                        {
                            sweep = true;
                        }
                    }
                    else
                    {
                        // Text does not fit when the arc is short for horizontal text: for
                        // non-stacked text, a missing gap point or gap length plus three arrow
                        // lengths beyond the arc length; for stacked text, textNoteLength plus
                        // three arrow lengths beyond it. Arcs that failed the test above reach
                        // this only with other conditions.
                        bool textDoesNotFit = isHorizontal && arc.Interval.End < AngleHelper.HalfPi &&
                                      ((!isStacked && (textGapStart == null || textGapEnd == null ||
                                        (textGapEnd.Value - textGapStart.Value).Magnitude + 3.0 * maxArrowLength > arc.Length)) ||
                                       (isStacked && textNoteLength + 3.0 * maxArrowLength > arc.Length));
                        if (textDoesNotFit)
                        {
                            double circumference = AngleHelper.TwoPi * radiusToPoint;
                            if (circumference > 2.0 * dimensionLineExtend)
                            {
                                // For text that does not fit, the full arc is kept, only the end
                                // side is extended and the text is moved onto a shoulder after it;
                                // the arrows stay in sweep mode.
                                dimensionCurveArcs.Add(arc);
                                ITrimmedCurve endExtensionArc = Arc.Create(arc,
                                    new Interval(arc.Interval.End, arc.Interval.End + AngleHelper.TwoPi * dimensionLineExtend / circumference));
                                textGapStart = endExtensionArc.EndPoint + (shoulderExtensionLength + leftConnectPoint.X) * plane.DirX;
                                lineChains.Add(new Point3D[2]
                                {
                                    endExtensionArc.EndPoint,
                                    textGapStart.Value
                                });
                                textOrigin = textGapStart.Value + (dimensionLineGap - leftConnectPoint.X) * plane.DirX + topToDimensionLineDistance * plane.DirY;
                                SetShiftedOrigin(textNote, plane, textOrigin, 0.0, 0.0, 0.0, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                                dimensionCurveArcs.Add(endExtensionArc);
                                sweep = true;
                            }
                            else
                            {
                                sweep = true;
                            }
                        }
                        else
                        {
                            // Text that fits keeps its place and the arc is cut around it: one arc
                            // from the start to the gap start and one from the gap end to the end.
                            // Stacked aligned text is never trimmed, so with no gap points the
                            // whole arc is drawn.
                            SetShiftedOrigin(textNote, plane, textOrigin, textAngle, textAdjustOffset, 0.0 - topToDimensionLineDistance, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                            if (!isStacked || isHorizontal)
                            {
                                TrimDimensionCurveByText(arc, textNote, dimensionTolerance.Type, horizontalTextFudge,
                                    out textGapStart, out textGapEnd);
                            }
                            else
                            {
                                textGapEnd = (textGapStart = null);
                            }

                            if (textGapStart != null)
                            {
                                Arc startSideArc = new Arc(centerPoint, arcStartPoint, textGapStart.Value, dimensionPlane.DirZ);
                                dimensionCurveArcs.Add(startSideArc);
                            }

                            if (textGapEnd != null)
                            {
                                Arc endSideArc = new Arc(centerPoint, textGapEnd.Value, arcEndPoint, dimensionPlane.DirZ);
                                dimensionCurveArcs.Add(endSideArc);
                            }

                            if (textGapStart == null && textGapEnd == null)
                            {
                                dimensionCurveArcs.Add(arc);
                            }

                            sweep = true;
                        }
                    }
                }
                else
                {
                    // With an explicit terminator position the arc is drawn, cut around the text,
                    // only for Outside or when enforceDimensionLine is true.
                    SetShiftedOrigin(textNote, plane, textOrigin, textAngle, textAdjustOffset, 0.0 - topToDimensionLineDistance, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                    if (leaderTerminatorPosition == LeaderTerminatorPosition.Outside || (enforceDimensionLine != null && enforceDimensionLine.Value))
                    {
                        if (!isStacked || isHorizontal)
                        {
                            TrimDimensionCurveByText(arc, textNote, dimensionTolerance.Type, horizontalTextFudge,
                                out textGapStart, out textGapEnd);
                        }
                        else
                        {
                            textGapEnd = (textGapStart = null);
                        }

                        if (textGapStart != null)
                        {
                            Arc startSideArc = new Arc(centerPoint, arcStartPoint, textGapStart.Value, dimensionPlane.DirZ);
                            dimensionCurveArcs.Add(startSideArc);
                        }

                        if (textGapEnd != null)
                        {
                            Arc endSideArc = new Arc(centerPoint, textGapEnd.Value, arcEndPoint, dimensionPlane.DirZ);
                            dimensionCurveArcs.Add(endSideArc);
                        }

                        if (textGapStart == null && textGapEnd == null)
                        {
                            dimensionCurveArcs.Add(arc);
                        }
                    }

                    // Inside adds extension arcs beyond both ends for the outward arrows, using
                    // the same angle formula as above; this branch has no circumference guard.
                    if (leaderTerminatorPosition == LeaderTerminatorPosition.Inside)
                    {
                        double circumference = AngleHelper.TwoPi * radiusToPoint;
                        ITrimmedCurve curve = Arc.Create(arc,
                            new Interval(arc.Interval.Start - AngleHelper.TwoPi * dimensionLineExtend / circumference, arc.Interval.Start));
                        ITrimmedCurve curve2 = Arc.Create(arc,
                            new Interval(arc.Interval.End, arc.Interval.End + AngleHelper.TwoPi * dimensionLineExtend / circumference));
                        dimensionCurveArcs.Add(curve);
                        dimensionCurveArcs.Add(curve2);
                    }
                }
            }
            else
            {
                // Extension placement. shoulderArcPoint starts at the text point and is pulled
                // back to the text edge only for a Center shoulder.
                SetShiftedOrigin(textNote, plane, textOrigin, textAngle, textAdjustOffset, 0.0 - topToDimensionLineDistance, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                Point3D shoulderArcPoint = textPoint;
                if (leaderTerminatorPosition != LeaderTerminatorPosition.Inside)
                {
                    if (shoulderData != null)
                    {
                        if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                        {
                            // For Center, the arc piece between the text point and the far end is
                            // trimmed by the text, and its first trim point (else the second) ends
                            // the shoulder arc, so the arc stops at the text box.
                            Point3D arcFrom = endLeaderPoint != null ? arcStartPoint : textPoint;
                            Point3D arcTo = endLeaderPoint != null ? textPoint : arcEndPoint;
                            Arc curveToTrim = new Arc(centerPoint, arcFrom, arcTo, dimensionPlane.DirZ);
                            Point3D? trimmedStart;
                            Point3D? trimmedEnd;
                            if (!isStacked || isHorizontal)
                            {
                                TrimDimensionCurveByText(curveToTrim, textNote, dimensionTolerance.Type, 0.0, out trimmedStart, out trimmedEnd);
                            }
                            else
                            {
                                trimmedEnd = (trimmedStart = null);
                            }

                            if (trimmedStart != null)
                            {
                                shoulderArcPoint = trimmedStart.Value;
                            }
                            else if (trimmedEnd != null)
                            {
                                shoulderArcPoint = trimmedEnd.Value;
                            }
                        }
                    }

                    // enforceDimensionLine adds the full arc on top of the pieces added next.
                    if (enforceDimensionLine != null && enforceDimensionLine.Value)
                    {
                        dimensionCurveArcs.Add(arc);
                    }

                    // Text past the end draws the dimension arc plus a shoulder arc from the arc
                    // end to the shoulder point; unless the shoulder is Center, a straight leader
                    // joins the leader point to the text point.
                    if (endLeaderPoint != null)
                    {
                        Arc dimensionArc = new Arc(centerPoint, arcStartPoint, arcEndPoint, dimensionPlane.DirZ);
                        Arc shoulderArc = new Arc(centerPoint, arcEndPoint, shoulderArcPoint, dimensionPlane.DirZ);
                        dimensionCurveArcs.Add(dimensionArc);
                        dimensionCurveArcs.Add(shoulderArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                        {
                            lineChains.Add(new Point3D[2]
                            {
                                endLeaderPoint.Value,
                                textPoint
                            });
                        }
                    }

                    // Text before the start mirrors this with the shoulder arc from the shoulder
                    // point to the arc start.
                    if (startLeaderPoint != null)
                    {
                        Arc shoulderArc = new Arc(centerPoint, shoulderArcPoint, arcStartPoint, dimensionPlane.DirZ);
                        Arc dimensionArc = new Arc(centerPoint, arcStartPoint, arcEndPoint, dimensionPlane.DirZ);
                        dimensionCurveArcs.Add(shoulderArc);
                        dimensionCurveArcs.Add(dimensionArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                        {
                            lineChains.Add(new Point3D[2]
                            {
                                startLeaderPoint.Value,
                                textPoint
                            });
                        }
                    }
                }
                else
                {
                    // Inside with extension placement: the arc between the ends is not drawn
                    // unless enforced. The Center trim runs from the arc end, or to the arc start,
                    // so the trimmed pieces face the other way from the non-Inside case.
                    if (shoulderData != null)
                    {
                        if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                        {
                            Point3D arcFrom = endLeaderPoint != null ? arcEndPoint : textPoint;
                            Point3D arcTo = endLeaderPoint != null ? textPoint : arcStartPoint;
                            Arc curveToTrim = new Arc(centerPoint, arcFrom, arcTo, dimensionPlane.DirZ);
                            Point3D? trimmedStart;
                            Point3D? trimmedEnd;
                            if (!isStacked || isHorizontal)
                            {
                                TrimDimensionCurveByText(curveToTrim, textNote, dimensionTolerance.Type, 0.0, out trimmedStart, out trimmedEnd);
                            }
                            else
                            {
                                trimmedEnd = (trimmedStart = null);
                            }

                            if (trimmedStart != null)
                            {
                                shoulderArcPoint = trimmedStart.Value;
                            }
                            else if (trimmedEnd != null)
                            {
                                shoulderArcPoint = trimmedEnd.Value;
                            }
                        }
                    }

                    if (enforceDimensionLine != null && enforceDimensionLine.Value)
                    {
                        dimensionCurveArcs.Add(arc);
                    }

                    double circumference = AngleHelper.TwoPi * radiusToPoint;
                    // The shoulder arc runs from the arc end to the shoulder point and the leader
                    // goes to shoulderArcPoint rather than the text point; the opposite start end
                    // gets an extension arc for its outward arrow.
                    if (endLeaderPoint != null)
                    {
                        Arc shoulderArc = new Arc(centerPoint, arcEndPoint, shoulderArcPoint, dimensionPlane.DirZ);
                        dimensionCurveArcs.Add(shoulderArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                        {
                            lineChains.Add(new Point3D[2]
                            {
                                endLeaderPoint.Value,
                                shoulderArcPoint
                            });
                        }

                        ITrimmedCurve startExtensionArc = Arc.Create(arc,
                            new Interval(arc.Interval.Start - AngleHelper.TwoPi * dimensionLineExtend / circumference, arc.Interval.Start));
                        dimensionCurveArcs.Add(startExtensionArc);
                    }

                    // Text before the start mirrors this: shoulder arc to the arc start, leader to
                    // shoulderArcPoint, extension arc beyond the end.
                    if (startLeaderPoint != null)
                    {
                        Arc shoulderArc = new Arc(centerPoint, shoulderArcPoint, arcStartPoint, dimensionPlane.DirZ);
                        dimensionCurveArcs.Add(shoulderArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                        {
                            lineChains.Add(new Point3D[2]
                            {
                                startLeaderPoint.Value,
                                shoulderArcPoint
                            });
                        }

                        ITrimmedCurve endExtensionArc = Arc.Create(arc,
                            new Interval(arc.Interval.End, arc.Interval.End + AngleHelper.TwoPi * dimensionLineExtend / circumference));
                        dimensionCurveArcs.Add(endExtensionArc);
                    }
                }
            }

            ITrimmedCurve startArrowArc = null;
            ITrimmedCurve endArrowArc = null;
            Direction startArrowDirection;
            Direction endArrowDirection;
            // Each arrow arc spans the angle whose chord equals the arrow length. Example: length
            // 3 on radius 10 gives 2·asin(0.15), about 0.301. In sweep mode the arrow arcs lie
            // inside the arc from each end; otherwise they lie beyond the ends. Each direction
            // runs from the arc end to the far end of its arrow arc.
            if (maxArrowLength / 2.0 / arc.Radius <= 1.0)
            {
                double startArrowAngle = 2.0 * AngleHelper.Asin(arrow1Length / 2.0 / arc.Radius);
                double endArrowAngle = 2.0 * AngleHelper.Asin(arrow2Length / 2.0 / arc.Radius);
                if (sweep)
                {
                    startArrowArc = Arc.Create(arc, new Interval(arc.Interval.Start, arc.Interval.Start + startArrowAngle));
                    endArrowArc = Arc.Create(arc, new Interval(arc.Interval.End - endArrowAngle, arc.Interval.End));
                    startArrowDirection = (startArrowArc.EndPoint - arcStartPoint).Direction;
                    endArrowDirection = (endArrowArc.StartPoint - arcEndPoint).Direction;
                }
                else
                {
                    startArrowArc = Arc.Create(arc, Interval.CreatePositive(arc.Interval.Start - startArrowAngle, arc.Interval.Start));
                    endArrowArc = Arc.Create(arc, Interval.CreatePositive(arc.Interval.End, arc.Interval.End + endArrowAngle));
                    startArrowDirection = (startArrowArc.StartPoint - arcStartPoint).Direction;
                    endArrowDirection = (endArrowArc.EndPoint - arcEndPoint).Direction;
                }
            }
            else
            {
                // When the longest arrow exceeds the diameter no chord fits, so the directions
                // fall back to the end tangents, with the end tangent negated so both point along
                // the arc into it; not-sweep reverses both. The arrow arcs then stay null.
                startArrowDirection = arc.EvalProportion(0.0).Tangent;
                endArrowDirection = -arc.EvalProportion(1.0).Tangent;
                if (!sweep)
                {
                    startArrowDirection = -startArrowDirection;
                    endArrowDirection = -endArrowDirection;
                }
            }

            // Arrowhead indices 0 and 1 tie each head to its own fill, shape, length and width.
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcStartPoint, startArrowDirection, arrow1Length, arrow1Width, 0, arrow1FillStyle, arrow1Shape);
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, arcEndPoint, endArrowDirection, arrow2Length, arrow2Width, 1, arrow2FillStyle, arrow2Shape);
            // Every entry of dimensionCurveArcs is processed, including any the caller added
            // before this call; only curves for which the arrow trim succeeds are turned into
            // polylines and added to both dimensionCurveChains and lineChains.
            for (int i = 0; i < dimensionCurveArcs.Count; i++)
            {
                ITrimmedCurve trimmedCurve = null;
                if (TryTrimArrowsForClosedBlank(arrow1FillStyle, arrow2FillStyle, plane, arrow1Length, arrow1Width, arrow2Length, arrow2Width, arcStartPoint, arcEndPoint, startArrowDirection,
                    endArrowDirection, startArrowArc, endArrowArc, dimensionCurveArcs[i], out trimmedCurve))
                {
                    Point3D[] polyline = trimmedCurve.GetPolyline((PolylineAccuracy)polylineAccuracy);
                    dimensionCurveChains.Add(polyline);
                    lineChains.Add(polyline);
                }
            }

            // Reports the resolved terminator position: sweep maps to Outside and not-sweep to
            // Inside, so Automatic is always resolved to one of the two.
            currentLeaderTerminatorPosition = new LeaderTerminatorPosition?(sweep ? LeaderTerminatorPosition.Outside : LeaderTerminatorPosition.Inside);
        }
    }
}
