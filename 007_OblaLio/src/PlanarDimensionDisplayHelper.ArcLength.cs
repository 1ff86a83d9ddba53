/*
 * Builds the drawing geometry of an arc length dimension in a plane and appends it to collections
 * the caller supplies. One long method resolves the detail settings, sweeps an arc through the two
 * offset extension points and places the text box in one of three modes (fixed proportion,
 * extension past the arc end, or leader tag before the arc start). It then builds both extension
 * lines, splits or extends the dimension arc around the text and shoulder, and adds the
 * arrowheads. Last, it turns each arc into a polyline. The steps must run in this order, because
 * later steps read the trim points, shoulder points and text origin set by earlier ones.
 */
using System;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Geometry;
using static OblaLio.UserInterface.Session;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
        #region Private methods
        #region Radial Dimension helper methods
        /// <summary>
        /// Turns the two extension lines, the arc center and the text settings into line chains,
        /// dimension arcs, arrowheads and shoulder points. Every output is appended to the caller's
        /// collections or returned through out parameters. If the sweep arc cannot be built, it
        /// returns early and adds nothing. currentLeaderTerminatorPosition reports whether the
        /// arrows ended up Outside or Center, which can differ from the requested
        /// leaderTerminatorPosition when Auto picks a shoulder.
        /// </summary>
        private static void MakeArcLengthDimensionDisplay(double orthoDistance, ILine startRadialLine,
            ILine endRadialLine, IPlane plane, Point3D startPoint, Direction startExtDirection, Point3D endPoint,
            Direction endExtDirection, Point3D centerPoint, double dimDistance, Interval startExtensionInterval,
            Interval endExtensionInterval, ILine startExtensionLine, ILine endExtensionLine,
            LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, INote textNote,
            double? textPointProportion, double? textExtension, ICollection<Point3D[]> lineChains,
            ICollection<Point3D[]> dimensionCurveChains, List<ITrimmedCurve> dimensionCurveArcs,
            ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain,
            bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset,
            double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2,
            ICollection<ArrowHeadDisplay> arrowHeads, bool useNominalTextBox, ref DimensionShoulderData? shoulderData,
            out DimensionShoulderPosition? defaultDimensionShoulderPosition, out LeaderTerminatorPosition? currentLeaderTerminatorPosition,
            out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
        {
            // The shoulder outputs start as null and are only filled by SetShiftedOrigin or the
            // horizontal-extension branches. The early return therefore leaves them null.
            defaultDimensionShoulderPosition = null;
            rightShoulderPoint = null;
            centerShoulderPoint = null;
            leftShoulderPoint = null;

            // The tolerance type read here later zeroes the leader text gap and the extra
            // tolerance text offset when no tolerance is shown.
            IDimensionPresentation dimPresentation = textNote.Parent as IDimensionPresentation;
            DimensionTolerance dimensionTolerance = dimPresentation.Dimension.Tolerance;
            // workPlane keeps the incoming plane. The super sketch block below may replace plane
            // with a rotated frame, but arcs are still built around workPlane.DirZ, so only the
            // text and shoulder directions follow the rotation.
            IPlane workPlane = plane;
            IUserDetailSettings userDetailSettings = DetailSettingsHelper.GetSettings(textNote);

            // For super sketch notes, the settings are rescaled on a local copy by the inverse of
            // the dimension scale, so the shared settings object is not altered. With a scale of
            // 2, every gap and length is halved.
            if ((textNote is ISSNote) && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                double scaleBy = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(dimPresentation);
                UserDetailSettings localCopy = userDetailSettings.CreateLocalCopy();
                localCopy.Rescale(1 / scaleBy);
                userDetailSettings = localCopy;
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    IPlane superSketchRotatedFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(dimPresentation);
                    // Keeps the plane origin and takes only the X and Y axes of the view-aligned
                    // frame, so horizontal text and shoulders line up with the view.
                    plane = new Plane(plane.Origin, superSketchRotatedFrame.DirX, superSketchRotatedFrame.DirY);
                }
            }
            double extensionLineGap = userDetailSettings.ExtensionLineGap;
            double extensionLineExtend = userDetailSettings.ExtensionLineExtend;

            double shoulderLength = userDetailSettings.DefaultLeaderShoulderLength;
            double dimExtend = userDetailSettings.DimensionLineExtend;
            // When there is no tolerance or the note is a datum symbol, the gap between the leader
            // and the text box is zero.
            double leaderTextGap = dimensionTolerance.Type == DimensionToleranceType.None || textNote.IsDatumSymbol ? 0.0 : userDetailSettings.LeaderTextBoxGap;
            // Arrow1 values feed the variables named AtEnd but are drawn at the arc start, and
            // Arrow2 values feed the AtStart variables drawn at the arc end (see the two
            // TryCreateAddArrowHeadDisplay calls).
            LeaderTerminatorFillStyle leaderTerminatorAtEndStyle = dimPresentation.Arrow1EffectiveFillStyle;
            LeaderTerminatorShape leaderTerminatorAtEndShape = dimPresentation.Arrow1EffectiveShape;
            LeaderTerminatorFillStyle leaderTerminatorAtStartStyle = dimPresentation.Arrow2EffectiveFillStyle;
            LeaderTerminatorShape leaderTerminatorAtStartShape = dimPresentation.Arrow2EffectiveShape;
            double arrowLength1 = dimPresentation.Arrow1EffectiveLength;
            double arrowWidth1 = dimPresentation.Arrow1EffectiveWidth;
            double arrowLength2 = dimPresentation.Arrow2EffectiveLength;
            double arrowWidth2 = dimPresentation.Arrow2EffectiveWidth;
            // The larger arrow length drives the Auto shoulder tests (three arrow lengths must
            // fit) and the Asin domain guard for the arrowhead trims.
            double maximumArrowLength = Math.Max(arrowLength1, arrowLength2);
            bool isDimtextHorizontal = userDetailSettings.DimensionTextIsHorizontal;
            TextSideConnectPointLocation textSideConnectPointLocation = (TextSideConnectPointLocation)userDetailSettings.DefaultDimensionTextLocation;
            // Text anchored at a bottom corner is treated as sitting on the dimension line. This
            // flag zeroes the leader gap, widens the extension arc by the text chord, and skips
            // text trimming for aligned text.
            bool shouldAddDimText = textSideConnectPointLocation == TextSideConnectPointLocation.BottomLeft ||
                textSideConnectPointLocation == TextSideConnectPointLocation.BottomRight;

            // The 0.35 offset applies only when a tolerance is shown and the text is not bottom
            // anchored. It is passed to TrimDimensionCurveByText in the proportion mode.
            double fullToleranceTextOffset = shouldAddDimText || dimensionTolerance.Type == DimensionToleranceType.None ? 0.0 : 0.35;

            // Aligned (non-horizontal) text never gets a shoulder. In both branches,
            // bottom-anchored text gets no leader gap.
            if (!isDimtextHorizontal)
            {
                shoulderLength = 0;
                if (shouldAddDimText)
                {
                    leaderTextGap = 0;
                }
            }
            else if (shouldAddDimText)
            {
                leaderTextGap = 0;
            }

            // Maps model points into the plane's own coordinates so X and Y offsets of the text
            // box can be applied directly. The matrix's Inverse maps the result back into the
            // model.
            Matrix applyPlaneMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
            bool isTextVertical = false;
            double textRotationAngle = 0.0;
            double xOffsetFromCorner = 0.0;

            // Moves the start point along its extension direction by orthoDistance to reach the
            // arc. For example, start (10,0,0), direction +X and distance 5 give (15,0,0). The
            // distance from the center to this point is the radius used for every length-to-angle
            // conversion below.
            Point3D startExtPointAtExtensionLine = startPoint + orthoDistance * startExtDirection;
            Vector radVectorAtStartExtensionLine = startExtPointAtExtensionLine - centerPoint;
            double radiusAtStartExtensionLine = radVectorAtStartExtensionLine.Magnitude;

            // Sweeps from the start arc point to the end point, moved by the same orthoDistance,
            // around workPlane.DirZ. Everything after this depends on the arc, so a failed
            // construction ends the method.
            Arc arc = ArcFactory.CreateSweepArc(centerPoint, startExtPointAtExtensionLine, endPoint + orthoDistance * endExtDirection, false, workPlane.DirZ) as Arc;
            if (arc == null)
            {
                currentLeaderTerminatorPosition = null;
                return;
            }
            // The arc's actual end point is used from here on as the end terminator and end
            // extension point. It may differ from endPoint + orthoDistance * endExtDirection.
            Point3D tempEndPointArc = arc.EndPoint;

            // Both normals are flipped so they point from the measured point toward the arc. The
            // start normal uses the sign of orthoDistance. The end normal uses the sign of the
            // projection of (arc end − endPoint) onto the end direction.
            Direction startArcNormDir = Accuracy.LengthIsNegative(orthoDistance) ? -startExtDirection : startExtDirection;
            Direction endArcNormDir = Accuracy.LengthIsNegative(Vector.Dot(endExtDirection, tempEndPointArc - endPoint)) ? -endExtDirection : endExtDirection;

            // shoulderPoint1 marks text placed past the arc end and shoulderPoint2 marks text
            // placed before the arc start. Which one is set decides which arcs and shoulder line
            // the non-proportion branch draws.
            Point3D? shoulderPoint1 = null;
            Point3D? shoulderPoint2 = null;

            #region Compute text box transform
            double annotationScale = textNote.TransformToModelScale;
            // The note's text is measured in its own units; scaling by TransformToModelScale gives
            // model lengths. For example, an intrinsic width of 20 at scale 0.5 gives a box 10
            // wide.
            Matrix textBoxTransform = Matrix.CreateScaleAboutPoint(annotationScale, Point3D.Origin);
            double textBoxWidth = textNote.NoteText.IntrinsicWidth * annotationScale;
            double textBoxHeight = textNote.NoteText.Height * annotationScale;
            // A nominal text box replaces the measured height with GetNominalTextHeight, so the
            // box height stays the same whatever characters the text holds.
            if (useNominalTextBox)
                textBoxHeight = GetNominalTextHeight(textNote) * annotationScale;
            Point3D textLeftConnectPoint = textBoxTransform * GetLeftConnectPoint(textNote.NoteText, textSideConnectPointLocation);
            Point3D textRightConnectPoint = textBoxTransform * GetRightConnectPoint(textNote.NoteText, textSideConnectPointLocation);
            // The right margin is the distance between the two scaled side connect points. The
            // right-shoulder placement and the bottom-anchored Auto shoulder test use it.
            double textBoxRightMargin = (textRightConnectPoint - textLeftConnectPoint).Magnitude;
            double textBoxDimOffset = GetTextTopToDimensionLineDistance(shouldAddDimText, textNote, textLeftConnectPoint, dimensionTolerance, useNominalTextBox);
            #endregion Compute text box transform

            #region Create TextBox
            Point3D tempEndPointExt;
            Point3D shiftedDimOrigin;
            if (isDimtextHorizontal) // dimension or tolerance (or both) displayed horizontally.
            {
                Point3D normTextBoxOrigin;
                // User specified Default Dimension Text.
                if (textPointProportion.HasValue)
                {
                    // Proportion mode puts the text anchor at that fraction of the arc's parameter
                    // range (0.5 is the middle). The box origin is then moved left by half its
                    // width, so the box is centered over the point horizontally.
                    tempEndPointExt = arc.EvalProportion(textPointProportion.Value).Point;
                    normTextBoxOrigin = applyPlaneMatrix * tempEndPointExt;
                    normTextBoxOrigin.X -= textBoxWidth / 2;
                }
                // Extension option
                else if (textExtension > 0)
                {
                    // Extends the arc past its end by textExtension in parameter (angle) terms and
                    // anchors the text at the new end point.
                    tempEndPointExt = Arc.Create(arc, new Interval(arc.Interval.End, arc.Interval.End + textExtension.Value)).EndPoint;
                    normTextBoxOrigin = applyPlaneMatrix * tempEndPointExt;
                    double offsetX = 0.0;
                    Point3D? centerShoulderPoint1 = null;
                    // A non-negative projection onto plane X means the anchor lies to the right of
                    // the center. The text then goes further right with its shoulder on its left
                    // side. Otherwise the text goes left with the shoulder on its right. The side
                    // chosen here is reported as the default shoulder position.
                    if (Vector.Dot(tempEndPointExt - centerPoint, plane.DirX) >= 0)
                    {
                        centerShoulderPoint1 = tempEndPointExt + (shoulderLength + textLeftConnectPoint.X) * plane.DirX;
                        offsetX = normTextBoxOrigin.X + shoulderLength + leaderTextGap;
                        defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                    }
                    else
                    {
                        centerShoulderPoint1 = tempEndPointExt - (textBoxWidth - textBoxRightMargin + shoulderLength - textLeftConnectPoint.X) * plane.DirX;
                        offsetX = normTextBoxOrigin.X - (shoulderLength + leaderTextGap + textBoxWidth);
                        defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                    }


                    // A caller-supplied shoulderData overrides the default side and length. Center
                    // puts the box centered on the anchor, with the vertical offset equal to half
                    // the box height. Left and Right use the supplied shoulder length instead of
                    // DefaultLeaderShoulderLength.
                    if (shoulderData != null)
                    {
                        if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                        {
                            normTextBoxOrigin.X -= textBoxWidth / 2;
                            textBoxDimOffset = textBoxHeight / 2;
                            shoulderPoint1 = tempEndPointExt - (textBoxWidth / 2) * plane.DirX + (textBoxHeight / 2) * plane.DirY;
                        }
                        else if(shoulderData.Value.Position == DimensionShoulderPosition.Left)
                        {
                            shoulderPoint1 = tempEndPointExt + (shoulderData.Value.Length + textLeftConnectPoint.X) * plane.DirX;
                            normTextBoxOrigin.X = normTextBoxOrigin.X + (shoulderData.Value.Length + leaderTextGap);
                        }
                        else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                        {
                            shoulderPoint1 = tempEndPointExt - (shoulderData.Value.Length - textLeftConnectPoint.X) * plane.DirX;
                            normTextBoxOrigin.X = normTextBoxOrigin.X - (shoulderData.Value.Length + leaderTextGap + textBoxRightMargin);
                        }
                    }
                    else
                    {
                        // Without shoulderData, the side-based shoulder point and box X computed
                        // above are used unchanged.
                        shoulderPoint1 = centerShoulderPoint1;
                        normTextBoxOrigin.X = offsetX;
                    }
                }
                // showing leader tag
                else
                {
                    // Leader tag mode handles a zero or negative extension. The interval runs from
                    // Start + textExtension up to Start, so the arc is extended backwards before
                    // its start and the text is anchored at the new start point.
                    tempEndPointExt = Arc.Create(arc, new Interval(arc.Interval.Start + textExtension.Value, arc.Interval.Start)).StartPoint;
                    normTextBoxOrigin = applyPlaneMatrix * tempEndPointExt;
                    double offsetX = 0.0;
                    Point3D? shoulderPoint = null;
                    if (Vector.Dot(tempEndPointExt - centerPoint, plane.DirX) >= 0)
                    {
                        shoulderPoint = tempEndPointExt + (shoulderLength + textLeftConnectPoint.X) * plane.DirX;
                        offsetX = normTextBoxOrigin.X + shoulderLength + leaderTextGap;
                        defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                    }
                    else
                    {
                        shoulderPoint = tempEndPointExt - (textBoxWidth - textBoxRightMargin + shoulderLength - textLeftConnectPoint.X) * plane.DirX;
                        offsetX = normTextBoxOrigin.X - (shoulderLength + leaderTextGap + textBoxWidth);
                        defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                    }

                    // The same override rules as in the extension branch apply, but the result
                    // goes to shoulderPoint2 to mark that the text sits before the arc start.
                    if (shoulderData != null)
                    {
                        if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                        {
                            normTextBoxOrigin.X -= textBoxWidth / 2;
                            textBoxDimOffset = textBoxHeight / 2;
                            shoulderPoint2 = tempEndPointExt - (textBoxWidth / 2) * plane.DirX + (textBoxHeight / 2) * plane.DirY;
                        }
                        else if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                        {
                            shoulderPoint2 = tempEndPointExt + (shoulderData.Value.Length + textLeftConnectPoint.X) * plane.DirX;
                            normTextBoxOrigin.X = normTextBoxOrigin.X + (shoulderData.Value.Length + leaderTextGap);
                        }
                        else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                        {
                            shoulderPoint2 = tempEndPointExt - (shoulderData.Value.Length - textLeftConnectPoint.X) * plane.DirX;
                            normTextBoxOrigin.X = normTextBoxOrigin.X - (shoulderData.Value.Length + leaderTextGap + textBoxRightMargin);
                        }
                    }
                    else
                    {
                        shoulderPoint2 = shoulderPoint;
                        normTextBoxOrigin.X = offsetX;
                    }
                }

                // working on normalized frame.
                normTextBoxOrigin.Y += textBoxDimOffset;
                // The Y offset is added in plane coordinates, so the box is raised along
                // plane.DirY. The point is then mapped back into the model to become the text
                // origin.
                shiftedDimOrigin = applyPlaneMatrix.Inverse * normTextBoxOrigin;
            }
            // Dimension is displayed in Align with dimension line mode (angled) 
            else
            {
                // User specified Default Dimension Text.
                if (textPointProportion.HasValue)
                {
                    tempEndPointExt = arc.EvalProportion(textPointProportion.Value).Point;
                    // The arc tangent at the text point sets the text rotation, so aligned text
                    // follows the arc. GetTextAngle also reports whether the result counts as
                    // vertical.
                    Direction outNormal = arc.EvalProportion(textPointProportion.Value).Tangent;
                    // textRotationAngle computed here based on Y axis of the note wrt normalized Y axis
                    textRotationAngle = GetTextAngle(isDimtextHorizontal, outNormal, out isTextVertical);
                    // textBoxWidth is computed using note.NoteText.IntrinsicWidth computation which is always horizontal.
                    xOffsetFromCorner = (textBoxWidth / 2);
                    // Get the text box center offset from the center.
                    Point3D rotCenterOffsetFromOrigin = (tempEndPointExt) - xOffsetFromCorner * plane.DirX + textBoxDimOffset * plane.DirY;
                    // first anchoring and then applying textRotationAngle making the whole text box rotate around 
                    // the text center.
                    shiftedDimOrigin = rotCenterOffsetFromOrigin;
                }
                // Extension option
                else
                {
                    double angleOffset = 0.0;
                    // For bottom-anchored text, the extension also covers the angle the text box
                    // spans as a chord: 2·asin(w/2r). For w=4 and r=10 that is 2·asin(0.2) ≈ 0.403
                    // rad. The ≤ 1 test keeps Asin in its domain, so a box wider than the diameter
                    // adds no offset.
                    if (shouldAddDimText && textBoxWidth / 2 / arc.Radius <= 1)
                    {
                        angleOffset = 2 * AngleHelper.Asin(textBoxWidth / 2 / arc.Radius);
                    }

                    if (textExtension > 0)
                    {
                        // The extended piece spans textExtension + angleOffset past the arc end.
                        // The proportion places the text point half a chord angle short of that
                        // end. For an extension of 0.3 and an offset of 0.4, the span is 0.7 and
                        // the proportion is 0.5/0.7 ≈ 0.714.
                        ITrimmedCurve arcEx = Arc.Create(arc, new Interval(arc.Interval.End, arc.Interval.End + textExtension.Value + angleOffset));
                        tempEndPointExt = arcEx.EndPoint;
                        shoulderPoint1 = arcEx.EndPoint;
                        double proportion = (textExtension.Value + angleOffset / 2) / arcEx.Interval.Span;
                        Point3D textPointArc = arcEx.EvalProportion(proportion).Point;
                        Direction outNormal = arcEx.EvalProportion(proportion).Tangent;
                        // textRotationAngle computed here based on Y axis of the note wrt normalized Y axis
                        textRotationAngle = GetTextAngle(isDimtextHorizontal, outNormal, out isTextVertical);
                        // textBoxWidth is computed using note.NoteText.IntrinsicWidth computation which is always horizontal.
                        xOffsetFromCorner = 0.0;
                        // The corner offset is subtracted along plane X from the text point. Half
                        // the width centers bottom-anchored text on the point, and the full width
                        // puts the box's far side on it. Zero leaves the box corner on the point.
                        if (shouldAddDimText)
                        {
                            xOffsetFromCorner = textBoxWidth / 2;
                        }
                        else if (isTextVertical && textExtension > 0)
                        {
                            xOffsetFromCorner = textBoxWidth;
                        }
                        else if (!isTextVertical && textExtension < 0)
                        {
                            xOffsetFromCorner = textBoxWidth;
                        }
                        // Get the text box center offset from the center.
                        Point3D rotCenterOffsetFromOrigin = (textPointArc) - xOffsetFromCorner * plane.DirX + textBoxDimOffset * plane.DirY;
                        // first anchoring and then applying textRotationAngle making the whole text box rotate around 
                        // the text center.
                        shiftedDimOrigin = rotCenterOffsetFromOrigin;
                    }
                    else
                    {
                        // Mirror of the branch above for text before the arc start. The piece runs
                        // from Start + textExtension − angleOffset to Start, and the text point
                        // sits half the chord angle from the piece's start.
                        ITrimmedCurve arcEx = Arc.Create(arc, new Interval(arc.Interval.Start + textExtension.Value - angleOffset, arc.Interval.Start));
                        tempEndPointExt = arcEx.StartPoint;
                        shoulderPoint2 = arcEx.StartPoint;
                        double proportion = (angleOffset / 2) / arcEx.Interval.Span;
                        Point3D textPointArc = arcEx.EvalProportion(proportion).Point;
                        Direction outNormal = arcEx.EvalProportion(proportion).Tangent;
                        // textRotationAngle computed here based on Y axis of the note wrt normalized Y axis
                        textRotationAngle = GetTextAngle(isDimtextHorizontal, outNormal, out isTextVertical);
                        // textBoxWidth is computed using note.NoteText.IntrinsicWidth computation which is always horizontal.
                        xOffsetFromCorner = 0.0;
                        if (shouldAddDimText)
                        {
                            xOffsetFromCorner = textBoxWidth / 2;
                        }
                        else if (isTextVertical && textExtension > 0)
                        {
                            xOffsetFromCorner = textBoxWidth;
                        }
                        else if (!isTextVertical && textExtension < 0)
                        {
                            xOffsetFromCorner = textBoxWidth;
                        }
                        // Get the text box center offset from the center.
                        Point3D rotCenterOffsetFromOrigin = (textPointArc)
                            - xOffsetFromCorner * plane.DirX + textBoxDimOffset * plane.DirY;
                        // first anchoring and then applying textRotationAngle making the whole text box rotate around 
                        // the text center.
                        shiftedDimOrigin = rotCenterOffsetFromOrigin;
                    }

                }
            }
            #endregion Create TextBox


            Point3D? trimPoint1 = null;
            Point3D? trimPoint2 = null;
            ICurveEvaluation gapPEv2 = null;
            ICurveEvaluation gapPEv3 = null;

            // The text box frame is built at the computed origin and scaled by the annotation
            // scale. TrimDimensionCurveByRectangle uses it to set trimPoint1 and trimPoint2, and
            // the second Auto shoulder test reads them before any later trim overwrites them.
            IFrame shiftedTextBoxPlaneFrame = new Frame(shiftedDimOrigin, plane.DirX, plane.DirY);
            Matrix textBoxMatrix = Matrix.CreateScaleAboutPoint(
                textNote.TransformToModelScale, shiftedTextBoxPlaneFrame.Origin) * Matrix.CreateTransformToFrame(shiftedTextBoxPlaneFrame);

            TrimDimensionCurveByRectangle(arc, textNote, textBoxMatrix, out trimPoint1, out trimPoint2, out gapPEv2, out gapPEv3);

            #region Reset Dims Properties

            // These are placeholders; every branch below assigns all four extension points before
            // they are used.
            Point3D extPoint1 = Point3D.Origin;
            Point3D extPoint2 = Point3D.Origin;
            Point3D extPoint3 = Point3D.Origin;
            Point3D extPoint4 = Point3D.Origin;
            #endregion Reset Dims Properties

            #region Extension lines
            // Extension 1

            if (useR1StartOffsetrendering)
            {
                if (!startExtensionLineOffset.HasValue)
                {
                    // Without an explicit offset, the start extension line begins one
                    // extensionLineGap from the measured point toward the arc. It ends
                    // extensionLineExtend beyond the arc point.
                    extPoint1 = startPoint + extensionLineGap * startArcNormDir;
                    extPoint2 = startExtPointAtExtensionLine + extensionLineExtend * startArcNormDir;
                }
                else
                {
                    extPoint1 = startPoint + startExtensionLineOffset.Value * startArcNormDir;
                    extPoint2 = startExtPointAtExtensionLine + extensionLineExtend * startArcNormDir;
                }
            }
            else
            {
                if (!startExtensionLineOffsetR2.HasValue)
                {
                    // When the measured point already lies on the arc, the extension line
                    // collapses to that single point and no gap or overshoot is applied.
                    if (startPoint == startExtPointAtExtensionLine)
                    {
                        extPoint1 = startPoint;
                        extPoint2 = startExtPointAtExtensionLine;
                    }
                    else
                    {
                        Vector tempVector = startPoint - startExtPointAtExtensionLine;
                        // If the arc point is closer to the measured point than the gap, the line
                        // starts at the arc point instead. For example, with a gap of 1 and a
                        // distance of 0.5, only the overshoot beyond the arc is drawn.
                        if (tempVector.Magnitude < extensionLineGap)
                        {
                            extPoint1 = startExtPointAtExtensionLine;
                        }
                        else
                        {
                            extPoint1 = startPoint + extensionLineGap * startArcNormDir;
                        }
                        extPoint2 = startExtPointAtExtensionLine + extensionLineExtend * startArcNormDir;

                    }
                }
                else
                {
                    // The relative offset is converted into a parameter on the start extension
                    // line within startExtensionInterval, and the line is evaluated there.
                    double? offset = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(startExtensionInterval, startExtensionLineOffsetR2.Value);

                    extPoint1 = startExtensionLine.Evaluate(offset.Value).Point;
                    extPoint2 = startExtPointAtExtensionLine + extensionLineExtend * startArcNormDir;
                    Vector tempVector = extPoint1 - extPoint2;
                    Direction dir = tempVector.Direction;
                    // A zero or same-direction vector from the overshoot end to the offset point
                    // means the offset point lies at or past the overshoot. The overshoot is then
                    // flipped to the other side of the arc point.
                    if (dir.IsZero || dir.IsSameAs(startArcNormDir))
                    {
                        extPoint2 = startExtPointAtExtensionLine - extensionLineExtend * startArcNormDir;
                    }
                    // Checking if start extension line will cross the ext line dir, to maintain
                    // consistency during offsetting start extension line.
                    else
                    {
                        LineSegment yy = new LineSegment(extPoint1, extPoint2);
                        // If the segment between the offset point and the overshoot end does not
                        // contain the arc point, the overshoot is flipped as well. This keeps the
                        // arc point on the drawn segment.
                        if (!yy.ContainsPoint(startExtPointAtExtensionLine))
                        {
                            extPoint2 = startExtPointAtExtensionLine - extensionLineExtend * startArcNormDir;
                        }
                    }
                }
            }
            Point3D[] points1 = new Point3D[] { extPoint1, extPoint2 };
            // Each extension line is added once to its own chain collection and again, below, to
            // the general lineChains.
            startExtensionLineChain.Add(points1);
            // Extension 2

            if (useR1EndOffsetrendering)
            {
                // The end extension line follows the same rules as the start one, using the actual
                // arc end point and endArcNormDir.
                if (!endExtensionLineOffset.HasValue)
                {
                    extPoint3 = endPoint + extensionLineGap * endArcNormDir;
                    extPoint4 = tempEndPointArc + extensionLineExtend * endArcNormDir;
                }
                else
                {
                    extPoint3 = endPoint + endExtensionLineOffset.Value * endArcNormDir;
                    extPoint4 = tempEndPointArc + extensionLineExtend * endArcNormDir;
                }
            }
            else
            {
                if (!endExtensionLineOffsetR2.HasValue)
                {
                    if (endPoint == tempEndPointArc)
                    {
                        extPoint3 = endPoint;
                        extPoint4 = tempEndPointArc;
                    }
                    else
                    {
                        Vector tempVector = endPoint - tempEndPointArc;
                        if (tempVector.Magnitude < extensionLineGap)
                        {
                            extPoint3 = tempEndPointArc;
                        }
                        else
                        {
                            extPoint3 = endPoint + extensionLineGap * endArcNormDir;
                        }

                        extPoint4 = tempEndPointArc + extensionLineExtend * endArcNormDir;
                    }
                }
                else
                {
                    double? offset = SymmetricIntervalOffset.ConvertRelativeOffsetToParameter(endExtensionInterval, endExtensionLineOffsetR2.Value);
                    extPoint3 = endExtensionLine.Evaluate(offset.Value).Point;
                    extPoint4 = tempEndPointArc + extensionLineExtend * endArcNormDir;
                    Vector tempVector = extPoint3 - extPoint4;
                    Direction dir = tempVector.Direction;
                    // As on the start side, the overshoot is flipped when the offset end point
                    // lies at or past it, or when the segment would miss the arc end point.
                    if (dir.IsZero || dir.IsSameAs(endArcNormDir))
                    {
                        extPoint4 = tempEndPointArc - extensionLineExtend * endArcNormDir;
                    }
                    else
                    {
                        LineSegment yy = new LineSegment(extPoint3, extPoint4);
                        if (!yy.ContainsPoint(tempEndPointArc))
                        {
                            extPoint4 = tempEndPointArc - extensionLineExtend * endArcNormDir;
                        }
                    }
                }
            }

            Point3D[] points2 = new Point3D[] { extPoint3, extPoint4 };
            endExtensionLineChain.Add(points2);

            // this is used to render ExtensionLine input for R1.
            // due to backward compatibility, below rendering should be same as R1's representation 
            // using ExtensionLineInput.
            const int NumPoints = 5;
            // The extension lines are added to lineChains before any dimension arc or shoulder
            // line, so they come first in that collection.
            lineChains.Add(new Point3D[] { extPoint1, extPoint2 });
            lineChains.Add(new Point3D[] { extPoint3, extPoint4 });
            #endregion Extension lines

            #region Leaders
            // Outside and Auto start with the arrows inside the arc pointing out toward the
            // extension lines, and Center starts with them outside. The Auto shoulder branch may
            // still change this before the arrowheads are built.
            bool processAddLeader;
            // Create the normal arc for the dimension value...

            if (leaderTerminatorPosition == LeaderTerminatorPosition.Outside)
            {
                processAddLeader = true;
            }
            else if (leaderTerminatorPosition == LeaderTerminatorPosition.Center)
            {
                processAddLeader = false;
            }
            else // Auto
            {
                processAddLeader = true;  // Default
            }

            #region Shoulder
            // Text box and leader case
            if (textPointProportion != null)
            {
                if (leaderTerminatorPosition == LeaderTerminatorPosition.Auto)
                {
                    // Testing the angle / size of arc and use shoulder
                    if (isDimtextHorizontal && arc.Interval.End < Math.PI / 2 && arc.Length < 3 * maximumArrowLength)
                    {
                        // use shoulder
                        double arcCircleLength = 2 * Math.PI * radiusAtStartExtensionLine;
                        // dimExtend is converted to an angle as 2π·dimExtend / circumference,
                        // which equals dimExtend / r. For r=10 and dimExtend=2 that is 0.2 rad.
                        // The guard keeps this angle below π.
                        if (arcCircleLength > 2 * dimExtend)
                        {
                            ITrimmedCurve backArc = Arc.Create(arc,
                                new Interval(arc.Interval.Start - 2 * Math.PI * dimExtend / arcCircleLength, arc.Interval.Start));
                            ITrimmedCurve frontArc = Arc.Create(arc,
                                new Interval(arc.Interval.End, arc.Interval.End + 2 * Math.PI * dimExtend / arcCircleLength));
                            trimPoint1 = frontArc.EndPoint + (shoulderLength + textLeftConnectPoint.X) * plane.DirX;
                            Point3D[] points3 = new[] { frontArc.EndPoint, trimPoint1.Value };
                            lineChains.Add(points3);
                            // The text origin is placed one leader gap past the shoulder end and
                            // raised by the box offset. It is passed with zero rotation and
                            // offsets, so the text stays horizontal.
                            shiftedDimOrigin = trimPoint1.Value + (leaderTextGap - textLeftConnectPoint.X) * plane.DirX +
                              textBoxDimOffset * plane.DirY;
                            SetShiftedOrigin(textNote, plane, shiftedDimOrigin, 0.0, 0.0,
                                0.0, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                            dimensionCurveArcs.Add(backArc);
                            dimensionCurveArcs.Add(frontArc);
                            processAddLeader = false;
                        }
                    }
                    else if (isDimtextHorizontal && arc.Interval.End < Math.PI / 2 &&
                        ((!shouldAddDimText && (trimPoint1 == null || trimPoint2 == null || (trimPoint2.Value - trimPoint1.Value).Magnitude + 3 * maximumArrowLength > arc.Length))
                        || (shouldAddDimText && textBoxRightMargin + 3 * maximumArrowLength > arc.Length)))
                    {
                        // use shoulder
                        double arcCircleLength = 2 * Math.PI * radiusAtStartExtensionLine;
                        if (arcCircleLength > 2 * dimExtend)
                        {
                            dimensionCurveArcs.Add(arc);
                            ITrimmedCurve frontArc = Arc.Create(arc,
                                new Interval(arc.Interval.End, arc.Interval.End + 2 * Math.PI * dimExtend / arcCircleLength));
                            trimPoint1 = frontArc.EndPoint + (shoulderLength + textLeftConnectPoint.X) * plane.DirX;
                            Point3D[] points3 = new[] { frontArc.EndPoint, trimPoint1.Value };
                            lineChains.Add(points3);
                            shiftedDimOrigin = trimPoint1.Value + (leaderTextGap - textLeftConnectPoint.X) * plane.DirX +
                              textBoxDimOffset * plane.DirY;
                            SetShiftedOrigin(textNote, plane, shiftedDimOrigin, 0.0, 0.0,
                                0.0, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                            dimensionCurveArcs.Add(frontArc);
                            processAddLeader = true;
                        }
                    }
                    else
                    {
                        // Default Auto placement: the text keeps its computed origin, rotation and
                        // corner offset, and the arc is split around it.
                        SetShiftedOrigin(textNote, plane, shiftedDimOrigin, textRotationAngle, xOffsetFromCorner,
                            -textBoxDimOffset, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                        // Bottom-anchored aligned text sits on the line, so the arc is not trimmed
                        // and stays whole. Otherwise TrimDimensionCurveByText overwrites both trim
                        // points.
                        if ((shouldAddDimText) && !isDimtextHorizontal)
                        {
                            trimPoint2 = null;
                            trimPoint1 = null;
                        }
                        else
                        {
                            TrimDimensionCurveByText(arc, textNote, dimensionTolerance.Type, fullToleranceTextOffset, out trimPoint1, out trimPoint2);
                        }
                        if (trimPoint1 != null)
                        {
                            // The arc is split into start → trimPoint1 and trimPoint2 → end.
                            // Either piece is skipped when its trim point is missing, and the full
                            // arc is used only when both are missing.
                            Arc dimCurveArc = new Arc(centerPoint, startExtPointAtExtensionLine, trimPoint1.Value, workPlane.DirZ);
                            dimensionCurveArcs.Add(dimCurveArc);
                        }
                        if (trimPoint2 != null)
                        {
                            Arc dimCurveArc = new Arc(centerPoint, trimPoint2.Value, tempEndPointArc, workPlane.DirZ);
                            dimensionCurveArcs.Add(dimCurveArc);
                        }
                        if (trimPoint1 == null && trimPoint2 == null)
                        {
                            dimensionCurveArcs.Add(arc);
                        }
                        processAddLeader = true;

                    }
                } // Auto
                else
                {
                    SetShiftedOrigin(textNote, plane, shiftedDimOrigin, textRotationAngle, xOffsetFromCorner,
                        -textBoxDimOffset, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                    // Outside, or an enforced dimension line, splits the arc around the text the
                    // same way. Center alone draws no main arc here.
                    if (leaderTerminatorPosition == LeaderTerminatorPosition.Outside ||
                        (enforceDimensionLine != null && enforceDimensionLine.Value == true))
                    {
                        if (shouldAddDimText && !isDimtextHorizontal)
                        {
                            trimPoint2 = null;
                            trimPoint1 = null;
                        }
                        else
                        {
                            TrimDimensionCurveByText(arc, textNote, dimensionTolerance.Type, fullToleranceTextOffset, out trimPoint1, out trimPoint2);
                        }
                        if (trimPoint1 != null)
                        {
                            Arc dimCurveArc = new Arc(centerPoint, startExtPointAtExtensionLine, trimPoint1.Value, workPlane.DirZ);
                            dimensionCurveArcs.Add(dimCurveArc);
                        }
                        if (trimPoint2 != null)
                        {
                            Arc dimCurveArc = new Arc(centerPoint, trimPoint2.Value, tempEndPointArc, workPlane.DirZ);
                            dimensionCurveArcs.Add(dimCurveArc);
                        }
                        if (trimPoint1 == null && trimPoint2 == null)
                        {
                            dimensionCurveArcs.Add(arc);
                        }
                    }
                    // Center adds short arcs of dimExtend length beyond both ends of the arc. The
                    // arrows there point inward from outside.
                    if (leaderTerminatorPosition == LeaderTerminatorPosition.Center)
                    {
                        double arcCircleLength = 2 * Math.PI * radiusAtStartExtensionLine;
                        ITrimmedCurve frontArc = Arc.Create(arc,
                            new Interval(arc.Interval.Start - 2 * Math.PI * dimExtend / arcCircleLength, arc.Interval.Start));
                        ITrimmedCurve backArc = Arc.Create(arc,
                            new Interval(arc.Interval.End, arc.Interval.End + 2 * Math.PI * dimExtend / arcCircleLength));
                        dimensionCurveArcs.Add(frontArc);
                        dimensionCurveArcs.Add(backArc);
                    }
                }
            }
            else
            {
                // Extension and leader tag modes: the text is already placed beyond an arc end,
                // and tempEndArcPoint defaults to that text anchor.
                SetShiftedOrigin(textNote, plane, shiftedDimOrigin, textRotationAngle, xOffsetFromCorner,
                    -textBoxDimOffset, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
                Point3D tempEndArcPoint = tempEndPointExt;
                if (leaderTerminatorPosition != LeaderTerminatorPosition.Center)
                {
                    // With a centered shoulder, an arc from the arc start to the anchor (or from
                    // the anchor to the arc end) is trimmed by the text. The first trim point
                    // found becomes the end of the arc that reaches toward the text.
                    if (shoulderData != null && (shoulderData.Value.Position == DimensionShoulderPosition.Center))
                    {
                        Point3D startArcPoint = shoulderPoint1 != null ? startExtPointAtExtensionLine : tempEndPointExt;
                        Point3D tempEndArcPoint1 = shoulderPoint1 != null ? tempEndPointExt : tempEndPointArc;
                        Arc gapArccenter = new Arc(centerPoint, startArcPoint, tempEndArcPoint1, workPlane.DirZ);
                        Point3D? gapPoint1 = null;
                        Point3D? gapPoint2 = null;
                        if (shouldAddDimText && !isDimtextHorizontal)
                        {
                            gapPoint2 = null;
                            gapPoint1 = null;
                        }
                        else
                        {
                            TrimDimensionCurveByText(gapArccenter, textNote, dimensionTolerance.Type, 0.0, out gapPoint1, out gapPoint2);
                        }
                        if (gapPoint1 != null)
                        {
                            tempEndArcPoint = gapPoint1.Value;
                        }
                        else if (gapPoint2 != null)
                        {
                            tempEndArcPoint = gapPoint2.Value;
                        }
                    }
                    // An enforced dimension line adds the full arc even though the pieces below
                    // also cover it.
                    if (enforceDimensionLine != null && enforceDimensionLine.Value == true)
                        dimensionCurveArcs.Add(arc);
                    // Text past the end: one arc covers the dimension and a second continues from
                    // the arc end to the text point. A shoulder line joins the shoulder point to
                    // the anchor unless the shoulder is centered.
                    if (shoulderPoint1 != null)
                    {
                        Arc outerArc = new Arc(centerPoint, startExtPointAtExtensionLine, tempEndPointArc, workPlane.DirZ);
                        Arc innerArc = new Arc(centerPoint, tempEndPointArc, tempEndArcPoint, workPlane.DirZ);
                        dimensionCurveArcs.Add(outerArc);
                        dimensionCurveArcs.Add(innerArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                            lineChains.Add(new Point3D[] { shoulderPoint1.Value, tempEndPointExt });
                    }

                    // Text before the start: the arcs run from the text point to the start and
                    // then over the dimension itself, with the matching shoulder line.
                    if (shoulderPoint2 != null)
                    {
                        Arc outerArc = new Arc(centerPoint, tempEndArcPoint, startExtPointAtExtensionLine, workPlane.DirZ);
                        Arc innerArc = new Arc(centerPoint, startExtPointAtExtensionLine, tempEndPointArc, workPlane.DirZ);
                        dimensionCurveArcs.Add(outerArc);
                        dimensionCurveArcs.Add(innerArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                            lineChains.Add(new Point3D[] { shoulderPoint2.Value, tempEndPointExt });
                    }
                }
                else
                {
                    // With Center terminators, the main arc is not redrawn. Only the piece
                    // reaching the text is drawn, plus a dimExtend stub beyond the opposite end
                    // for the outside arrow.
                    if (shoulderData != null)
                    {
                        if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                        {
                            Point3D startArcPoint = shoulderPoint1 != null ? tempEndPointArc : tempEndPointExt;
                            Point3D tempEndArcPoint1 = shoulderPoint1 != null ? tempEndPointExt : startExtPointAtExtensionLine;
                            Arc gapArccenter = new Arc(centerPoint, startArcPoint, tempEndArcPoint1, workPlane.DirZ);
                            Point3D? gapPoint1 = null;
                            Point3D? gapPoint2 = null;

                            if (shouldAddDimText && !isDimtextHorizontal)
                            {
                                gapPoint2 = null;
                                gapPoint1 = null;
                            }
                            else
                            {
                                TrimDimensionCurveByText(gapArccenter, textNote, dimensionTolerance.Type, 0.0, out gapPoint1, out gapPoint2);
                            }
                            if (gapPoint1 != null)
                            {
                                tempEndArcPoint = gapPoint1.Value;
                            }
                            else if (gapPoint2 != null)
                            {
                                tempEndArcPoint = gapPoint2.Value;
                            }
                        }
                    }
                    if (enforceDimensionLine != null && enforceDimensionLine.Value == true)
                        dimensionCurveArcs.Add(arc);
                    double arcCircleLength = 2 * Math.PI * radiusAtStartExtensionLine;
                    if (shoulderPoint1 != null)
                    {
                        Arc outerArc = new Arc(centerPoint, tempEndPointArc, tempEndArcPoint, workPlane.DirZ);
                        dimensionCurveArcs.Add(outerArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                            lineChains.Add(new Point3D[] { shoulderPoint1.Value, tempEndArcPoint });
                        ITrimmedCurve innerArc = Arc.Create(arc, new Interval(arc.Interval.Start - 2 * Math.PI * dimExtend / arcCircleLength, arc.Interval.Start));
                        dimensionCurveArcs.Add(innerArc);
                    }
                    if (shoulderPoint2 != null)
                    {
                        Arc outerArc = new Arc(centerPoint, tempEndArcPoint, startExtPointAtExtensionLine, workPlane.DirZ);
                        dimensionCurveArcs.Add(outerArc);
                        if (shoulderData == null || shoulderData.Value.Position != DimensionShoulderPosition.Center)
                            lineChains.Add(new Point3D[] { shoulderPoint2.Value, tempEndArcPoint });
                        ITrimmedCurve innerArc = Arc.Create(arc, new Interval(arc.Interval.End, arc.Interval.End + 2 * Math.PI * dimExtend / arcCircleLength));
                        dimensionCurveArcs.Add(innerArc);
                    }
                }
            }

            #endregion Shoulder
            #endregion Leaders

            #region Arrow Head
            ITrimmedCurve arrowHead1Trim = null;
            ITrimmedCurve arrowHead2Trim = null;

            // Compute arrowhead
            if ((maximumArrowLength / 2 / arc.Radius) <= 1)
            {
                // Compute arrowhead trim
                double extend1 = 2 * AngleHelper.Asin(arrowLength1 / 2 / arc.Radius);
                double extend2 = 2 * AngleHelper.Asin(arrowLength2 / 2 / arc.Radius);
                // Inside arrows take their trim pieces within the arc and point along the chord
                // from the arc end toward the piece end. Outside arrows take pieces beyond the
                // ends, so the direction reverses.
                if (processAddLeader)
                {
                    arrowHead1Trim = Arc.Create(arc, new Interval(arc.Interval.Start, arc.Interval.Start + extend1));
                    arrowHead2Trim = Arc.Create(arc, new Interval(arc.Interval.End - extend2, arc.Interval.End));
                    startArcNormDir = (arrowHead1Trim.EndPoint - startExtPointAtExtensionLine).Direction;
                    endArcNormDir = (arrowHead2Trim.StartPoint - tempEndPointArc).Direction;
                }
                else
                {
                    arrowHead1Trim = Arc.Create(arc, Interval.CreatePositive(arc.Interval.Start - extend1, arc.Interval.Start));
                    arrowHead2Trim = Arc.Create(arc, Interval.CreatePositive(arc.Interval.End, arc.Interval.End + extend2));
                    startArcNormDir = (arrowHead1Trim.StartPoint - startExtPointAtExtensionLine).Direction;
                    endArcNormDir = (arrowHead2Trim.EndPoint - tempEndPointArc).Direction;
                }
            }
            else
            {
                // When an arrow is longer than the diameter, the arc tangents at both ends are
                // used instead of chords. Outside placement reverses both.
                startArcNormDir = arc.EvalProportion(0.0).Tangent;
                endArcNormDir = -arc.EvalProportion(1.0).Tangent;
                if (!processAddLeader)
                {
                    startArcNormDir = -startArcNormDir;
                    endArcNormDir = -endArcNormDir;
                }
            }

            // Arrow1 size and the style held in the AtEnd variables go to the arc start with index
            // 0. Arrow2 size and the AtStart style go to the actual arc end with index 1.
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, startExtPointAtExtensionLine, startArcNormDir, arrowLength1, arrowWidth1, 0,
                leaderTerminatorAtEndStyle, leaderTerminatorAtEndShape);
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, tempEndPointArc, endArcNormDir, arrowLength2, arrowWidth2, 1,
                leaderTerminatorAtStartStyle, leaderTerminatorAtStartShape);

            // trimming Dim curves based on terminator size
            for (int i = 0; i < dimensionCurveArcs.Count; i++)
            {
                ITrimmedCurve trimmed = null;
                if (TryTrimArrowsForClosedBlank(leaderTerminatorAtEndStyle, leaderTerminatorAtStartStyle, plane,
                    arrowLength1, arrowWidth1, arrowLength2, arrowWidth2,
                    startExtPointAtExtensionLine, tempEndPointArc, startArcNormDir, endArcNormDir, arrowHead1Trim, arrowHead2Trim,
                    dimensionCurveArcs[i],
                    out trimmed))
                {
                    // NumPoints is cast to PolylineAccuracy for the polyline conversion.
                    Point3D[] dimPoints = trimmed.GetPolyline((PolylineAccuracy)NumPoints);
                    dimensionCurveChains.Add(dimPoints);
                    lineChains.Add(dimPoints);
                }
            }
            // The reported position follows the final arrow placement: inside arrows report
            // Outside and outside arrows report Center, whatever the caller requested.
            currentLeaderTerminatorPosition = processAddLeader ? LeaderTerminatorPosition.Outside : LeaderTerminatorPosition.Center;
            #endregion Arrow Head
        }
        #endregion Radial Dimension helper methods
        #endregion Private methods
    }
}
