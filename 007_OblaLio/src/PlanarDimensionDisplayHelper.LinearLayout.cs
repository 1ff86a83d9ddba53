/*
 * Builds the geometry for a linear dimension shown in a plane and places its text. The geometry
 * covers the two extension line chains, the dimension line split around the text, outer tails, an
 * optional zig-zag break, a leader to outside text, datum symbol marks and the arrow heads.
 * Settings are read first and, in a super sketch layout, rescaled and given a view-aligned plane.
 * The text target is then worked out in the plane's own frame, shifted, and handed back in model
 * space to SetShiftedOrigin. Segments go into the caller's collections in a fixed order. Dimension
 * chains are copied into lineChains only after every break and trim has been applied, and
 * UpdateClosedBlankStyleDimLines runs last over the finished arrows and lines.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using static OblaLio.UserInterface.Session;


namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        /// Writes all results into the collections the caller passes in and into the out
        /// parameters, and only adds to those collections. textNote.Parent must be an
        /// IDimensionPresentation, since it is dereferenced right after the as-cast. When
        /// textPointInnerProportion is null, textPointOutsideParameter must hold a value, because
        /// every such branch reads it through .Value. An inner proportion means the text sits
        /// between the extension lines. An outside parameter is a signed distance beyond the end
        /// point (positive) or before the start point (negative).
        /// </summary>
        private static void MakeLinearDimensionDisplay(bool addBreakLine, double noteFontSize,
            ITrimmedCurve dimCurve, double breakLineLocation, IPlane plane, Point3D measurementStartPoint, Point3D measurementEndPoint, Point3D jogUpdatedStartPoint, Point3D jogUpdatedEndPoint,
            Direction startExtensionDirection, Direction endExtensionDirection, Direction dimDirection, Interval startExtensionInterval, Interval endExtensionInterval, ILine startExtensionLine, ILine endExtensionLine,
            double startPointToCurveDistance, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, Direction extDirection, INote textNote, double? textPointInnerProportion,
            double? textPointOutsideParameter, Point3D[] startVectorPositions, Point3D[] endVectorPositions, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains,
            ICollection<Point3D[]> startExtensionLineChain, ICollection<Point3D[]> endExtensionLineChain, ICollection<ArrowHeadDisplay> arrowHeads, bool useNominalTextBox, ref DimensionShoulderData? shoulderData,
            bool useR1StartOffsetrendering, bool useR1EndOffsetrendering, double? startExtensionLineOffset, double? endExtensionLineOffset, double? startExtensionLineOffsetR2, double? endExtensionLineOffsetR2,
            out DimensionShoulderPosition? defaultDimensionShoulderPosition, out LeaderTerminatorPosition? currentLeaderTerminatorPosition,
            out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint,
            out DimensionBreakLine? dimensionBreakLine)
        {
            // Stays null unless a zig-zag chain is built further down.
            dimensionBreakLine = null;

            IDimensionPresentation dimensionPresentation = textNote.Parent as IDimensionPresentation;
            DimensionTolerance tolerance = dimensionPresentation.Dimension.Tolerance;
            bool datumsymbol = textNote.IsDatumSymbol;
            // A presentation counts as a datum symbol if any of its notes is one. The break keeps
            // the first true found, because each pass of the loop overwrites the flag. Checking
            // textNote again inside the loop does no harm.
            if (!datumsymbol && dimensionPresentation.Notes.Count > 1)
            {
                foreach (INote note in dimensionPresentation.Notes)
                {
                    datumsymbol = note.IsDatumSymbol;
                    if (datumsymbol)
                        break;
                }
            }

            // These defaults only matter while addBreakLine stays true, which is the only case
            // where they are passed to the zig-zag builder.
            Point3D intervalOnePoint = Point3D.Origin, intervalTwoPoint = Point3D.Origin;
            double doubleDistance = 0;
            Interval interval1 = Interval.Empty;
            Interval interval2 = Interval.Empty;
            if (addBreakLine)
            {
                interval1 = dimCurve.Interval;

                // The zig-zag span in curve parameter is 7.5 times one tenth of the font size,
                // centred on the parameter at proportion breakLineLocation. For example, font size
                // 4 gives doubleDistance 0.4 and a span of 3, so the interval is [param - 1.5,
                // param + 1.5].
                double param = dimCurve.EvalProportion(breakLineLocation).Param;
                doubleDistance = noteFontSize / 10.0;
                double ZigZagDimension = 7.5 * doubleDistance;
                double dimensionIntervaltwolow = param - (ZigZagDimension / 2.0);
                double dimensionIntervaltwoHigh = param + (ZigZagDimension / 2.0);

                interval2 = Interval.CreatePositive(dimensionIntervaltwolow, dimensionIntervaltwoHigh);

                // The break is kept only if its span is shorter than the curve's own interval. It
                // is then moved wholly inside the curve by clamping whichever side sticks out. For
                // example, curve interval [0, 10] with param 0.5 and span 3 first gives [-1, 2],
                // which becomes [0, 3]. Only one side can stick out once the span is the shorter
                // one.
                if (Math.Abs(interval2.Span) < Math.Abs(interval1.Span))
                {
                    if (interval2.Low < interval1.Low)
                    {
                        interval2 = Interval.CreatePositive(interval1.Low, interval1.Low + ZigZagDimension);
                    }

                    else if (interval2.High > interval1.High)
                    {
                        interval2 = Interval.CreatePositive(interval1.High - ZigZagDimension, interval1.High);
                    }

                    // The two curve points at the break ends are where the zig-zag polyline is
                    // built later.
                    intervalOnePoint = dimCurve.Evaluate(interval2.Low).Point;
                    intervalTwoPoint = dimCurve.Evaluate(interval2.High).Point;
                }
                else
                {
                    // A curve too short for the break is drawn as a plain line instead.
                    addBreakLine = false;
                }
            }


            IUserDetailSettings settings = DetailSettingsHelper.GetSettings(textNote);

            // If the note is tied to a super sketch layout, do not use annotation resolution. Instead use the super
            // sketch layout scale factor
            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                // The annotation resolution is acting as a multiplier, so take the inverse to match enlarged
                // detail views with smaller dimension geometry within an SS layout
                double dimensionScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(dimensionPresentation);
                // The rescale acts on the copy from CreateLocalCopy, and that copy stands in for
                // settings from here on. Dividing by the dimension scale offsets the annotation
                // resolution multiplier described above.
                UserDetailSettings localSettings = settings.CreateLocalCopy();
                localSettings.Rescale(1.0 / dimensionScale);
                settings = localSettings;
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    // The plane keeps its origin but takes the view frame's axes, so the later
                    // frame transform and every left/right choice tested against DirX and DirY
                    // follow the view.
                    IPlane viewPlane = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(dimensionPresentation);
                    // Use the view plane to determine if the shoulder is left or right
                    plane = new Plane(plane.Origin, viewPlane.DirX, viewPlane.DirY);
                }
            }

            // textBoxGap takes the DimensionLineExtend setting and sets the length of the tails
            // beyond outer terminators. dimensionLineExtend takes the LeaderTextBoxGap setting and
            // sets the gap between a shoulder or line end and the text; that gap is zero for basic
            // tolerances and datum symbols.
            double extensionLineGap = settings.ExtensionLineGap;
            double extensionLineExtend = settings.ExtensionLineExtend;
            double lengthLeaderShoulder = settings.DefaultLeaderShoulderLength;
            double textBoxGap = settings.DimensionLineExtend;
            double dimensionLineExtend = tolerance.Type == DimensionToleranceType.Basic || datumsymbol
                ? 0.0
                : settings.LeaderTextBoxGap;

            // Arrow 1 settings belong to the start terminator and arrow 2 settings to the end
            // terminator.
            LeaderTerminatorFillStyle startFillStyle = dimensionPresentation.Arrow1EffectiveFillStyle;
            LeaderTerminatorShape startShape = dimensionPresentation.Arrow1EffectiveShape;
            LeaderTerminatorFillStyle endFillStyle = dimensionPresentation.Arrow2EffectiveFillStyle;
            LeaderTerminatorShape endShape = dimensionPresentation.Arrow2EffectiveShape;
            double startLength = dimensionPresentation.Arrow1EffectiveLength;
            double startWidth = dimensionPresentation.Arrow1EffectiveWidth;
            double endLength = dimensionPresentation.Arrow2EffectiveLength;
            double endWidth = dimensionPresentation.Arrow2EffectiveWidth;
            // Text is horizontal if the note forces it or the detail settings ask for it;
            // otherwise it is aligned with the dimension.
            bool isText0Degrees = textNote.EnforceHorizontalDimensionText(true) || settings.DimensionTextIsHorizontal;
            TextSideConnectPointLocation textLocation = (TextSideConnectPointLocation)settings.DefaultDimensionTextLocation;
            // The dynamic text locations place text without a shoulder. The 0.35 offset is passed
            // to TrimDimensionCurveByText for inner text and drops to 0 for dynamic locations or
            // basic tolerances.
            bool ignoreShoulder = textLocation == TextSideConnectPointLocation.SelectDynamic || textLocation == TextSideConnectPointLocation.CenterDynamic;
            double textCenterToMoveLine = ignoreShoulder || tolerance.Type == DimensionToleranceType.Basic ? 0 : 0.35;

            // A datum symbol always uses horizontal top-left text with a shoulder, picks
            // terminators automatically and does not force the dimension line.
            if (datumsymbol)
            {
                leaderTerminatorPosition = LeaderTerminatorPosition.Auto;
                enforceDimensionLine = false;
                isText0Degrees = true;
                textLocation = TextSideConnectPointLocation.TopLeft;
                ignoreShoulder = false;
                textCenterToMoveLine = 0;
            }
            // Aligned text gets no shoulder length. Dynamic placement also drops the gap before
            // the text.
            if (!isText0Degrees)
                lengthLeaderShoulder = 0;
            if (ignoreShoulder)
                dimensionLineExtend = 0;

            // transform takes model points into the plane frame, where X runs along DirX, and
            // transform.Inverse brings them back. The text origin is shifted in that frame, so its
            // X and Y can be changed directly.
            Matrix transform = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;
            Direction projectedDim = transform * dimDirection;
            // invertedAngle, returned with the text angle, decides further down which way aligned
            // text is shifted along projectedDim.
            double textAngle = GetTextAngle(isText0Degrees, projectedDim, out bool invertedAngle);

            // Length is measured along dimDirection by projecting the end point onto the line
            // through the start. For example, start (0,0,0), end (3,4,0) and dimDirection along X
            // give the projected point (3,0,0) and length 3.
            Point3D dimensionEndProjectedPoint = new Line(jogUpdatedStartPoint, dimDirection).ProjectPoint(jogUpdatedEndPoint).Point;
            double length = (dimensionEndProjectedPoint - jogUpdatedStartPoint).Magnitude;
            double modelSpaceScale = textNote.TransformToModelScale;
            Matrix matrix = Matrix.CreateScaleAboutPoint(modelSpaceScale, Point3D.Origin);
            // Notes with a flag note use the full Width, and others use IntrinsicWidth. Both width
            // and height are scaled into model space so they match the dimension geometry.
            double textWidth = (textNote.NoteText.Properties.Flagnote != null ? textNote.NoteText.Width : textNote.NoteText.IntrinsicWidth) * modelSpaceScale;
            double textHeight = textNote.NoteText.Height * modelSpaceScale;
            if (useNominalTextBox)
                textHeight = GetNominalTextHeight(textNote) * modelSpaceScale;
            // An explicit Inner or Outer setting wins. Auto picks inner terminators when the
            // length is more than 2.5 times the longer arrow, plus the text width when the text is
            // inside. For example, arrows 1 and 1.2 with inner text 4 wide give a limit of 7, so
            // length 8 is inner and length 6 is outer.
            bool isLeaderTerminatorInner;
            if (leaderTerminatorPosition == LeaderTerminatorPosition.Inner)
                isLeaderTerminatorInner = true;
            else if (leaderTerminatorPosition == LeaderTerminatorPosition.Outer)
                isLeaderTerminatorInner = false;
            else
                isLeaderTerminatorInner = length > (2.5 * Math.Max(startLength, endLength) + (textPointInnerProportion.HasValue ? textWidth : 0));
            currentLeaderTerminatorPosition = isLeaderTerminatorInner ? LeaderTerminatorPosition.Inner : LeaderTerminatorPosition.Outer;

            // linePoint and secondLinePoint are the ends of the dimension line. They are offset
            // from the start point and the projected end point along extDirection by
            // startPointToCurveDistance, and the arrows sit on them.
            Point3D linePoint = jogUpdatedStartPoint + startPointToCurveDistance * extDirection;
            Point3D secondLinePoint = dimensionEndProjectedPoint + startPointToCurveDistance * extDirection;
            Point3D extraLineStartPoint = Point3D.Origin, extraLineEndPoint = Point3D.Origin;
            Point3D? trimStartPoint = null, trimEndPoint = null;
            // Outer terminators get tails of length textBoxGap beyond the dimension ends. Inner
            // text gets a tail on both sides. Outside text gets a tail only on the side away from
            // it, because the text side is reached later by a line running to the text.
            if (!isLeaderTerminatorInner)
            {
                if (textPointInnerProportion.HasValue)
                {
                    trimStartPoint = linePoint - textBoxGap * dimDirection;
                    trimEndPoint = secondLinePoint + textBoxGap * dimDirection;
                }
                else if (textPointOutsideParameter.Value > 0)
                    trimStartPoint = linePoint - textBoxGap * dimDirection;
                else
                    trimEndPoint = secondLinePoint + textBoxGap * dimDirection;
            }
            Point3D textTargetOrigin;
            // For inner text the target lies at the proportion of the length from the start;
            // length 10 with proportion 0.5 gives 5. For outside text it is the signed parameter
            // measured from the end when positive and from the start when negative; -3 puts it 3
            // before the start.
            if (textPointInnerProportion.HasValue)
                textTargetOrigin = jogUpdatedStartPoint + length * textPointInnerProportion.Value * dimDirection;
            else
                textTargetOrigin = (textPointOutsideParameter.Value > 0 ? dimensionEndProjectedPoint : jogUpdatedStartPoint) + textPointOutsideParameter.Value * dimDirection;
            textTargetOrigin = textTargetOrigin + startPointToCurveDistance * extDirection;

            // Plane-frame copy of the target. Its X and Y are adjusted below, then it is mapped
            // back before the text is placed.
            Point3D textTargetOrigin2 = transform * textTargetOrigin;
            Point3D? precedingLine = null, followingLine = null;

            // offset2 is the text's left connect point in model scale. textEndToMoveLine is the
            // distance from the left to the right connect point. textHighMoveLine is the vertical
            // shift that puts the text relative to the dimension line.
            Point3D offset2 = matrix * GetLeftConnectPoint(textNote.NoteText, textLocation);
            double textEndToMoveLine = (matrix * GetRightConnectPoint(textNote.NoteText, textLocation) - offset2).Magnitude;
            double textHighMoveLine = GetTextTopToDimensionLineDistance(ignoreShoulder, textNote, offset2, tolerance, useNominalTextBox);
            double minX = 0;
            Point3D? shoulderPoint = null;
            bool shoulderIsAfter = false;
            defaultDimensionShoulderPosition = null;
            // The text goes to the right of the target, with the shoulder on its left, when
            // outside text lies in the plane's +X direction or the dimension runs along DirY.
            // Otherwise it goes to the left with a right shoulder. For example, a parameter of +2
            // with projectedDim.X = 1 takes the first branch, and -2 with the same direction takes
            // the second.
            if ((textPointOutsideParameter.HasValue && textPointOutsideParameter.Value > 0 && projectedDim.X >= 0) ||
                (textPointOutsideParameter.HasValue && textPointOutsideParameter.Value < 0 && projectedDim.X < 0) ||
                dimDirection.IsParallelTo(plane.DirY))
            {
                // minX is where the text's left edge would go: past the gap, plus the shoulder
                // unless the dimension runs along DirX. A shoulder point is only set when a
                // shoulder or a nonzero connect offset makes one.
                double xTotal = dimensionLineExtend;
                if (!dimDirection.IsParallelTo(plane.DirX))
                {
                    xTotal += lengthLeaderShoulder;
                    shoulderPoint = textTargetOrigin + (lengthLeaderShoulder + offset2.X) * plane.DirX;
                }
                else if (offset2.X != 0)
                {
                    shoulderPoint = textTargetOrigin + offset2.X * plane.DirX;
                }
                shoulderIsAfter = true;
                minX = textTargetOrigin2.X + xTotal;
                defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
            }
            else
            {
                // With text on the left, the text width is subtracted as well, so the text ends
                // before the target. The shoulder point is put back by the width less the
                // connect-point span.
                double xTotal = dimensionLineExtend + textWidth;
                if (!dimDirection.IsParallelTo(plane.DirX))
                {
                    xTotal += lengthLeaderShoulder;
                    shoulderPoint = textTargetOrigin - (textWidth - textEndToMoveLine + lengthLeaderShoulder - offset2.X) * plane.DirX;
                }
                else
                {
                    shoulderPoint = textTargetOrigin - (textWidth - textEndToMoveLine - offset2.X) * plane.DirX;
                }
                shoulderIsAfter = false;
                minX = textTargetOrigin2.X - xTotal;
                defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
            }
            // Aligned text moves along the projected dimension direction, and the sign depends on
            // invertedAngle. Inner text is centred by half its width. Outside text marks the
            // target as the line end on its side, so the dimension line runs up to the text
            // origin.
            if (!isText0Degrees)
            {
                if (textPointInnerProportion.HasValue)
                {
                    if (invertedAngle)
                        textTargetOrigin2 = textTargetOrigin2 + (textWidth / 2.0) * projectedDim;
                    else
                        textTargetOrigin2 = textTargetOrigin2 - (textWidth / 2.0) * projectedDim;
                }
                else if (textPointOutsideParameter.Value > 0)
                {
                    if (invertedAngle)
                    {
                        followingLine = textTargetOrigin;
                        textTargetOrigin2 = textTargetOrigin2 + (textEndToMoveLine + dimensionLineExtend) * projectedDim;
                    }
                    else
                    {
                        precedingLine = textTargetOrigin;
                        textTargetOrigin2 = textTargetOrigin2 + dimensionLineExtend * projectedDim;
                    }
                }
                else
                {
                    if (invertedAngle)
                    {
                        precedingLine = textTargetOrigin;
                        textTargetOrigin2 = textTargetOrigin2 - dimensionLineExtend * projectedDim;
                    }
                    else
                    {
                        followingLine = textTargetOrigin;
                        textTargetOrigin2 = textTargetOrigin2 - (textEndToMoveLine + dimensionLineExtend) * projectedDim;
                    }
                }
            }
            else
            {
                // For horizontal text, inner text is centred on the target. A saved shoulder
                // choice takes priority over the default side picked above.
                if (textPointInnerProportion.HasValue)
                {
                    textTargetOrigin2.X = textTargetOrigin2.X - textWidth / 2.0;
                }
                else if (shoulderData.HasValue)
                {
                    DimensionShoulderData _shoulderdata = shoulderData.Value;
                    // A centre shoulder centres the text and sets the vertical shift to half the
                    // text height, so the text sits centred on the line instead of above it.
                    if (_shoulderdata.Position == DimensionShoulderPosition.Center)
                    {
                        textTargetOrigin2.X = textTargetOrigin2.X - textWidth / 2.0;
                        textHighMoveLine = textHeight / 2.0;
                    }
                    else if (_shoulderdata.Position == DimensionShoulderPosition.Left)
                    {
                        // Left and right shoulders use the saved shoulder length for both the line
                        // end and the text's X. The right case also takes away the gap and the
                        // connect-point span so the text ends at the shoulder.
                        precedingLine = textTargetOrigin + (shoulderData.Value.Length + offset2.X) * plane.DirX;
                        textTargetOrigin2.X = textTargetOrigin2.X + shoulderData.Value.Length + dimensionLineExtend;
                    }
                    else if (_shoulderdata.Position == DimensionShoulderPosition.Right)
                    {
                        followingLine = textTargetOrigin - (shoulderData.Value.Length - offset2.X) * plane.DirX;
                        textTargetOrigin2.X = textTargetOrigin2.X - (shoulderData.Value.Length + dimensionLineExtend + textEndToMoveLine);
                    }
                }
                else
                {
                    // With no inner text and no saved shoulder, the text goes to the default minX,
                    // and the shoulder point becomes the line end on the text's side.
                    textTargetOrigin2.X = minX;
                    if (shoulderPoint.HasValue)
                    {
                        if (shoulderIsAfter)
                            precedingLine = shoulderPoint.Value;
                        else
                            followingLine = shoulderPoint.Value;
                    }
                }
            }

            // The vertical shift is applied last, after every horizontal choice, so it works on
            // every branch alike.
            textTargetOrigin2.Y += textHighMoveLine;

            Point3D shiftedTextOrigin = transform.Inverse * textTargetOrigin2;
            leftShoulderPoint = null;
            centerShoulderPoint = null;
            rightShoulderPoint = null;
            // The negated vertical shift is passed along with the shifted origin. SetShiftedOrigin
            // returns the three shoulder points given back to the caller.
            SetShiftedOrigin(textNote, plane, shiftedTextOrigin, textAngle, 0, -textHighMoveLine, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
            // For inner text the gap around the text comes from TrimDimensionCurveByText and
            // replaces any line ends set above. A zero-length dimension line, or aligned text
            // placed dynamically, gets no gap.
            if (textPointInnerProportion.HasValue)
            {
                if ((linePoint == secondLinePoint))
                    followingLine = precedingLine = null;
                else if (ignoreShoulder && !isText0Degrees)
                    followingLine = precedingLine = null;
                else
                    TrimDimensionCurveByText(new LineSegment(linePoint, secondLinePoint), textNote, tolerance.Type, textCenterToMoveLine,
                        out precedingLine, out followingLine);
            }

            // Extension line
            Direction startChainDirection = startPointToCurveDistance < 0 ? -extDirection : extDirection;
            // startChainDirection points from the measured start toward linePoint. It flips when
            // the distance is negative, because linePoint then lies on the -extDirection side.
            GetChainsForExtensionLine(measurementStartPoint, linePoint, startChainDirection, dimDirection,
                startExtensionInterval, startExtensionLine,
                startExtensionDirection, startVectorPositions, useR1StartOffsetrendering, startExtensionLineOffset, startExtensionLineOffsetR2,
                extensionLineGap, extensionLineExtend, out Point3D[] startChain);
            startExtensionLineChain.Add(startChain);

            // The end chain direction runs from the end point to secondLinePoint. If the two
            // coincide the direction is zero, and the start direction is used instead.
            Direction endChainDirection = (secondLinePoint - jogUpdatedEndPoint).Direction;
            if (endChainDirection.IsZero)
                endChainDirection = startChainDirection;

            GetChainsForExtensionLine(measurementEndPoint, secondLinePoint, endChainDirection, dimDirection, endExtensionInterval, endExtensionLine,
                endExtensionDirection, endVectorPositions, useR1EndOffsetrendering, endExtensionLineOffset, endExtensionLineOffsetR2, extensionLineGap, extensionLineExtend, out Point3D[] endChain);
            endExtensionLineChain.Add(endChain);

            // Both extension chains also go into the combined lineChains, ahead of any dimension
            // line segments.
            lineChains.Add(startChain);
            lineChains.Add(endChain);

            // Line(s)passing through text space
            if (isLeaderTerminatorInner)
            {
                // With inner terminators and a break, the zig-zag polyline is added and stored in
                // dimensionBreakLine. Each dimension segment is then passed to TryTrimByZigZag
                // with the break interval. If the zig-zag chain cannot be built, the plain segment
                // branches below are used.
                if (addBreakLine && TechnicalLinesHelper.TryGetZigZagPlineChain(plane.DirZ,
                    intervalOnePoint, intervalTwoPoint, doubleDistance, out ICollection<Point3D> pointCollectionForText))
                {
                    dimensionBreakLine = new DimensionBreakLine() { Lines = pointCollectionForText.ToArray() };
                    dimensionCurveChains.Add(pointCollectionForText.ToArray());
                    // Both gap ends give two segments around the text. A single gap end is only
                    // used for inner text. Otherwise the whole span from linePoint to
                    // secondLinePoint is used.
                    if (precedingLine.HasValue && followingLine.HasValue)
                    {
                        TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                            dimCurve.ProjectPointToCurve(precedingLine.Value).Param, interval2);

                        TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(followingLine.Value).Param,
                            dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                    }
                    else if (precedingLine.HasValue && !textPointOutsideParameter.HasValue)
                    {
                        TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                            dimCurve.ProjectPointToCurve(precedingLine.Value).Param, interval2);
                    }
                    else if (followingLine.HasValue && !textPointOutsideParameter.HasValue)
                    {
                        TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(followingLine.Value).Param,
                            dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                    }
                    else
                    {
                        TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                            dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                    }
                }
                else if (precedingLine.HasValue && followingLine.HasValue)
                {
                    // The same segment choices as the break case above, without the zig-zag
                    // trimming.
                    dimensionCurveChains.Add(new[] { linePoint, precedingLine.Value });
                    dimensionCurveChains.Add(new[] { followingLine.Value, secondLinePoint });
                }
                else if (precedingLine.HasValue && !textPointOutsideParameter.HasValue)
                {
                    dimensionCurveChains.Add(new[] { linePoint, precedingLine.Value });
                }
                else if (followingLine.HasValue && !textPointOutsideParameter.HasValue)
                {
                    dimensionCurveChains.Add(new[] { followingLine.Value, secondLinePoint });
                }
                else
                {
                    dimensionCurveChains.Add(new[] { linePoint, secondLinePoint });
                }
            }
            else
            {
                // With outer terminators, the line between the extension lines is only drawn when
                // enforceDimensionLine is true. Outside text then gets the full span, because its
                // leader is added separately below.
                if (enforceDimensionLine.HasValue && enforceDimensionLine.Value)
                {
                    if (addBreakLine && TechnicalLinesHelper.TryGetZigZagPlineChain(plane.DirZ,
                        intervalOnePoint, intervalTwoPoint, doubleDistance, out ICollection<Point3D> pointCollectionForText))
                    {
                        dimensionBreakLine = new DimensionBreakLine() { Lines = pointCollectionForText.ToArray() };
                        dimensionCurveChains.Add(pointCollectionForText.ToArray());
                        if (textPointOutsideParameter.HasValue)
                        {
                            TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                               dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                        }
                        else if (precedingLine.HasValue && followingLine.HasValue)
                        {
                            TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                                dimCurve.ProjectPointToCurve(precedingLine.Value).Param, interval2);

                            TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(followingLine.Value).Param,
                                dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                        }
                        else if (precedingLine.HasValue)
                        {
                            TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                              dimCurve.ProjectPointToCurve(precedingLine.Value).Param, interval2);
                        }
                        else if (followingLine.HasValue)
                        {
                            TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(followingLine.Value).Param,
                                dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                        }
                        else
                        {
                            TryTrimByZigZag(dimCurve, dimensionCurveChains, dimCurve.ProjectPointToCurve(linePoint).Param,
                          dimCurve.ProjectPointToCurve(secondLinePoint).Param, interval2);
                        }
                    }
                    else if (textPointOutsideParameter.HasValue)
                    {
                        dimensionCurveChains.Add(new[] { linePoint, secondLinePoint });
                    }
                    else if (precedingLine.HasValue && followingLine.HasValue)
                    {
                        dimensionCurveChains.Add(new[] { linePoint, precedingLine.Value });
                        dimensionCurveChains.Add(new[] { followingLine.Value, secondLinePoint });
                    }
                    else if (precedingLine.HasValue)
                    {
                        dimensionCurveChains.Add(new[] { linePoint, precedingLine.Value });
                    }
                    else if (followingLine.HasValue)
                    {
                        dimensionCurveChains.Add(new[] { followingLine.Value, secondLinePoint });
                    }
                    else
                    {
                        dimensionCurveChains.Add(new[] { linePoint, secondLinePoint });
                    }
                }
                // The outer tails are added whether or not the main line was drawn, so the arrows
                // always have a line behind them.
                if (trimStartPoint.HasValue)
                {
                    dimensionCurveChains.Add(new[] { trimStartPoint.Value, linePoint });
                }

                if (trimEndPoint.HasValue)
                {
                    dimensionCurveChains.Add(new[] { secondLinePoint, trimEndPoint.Value });
                }
            }

            // Outside text gets a leader from the nearer dimension end to the text. With a centre
            // shoulder, the leader is cut where it meets the text box, using the trimmed point
            // before the text first and the one after it second.
            if (textPointOutsideParameter.HasValue)
            {
                Point3D txtmvoutsidePoint = textTargetOrigin;
                if (shoulderData.HasValue)
                {
                    DimensionShoulderData _shoulderdata = shoulderData.Value;
                    if (_shoulderdata.Position == DimensionShoulderPosition.Center)
                    {
                        Point3D pt = textPointOutsideParameter.Value > 0 ? linePoint : secondLinePoint;
                        LineSegment trimLine = new LineSegment(pt, textTargetOrigin);
                        Point3D? txtmvooutsideafter = null, txtmvooutsidebefore = null;
                        if (ignoreShoulder && !isText0Degrees)
                            txtmvooutsidebefore = txtmvooutsideafter = null;
                        else
                            TrimDimensionCurveByText(trimLine, textNote, tolerance.Type, 0, out txtmvooutsidebefore, out txtmvooutsideafter);

                        if (txtmvooutsidebefore.HasValue)
                            txtmvoutsidePoint = txtmvooutsidebefore.Value;
                        else if (txtmvooutsideafter.HasValue)
                            txtmvoutsidePoint = txtmvooutsideafter.Value;
                    }
                }
                if (textPointOutsideParameter.Value > 0)
                {
                    // A datum symbol with an attachment style starts its leader LeaderTextBoxGap
                    // from the dimension end toward the text. For example, an end at x = 10, text
                    // at x = 15 and a gap of 1 start the leader at x = 11. That start point is
                    // also where the cross line is placed below.
                    if (!datumsymbol || settings.DatumSymbolAttachment == DatumSymbolAttachment.None)
                        dimensionCurveChains.Add(new[] { secondLinePoint, txtmvoutsidePoint });
                    else
                    {
                        Point3D targOrigin = secondLinePoint;
                        double distance = settings.LeaderTextBoxGap;
                        Direction precedingDist = (secondLinePoint - txtmvoutsidePoint).Direction;
                        extraLineEndPoint = targOrigin - distance * precedingDist;
                        dimensionCurveChains.Add(new[] { extraLineEndPoint, txtmvoutsidePoint });
                    }
                }
                else
                {
                    if (!datumsymbol || settings.DatumSymbolAttachment == DatumSymbolAttachment.None)
                        dimensionCurveChains.Add(new[] { txtmvoutsidePoint, linePoint });
                    else
                    {
                        Point3D targOrigin = linePoint;
                        double distance = settings.LeaderTextBoxGap;
                        Direction precedingDist = (linePoint - txtmvoutsidePoint).Direction;
                        extraLineStartPoint = targOrigin - distance * precedingDist;
                        dimensionCurveChains.Add(new[] { extraLineStartPoint, txtmvoutsidePoint });
                    }
                }
            }
            // Every chain in dimensionCurveChains, including any the caller added before this
            // call, is copied into lineChains. This happens only after all trims, so lineChains
            // receives the final segments.
            foreach (Point3D[] dimCurveChain in dimensionCurveChains)
            {
                lineChains.Add(dimCurveChain);
            }

            // Add ext lines and dimension lines used for tolerance display
            if (!textPointInnerProportion.HasValue)
            {
                bool displayExtDimensionLines = false;
                if (isText0Degrees | ignoreShoulder)
                {
                    Point3D[] lines = new Point3D[2];
                    if (precedingLine.HasValue && !followingLine.HasValue)
                    {
                        displayExtDimensionLines = true;
                        lines[0] = textTargetOrigin;
                        lines[1] = precedingLine.Value;
                        if (!isText0Degrees)
                        {
                            if (invertedAngle)
                                lines[1] = lines[1] - textEndToMoveLine * dimDirection;
                            else
                                lines[1] = lines[1] + textEndToMoveLine * dimDirection;
                        }
                        else if (ignoreShoulder)
                        {
                            lines[1] = lines[1] + textEndToMoveLine * plane.DirX;
                        }
                    }
                    else if (!precedingLine.HasValue && followingLine.HasValue)
                    {
                        displayExtDimensionLines = true;
                        lines[0] = followingLine.Value;
                        lines[1] = textTargetOrigin;
                        if (!isText0Degrees)
                        {
                            if (invertedAngle)
                                lines[0] = lines[0] + textEndToMoveLine * dimDirection;
                            else
                                lines[0] = lines[0] - textEndToMoveLine * dimDirection;
                        }
                        else if (ignoreShoulder)
                        {
                            lines[0] = lines[0] - textEndToMoveLine * plane.DirX;
                        }
                    }
                    if (displayExtDimensionLines)
                        lineChains.Add(new[] { lines[0], lines[1] });
                }
            }

            Direction precedingDirection;
            // Arrows point along the outer tails when there are any and along dimDirection
            // otherwise. For example, dimDirection +X with a start tail gives a start arrow
            // pointing -X and an end arrow pointing +X.
            if (trimStartPoint.HasValue)
                precedingDirection = (trimStartPoint.Value - linePoint).Direction;
            else if (trimEndPoint.HasValue)
                precedingDirection = -(trimEndPoint.Value - secondLinePoint).Direction;
            else
                precedingDirection = dimDirection;

            // The start arrow is left out only for a datum symbol with outer terminators whose
            // outside text lies before the start. The end arrow below is left out only when that
            // text lies beyond the end. The trailing 0 and 1 arguments tell the two terminators
            // apart.
            if ((!datumsymbol || textPointInnerProportion.HasValue) || isLeaderTerminatorInner || textPointOutsideParameter.Value > 0)
            {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, linePoint, precedingDirection, startLength, startWidth,
                    0, startFillStyle, startShape);
            }
            Direction followingDirection = -precedingDirection;
            if ((!datumsymbol || textPointInnerProportion.HasValue) || isLeaderTerminatorInner || textPointOutsideParameter.Value < 0)
            {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, secondLinePoint, followingDirection, endLength, endWidth,
                    1, endFillStyle, endShape);
            }

            // A datum symbol with outside text gets one more mark on the text side. With no
            // attachment style it is a third terminator, index 2, set back one arrow length from
            // the dimension end, and its width is that length divided by 1.73205, so length
            // 1.73205 gives width 1. Otherwise it is a cross line two arrow lengths long,
            // perpendicular to the leader within the plane, at the leader's start point.
            if (datumsymbol && !textPointInnerProportion.HasValue)
            {
                Direction dir = textPointOutsideParameter.Value > 0 ? -precedingDirection : -followingDirection;
                if (!isLeaderTerminatorInner)
                    dir = -dir;
                if (settings.DatumSymbolAttachment == DatumSymbolAttachment.None)
                {
                    Point3D origin = textPointOutsideParameter.Value > 0 ? secondLinePoint - startLength * dir :
                        linePoint - startLength * dir;
                    endWidth = startLength / 1.73205;
                    ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, origin, dir,
                        startLength, endWidth, 2, startFillStyle, startShape);
                }
                else
                {
                    Point3D origin = (textPointOutsideParameter.Value > 0 ? extraLineEndPoint : extraLineStartPoint);
                    Direction direction = Direction.Cross(dir, plane.DirZ);
                    lineChains.Add(new[] { origin - (startLength * direction), origin + (startLength * direction) });
                }
            }

            // Runs last, once every arrow head and line chain has been added, so it sees the
            // complete set.
            UpdateClosedBlankStyleDimLines(arrowHeads, lineChains);
        }
    }
}
