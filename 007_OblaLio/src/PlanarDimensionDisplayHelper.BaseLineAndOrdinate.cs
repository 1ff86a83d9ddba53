/*
 * Builds the display geometry for ordinate dimensions: where each note's text goes, extension-line
 * and dimension-line point chains, and terminators, all appended to caller-supplied collections.
 * The public entry point can first rebuild the linear dimension data with a draw-through distance,
 * then calls the private ordinate overload once per note. That overload projects the jog-updated
 * points onto the measurement axis, places the text through the plane transform and
 * SetShiftedOrigin, adds the end extension chain, and adds two terminators. After all notes, when
 * more than one note exists and notesPlacementMode is false, every output collection is passed to
 * CleanupAndRetrim. The baseline helper follows the same text-placement pattern along a common
 * line spanning the ordinate jog points, and adds one circle-sized terminator.
 */
namespace OblaLio
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using OblaLio.Geometry;
    using OblaLio.Annotations;
    using static OblaLio.UserInterface.Session;
    using System;
    using OblaLio.UserInterface;

    /// <summary>
    /// Display helpers for "Ordinate" dimensions.
    /// </summary>
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        ///  Will a switch the placment of the note arrows during planar dimension Display.
        /// </summary>
        private static bool notesPlacementMode = false;

        /// <summary>
        /// Places one note for a baseline-style dimension and appends to the shared collections:
        /// the end extension chain, an optional common dimension line segment, and one terminator.
        /// Its out values are a null default shoulder position, an External terminator position,
        /// and the shoulder points returned by SetShiftedOrigin.
        /// </summary>
        private static void MakeBaseLineDimensionDisplay
            (
            IPlane plane, 
            Point3D startPoint, 
            Point3D endPoint,
            Point3D jogUpdatedStartPoint, 
            Point3D jogUpdatedEndPoint, 
            Direction endExtensionDirection,
            Direction dimDirection, 
            Interval startExtensionInterval, 
            Interval endExtensionInterval,
            ILine startExtensionLine, 
            ILine endExtensionLine, 
            double dimDistance,
            LeaderTerminatorPosition leaderTerminatorPosition, 
            bool? enforceDimensionLine, 
            Direction extDirection,
            INote textNote, 
            double? textPointProportion, 
            double? textExtension,
            Vector[] startJogData, 
            Vector[] endJogData, 
            Point3D[] endVectorPositions, 
            bool useCommonDimensionLine,
            bool rotateText, 
            ICollection<Point3D> ordinateJogPoints,
            ICollection<Point3D[]> lineChains, 
            ICollection<Point3D[]> dimensionCurveChains, 
            ICollection<Point3D[]> startExtensionLineChain,
            ICollection<Point3D[]> endExtensionLineChain, 
            ICollection<ArrowHeadDisplay> arrowHeads, 
            ref DimensionShoulderData? shoulderData, 
            bool useR1StartOffsetrendering, 
            bool useR1EndOffsetrendering,
            double? startExtensionLineOffset,
            double? endExtensionLineOffset,
            double? startExtensionLineOffsetR2,
            double? endExtensionLineOffsetR2,            
            out DimensionShoulderPosition? defaultDimensionShoulderPosition, 
            out LeaderTerminatorPosition? currentLeaderTerminatorPosition,
            out Point3D? leftShoulderPoint, 
            out Point3D? centerShoulderPoint, 
            out Point3D? rightShoulderPoint)
        {
            // Unrotated text is always anchored at the jog-updated end point, so the proportion is
            // forced to 1 and the extension cleared; a Debug.Assert further down relies on this.
            if (!rotateText)
            {
                textPointProportion = 1.0;
                textExtension = null;
            }

            // The note's parent must be a dimension presentation that also implements
            // IEvaluationWithDimensionCurve. A null result from the as-cast ends in a
            // NullReferenceException, and a parent of another type fails the explicit cast.
            IDimensionPresentation dimPres = textNote.Parent as IDimensionPresentation;
            DimensionTolerance tolerance = ((IEvaluationWithDimensionCurve)dimPres).Dimension.Tolerance;
            IUserDetailSettings settings;
            // The flag is true if this note or, when there are several notes, any note of the same
            // presentation is a datum symbol; it zeroes the text-to-line gap below.
            var isdatumSym = textNote.IsDatumSymbol;
            if (!isdatumSym && dimPres.Notes.Count > 1)
            {
                foreach (var note in dimPres.Notes)
                {
                    isdatumSym = note.IsDatumSymbol;
                    if (isdatumSym)
                    {
                        break;
                    }
                }
            }

            // when super sketch is not active, the settings are based on the sketch view
            settings = DetailSettingsHelper.GetSettings(textNote);

            // The local copy is rescaled by the reciprocal of the dimension scale, so a scale of 2
            // halves every length read from settings below.
            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                // when super sketch is active, the settings are based on the active plane (and scale)
                // we should undo scaling of the settings, since we'll create a local settings object later
                // on for the local scale
                double dimScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(dimPres);
                UserDetailSettings localSettings = (UserDetailSettings)settings.CreateLocalCopy();
                localSettings.Rescale(1 / dimScale);
                settings = localSettings;

                // also, when super sketch view-aligned is in use we need to transform the frame
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    IPlane correctFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(dimPres);
                    // Only the axes are replaced and the origin is kept, so the plane transform
                    // and text angle computed below follow the view-aligned frame.
                    plane = new Plane(plane.Origin, correctFrame.DirX, correctFrame.DirY);
                }
            }

            // These lengths are read after the optional rescale, so they are in the local scale
            // when super sketch resizing applies.
            double extensionLineGap = settings.ExtensionLineGap;
            double extensionLineExtend = settings.ExtensionLineExtend;
            double dimensionLineExtend = settings.DimensionLineExtend;
            // The gap between text and dimension line is zero for limit tolerances and whenever a
            // datum symbol is present; otherwise it is the leader text box gap.
            double textTopToDimensionLineDistance =
                (tolerance.Type == DimensionToleranceType.Limit || isdatumSym) ? 0 : settings.LeaderTextBoxGap;

            LeaderTerminatorFillStyle arrow1FillStyle = dimPres.Arrow1EffectiveFillStyle;
            LeaderTerminatorShape arrow1Shape = dimPres.Arrow1EffectiveShape;
            LeaderTerminatorFillStyle arrow2FillStyle = dimPres.Arrow2EffectiveFillStyle;
            LeaderTerminatorShape arrow2Shape = dimPres.Arrow2EffectiveShape;
            double arrow1Length = dimPres.Arrow1EffectiveLength;
            double arrow1Width = dimPres.Arrow1EffectiveWidth;
            double arrow2Length = dimPres.Arrow2EffectiveLength;
            double arrow2Width = dimPres.Arrow2EffectiveWidth;
            // Only Center or Left can result here, so isLimitText comes out false and measScale
            // depends only on whether the tolerance type is Limit.
            TextSideConnectPointLocation leftSideConnectPointLocation = rotateText
                                                                            ? TextSideConnectPointLocation.Center
                                                                            : TextSideConnectPointLocation.Left;
            bool isLimitText = leftSideConnectPointLocation == TextSideConnectPointLocation.LeftSideLimitNoteMiddle ||
                               leftSideConnectPointLocation == TextSideConnectPointLocation.RightSideLimitNoteMiddle;
            // measScale is 0 for limit tolerances and 0.35 otherwise; it is only passed on to
            // TrimDimensionCurveByText.
            double measScale = (isLimitText || tolerance.Type == DimensionToleranceType.Limit) ? 0 : 0.35;
            if (isLimitText)
            {
                textTopToDimensionLineDistance = 0;
            }

            // Points are mapped into plane coordinates with this matrix so the vertical text
            // offset can be applied as a plain Y shift, then mapped back with its inverse.
            Matrix planeTransform = Matrix.CreateTransformToFrame(
                plane.Origin, plane.DirX, plane.DirY).Inverse;

            // Rotated text runs along the measurement direction and unrotated text along the
            // extension direction, both expressed in plane coordinates.
            Direction textAxisDir = rotateText ? (planeTransform * dimDirection) : (planeTransform * extDirection);

            bool reversedText;
            // reversedText decides which side of the anchor the text width is added on in the
            // shifts below.
            double textAngle = GetTextAngle(false, textAxisDir, out reversedText);

            // The measurement axis passes through startPoint; the jog-updated end point is
            // projected onto it to get the anchor used for a positive text extension.
            Line dimAxis = new Line(startPoint, dimDirection);
            ITrimmedCurve trimmedCurve = null;
            bool trimmedentry = false;
            bool reversedentry = false;
            // The common line is the jog-updated end point raised by dimDistance along the
            // extension direction. Its interval covers the parameters of that end point and of
            // every ordinate jog point. For example, an end parameter of 0 with jog parameters 3
            // and 5 gives [0, 5]; the end sits at the start, so reversedentry and trimmedentry are
            // both set.
            if (useCommonDimensionLine)
            {
                Line drawThroughLine = new Line(
                    (jogUpdatedEndPoint + dimDistance * extDirection), dimDirection);
                Interval intv = Interval.Empty;
                double param = drawThroughLine.ProjectPoint(jogUpdatedEndPoint).Param;
                intv = Interval.Include(intv, param);
                foreach (Point3D point3D in ordinateJogPoints)
                {
                    double param1 = drawThroughLine.ProjectPoint(point3D).Param;
                    intv = Interval.Include(intv, param1);
                }

                // With no jog points, or all at the same parameter, the span is zero: no segment
                // is created and both entry flags stay false, as they do when the end lies
                // strictly inside the interval.
                if (!intv.IsEmpty && intv.Span > 0)
                {
                    if (Accuracy.EqualLengths(param, intv.Start))
                    {
                        reversedentry = true;
                        trimmedentry = true;
                    }
                    else if (Accuracy.EqualLengths(param, intv.End))
                    {
                        reversedentry = false;
                        trimmedentry = true;
                    }
                    trimmedCurve = TrimmedCurve.Create(drawThroughLine, intv);
                }
            }

            Point3D projDrawPoint = dimAxis.ProjectPoint(jogUpdatedEndPoint).Point;

            // With textExtra at 0, the proportion-based text point equals the jog-updated end
            // point for any proportion.
            var textExtra = 0.0;

            // The matrix scales the note's native connect points to model scale, matching how
            // width and height are scaled just below.
            Matrix textMatrix = Matrix.CreateScaleAboutPoint((textNote as IAnnotation).TransformToModelScale,
                                                             Point3D.Origin);
            double textWidth = textNote.NoteText.IntrinsicWidth * (textNote as IAnnotation).TransformToModelScale;
            double textHeight = textNote.NoteText.Height * (textNote as IAnnotation).TransformToModelScale;

            // extensionLines is true, so the reported position is External, leftPoint and
            // rightPoint stay null, and the leader jog direction falls back to dimDirection.
            var extensionLines = true;
            currentLeaderTerminatorPosition = extensionLines
                                                  ? LeaderTerminatorPosition.External
                                                  : LeaderTerminatorPosition.Internal;

            // center and center2 are computed from the same expression, so they are equal and the
            // equality check further down clears both trim points.
            Point3D center = jogUpdatedEndPoint + dimDistance * extDirection;
            Point3D center2 = jogUpdatedEndPoint + dimDistance * extDirection;
            Point3D? leftPoint = null;
            Point3D? rightPoint = null;
            if (!extensionLines)
            {
                // This branch runs only without extension lines: a proportion extends both ends by
                // dimensionLineExtend, and otherwise the sign of textExtension picks one end.
                if (textPointProportion != null)
                {
                    leftPoint = center - dimensionLineExtend * dimDirection;
                    rightPoint = center2 + dimensionLineExtend * dimDirection;
                }
                else if (textExtension.Value > 0)
                {
                    leftPoint = center - dimensionLineExtend * dimDirection;
                }
                else
                {
                    rightPoint = center2 + dimensionLineExtend * dimDirection;
                }
            }

            // When no proportion is given, textExtension must have a value, because reading Value
            // on an empty nullable throws InvalidOperationException. A positive extension is
            // measured from the projected point and a zero or negative one from the jog-updated
            // end.
            Point3D textPnt;
            if (!rotateText)
            {
                textPnt = jogUpdatedEndPoint;
            }
            else if (textPointProportion != null)
            {
                textPnt = jogUpdatedEndPoint + textExtra * textPointProportion.Value * dimDirection;
            }
            else
            {
                Point3D textPointL = (textExtension.Value > 0) ? projDrawPoint : jogUpdatedEndPoint;
                textPnt = textPointL + textExtension.Value * dimDirection;
            }

            // Every anchor is then raised by dimDistance along the extension direction, onto the
            // level of the dimension line.
            textPnt += dimDistance * extDirection;
            Point3D textPntInPlane = planeTransform * textPnt;

            Point3D? textPntLeft = null, textPntRight = null;

            // natWidth is the model-scale distance between the note's left and right connect
            // points; it sizes the shift for text placed beyond an end.
            Point3D natLeftPnt = textMatrix * GetLeftConnectPoint(textNote.NoteText, leftSideConnectPointLocation);
            var natWidth = (textMatrix * GetRightConnectPoint(textNote.NoteText, leftSideConnectPointLocation) -
                            natLeftPnt).Magnitude;
            // This distance is added to the in-plane Y below and passed negated to
            // SetShiftedOrigin, so the note origin and the shoulder offset stay consistent.
            double distanceToDimLine = GetTextTopToDimensionLineDistance(isLimitText, textNote, natLeftPnt, tolerance,
                leftSideConnectPointLocation == TextSideConnectPointLocation.Left);

            defaultDimensionShoulderPosition = null;

            // In the proportion case only reversedentry changes the outcome. Non-reversed text
            // normally moves forward by the gap, or back by width plus gap at a reversed entry.
            // Reversed text moves forward by width plus gap, or back by the gap alone at a
            // reversed entry.
            if (rotateText)
            {
                if (textPointProportion != null)
                {
                    if (reversedText)
                    {
                        if (!trimmedentry)
                        {
                            textPntInPlane += (textWidth + textTopToDimensionLineDistance) * textAxisDir;
                        }
                        else if (reversedentry)
                        {
                            textPntInPlane -= textTopToDimensionLineDistance * textAxisDir;
                        }
                        else
                        {
                            textPntInPlane += (textWidth + textTopToDimensionLineDistance) * textAxisDir;
                        }
                    }
                    else
                    {
                        if (!trimmedentry)
                        {
                            textPntInPlane += textTopToDimensionLineDistance * textAxisDir;
                        }
                        else if (reversedentry)
                        {
                            textPntInPlane -= (textWidth + textTopToDimensionLineDistance) * textAxisDir;
                        }
                        else
                        {
                            textPntInPlane += textTopToDimensionLineDistance * textAxisDir;
                        }
                    }
                }
                else if (textExtension.Value > 0)
                {
                    // For a positive extension the shift is natWidth + gap - textWidth when
                    // reversed, or gap - textWidth otherwise. For example, width 10, natWidth 10
                    // and gap 1 give +1 and -9. The anchor is kept as the right or left trim
                    // point.
                    if (reversedText)
                    {
                        textPntRight = textPnt;
                        textPntInPlane = textPntInPlane - textWidth * textAxisDir +
                                         (natWidth + textTopToDimensionLineDistance) * textAxisDir;
                    }
                    else
                    {
                        textPntLeft = textPnt;
                        textPntInPlane = textPntInPlane - textWidth * textAxisDir +
                                         textTopToDimensionLineDistance * textAxisDir;
                    }
                }
                else
                {
                    // For a zero or negative extension, reversed text moves back by the gap and
                    // normal text moves back by natWidth plus gap, recording the anchor on the
                    // opposite side.
                    if (reversedText)
                    {
                        textPntLeft = textPnt;
                        textPntInPlane -= textTopToDimensionLineDistance * textAxisDir;
                    }
                    else
                    {
                        textPntRight = textPnt;
                        textPntInPlane -= (natWidth + textTopToDimensionLineDistance) * textAxisDir;
                    }
                }
            }
            else
            {
                // A negative dimDistance flips both the shift direction and the reversed flag, so
                // the width term is added on the side the shift points to. For example, gap 1,
                // extend 2 and width 10 give a shift of 3, or 13 when reversed.
                bool reversed = reversedText;
                Direction shiftDir = textAxisDir;
                if (dimDistance < 0)
                {
                    shiftDir = -shiftDir;
                    reversed = !reversed;
                }

                if (reversed)
                {
                    textPntInPlane += (textWidth + textTopToDimensionLineDistance + extensionLineExtend) * shiftDir;
                }
                else
                {
                    textPntInPlane += (textTopToDimensionLineDistance + extensionLineExtend) * shiftDir;
                }
            }

            // The offset is applied in plane coordinates, where Y is the plane's second axis.
            textPntInPlane.Y += distanceToDimLine;

            Point3D textPntTrans = planeTransform.Inverse * textPntInPlane;

            // SetShiftedOrigin positions the note from the model-space point and angle and
            // supplies the three shoulder points returned to the caller.
            SetShiftedOrigin(textNote, plane, textPntTrans, textAngle, 0, -distanceToDimLine, out leftShoulderPoint,
                             out centerShoulderPoint, out rightShoulderPoint);

            // Trim points from the text are computed only in the proportion case; equal ends or
            // limit text leave no trim.
            if (textPointProportion != null)
            {
                if ((center == center2))
                {
                    textPntRight = textPntLeft = null;
                }
                else if (isLimitText)
                {
                    textPntRight = textPntLeft = null;
                }
                else
                {
                    TrimDimensionCurveByText(new LineSegment(center, center2), textNote, tolerance.Type, measScale,
                                             out textPntLeft, out textPntRight);
                }
            }

            // The end terminator direction points from the jog-updated end to the dimension line.
            // When dimDistance is 0 that vector is zero, so it falls back to the start direction,
            // which is extDirection unless dimDistance is negative.
            Direction startArrowHeadDir = dimDistance < 0 ? -extDirection : extDirection,
                      endArrowHeadDir = (center2 - jogUpdatedEndPoint).Direction;
            if (endArrowHeadDir.IsZero)
                endArrowHeadDir = startArrowHeadDir;

            Point3D[] chain;
            // The end extension chain runs from endPoint towards center2, using the gap and extend
            // lengths. It is added once to endExtensionLineChain and once to lineChains.
            GetChainsForExtensionLine(endPoint, center2, endArrowHeadDir, dimDirection, endExtensionInterval,
                                      endExtensionLine, endExtensionDirection, endVectorPositions, useR1EndOffsetrendering, 
                                      endExtensionLineOffset,endExtensionLineOffsetR2,
                                      extensionLineGap, extensionLineExtend, out chain);
            endExtensionLineChain.Add(chain);
            lineChains.Add(chain);

            // The common line is recorded only by its two end points.
            if (trimmedCurve != null)
                dimensionCurveChains.Add(new Point3D[] { trimmedCurve.StartPoint, trimmedCurve.EndPoint });

            var forceTrimDimCurve = textExtension != null;

            // Every chain already in dimensionCurveChains, including ones added by earlier calls
            // sharing the collection, is also appended to lineChains.
            foreach (Point3D[] chain1 in dimensionCurveChains)
            {
                lineChains.Add(chain1);
            }

            // Unrotated text with a Left connect point was forced to proportion 1 at the top; the
            // assertion checks that.
            if (!rotateText && leftSideConnectPointLocation == TextSideConnectPointLocation.Left)
            {
                Debug.Assert(textPointProportion == 1.0);
            }

            // Build the dimension lines chain(s)
            if (textPointProportion == null)
            {
                if (isLimitText)
                {
                    //// process extension lines and decimation
                    Point3D[] limChain = new Point3D[2];
                    // Only one trim point set means the text lies beyond one end. The chain then
                    // reaches from the anchor to that point, pushed a further natWidth along or
                    // against dimDirection depending on reversedText.
                    if (textPntLeft != null && textPntRight == null)
                    {
                        // text is on right
                        limChain[0] = textPnt;
                        limChain[1] = textPntLeft.Value;
                        if (reversedText)
                            limChain[1] = limChain[1] - (natWidth * dimDirection);
                        else
                            limChain[1] = limChain[1] + (natWidth * dimDirection);
                    }
                    else if (textPntLeft == null && textPntRight != null)
                    {
                        // text is on left
                        limChain[0] = textPntRight.Value;
                        limChain[1] = textPnt;
                        if (reversedText)
                            limChain[0] = limChain[0] + (natWidth * dimDirection);
                        else
                            limChain[0] = limChain[0] - (natWidth * dimDirection);
                    }
                }
            }

            // A set left or right extension point gives the jog direction; with neither set it is
            // dimDirection.
            Direction leaderJogDir;
            if (leftPoint != null)
                leaderJogDir = (leftPoint.Value - center).Direction;
            else if (rightPoint != null)
                leaderJogDir = -(rightPoint.Value - center2).Direction;
            else
                leaderJogDir =  dimDirection;

            // Because extensionLines is true the condition holds, and a terminator with index 0
            // and shape None is added at center, sized by the leader circle size and arrow 1
            // width.
            if ((!isdatumSym || textPointProportion != null) || extensionLines || textExtension.Value > 0)
            {
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(
                    arrowHeads, center, leaderJogDir, settings.LeaderCircleSize, arrow1Width, 0, arrow1FillStyle,
                    LeaderTerminatorShape.None);
            }
        }
        
        /// <summary>
        /// Create an ordinate dimension display from the passed linear dimension presentation.
        /// </summary>
        /// <param name="dimensionData"></param>
        /// <param name="leaderTerminatorPosition"></param>
        /// <param name="plane"></param>
        /// <param name="notes"></param>
        /// <param name="startJogData"></param>
        /// <param name="endJogData"></param>
        /// <param name="endVectorPositions"></param>
        /// <param name="lineChains"></param>
        /// <param name="arrowHeads"></param>
        /// <param name="currentLeaderTerminatorPosition"></param>
        public static void MakeOrdinateDimensionDisplay
            (
            ILinearDimensionDisplay dimensionData, 
            LeaderTerminatorPosition leaderTerminatorPosition,
            bool? enforceDimensionLine,
            IPlane plane, 
            ICollection<INote> notes,
            Vector[] startJogData, 
            Vector[] endJogData, 
            Point3D[] endVectorPositions, 
            ICollection<Point3D[]> lineChains,
            ICollection<Point3D[]> dimensionCurveChains, 
            ICollection<Point3D[]> startExtensionLineChain, 
            ICollection<Point3D[]> endExtensionLineChain, 
            bool rotateText,
            bool useCommonDimensionLine, 
            bool followBase, 
            bool useR1StartOffsetrendering, 
            bool useR1EndOffsetrendering,
            double? startExtensionLineOffset,
            double? endExtensionLineOffset,
            double? startExtensionLineOffsetR2,
            double? endExtensionLineOffsetR2,            
            ICollection<ArrowHeadDisplay> arrowHeads, out LeaderTerminatorPosition? currentLeaderTerminatorPosition)
        {
            // The value is set before the loop so it is defined even when notes is empty; with
            // several notes the last call's value is kept.
            currentLeaderTerminatorPosition = LeaderTerminatorPosition.External;
            if (useCommonDimensionLine || followBase)
            {
                ILine extLine = dimensionData.Geometry.GetExtensionLine(1);
                Vector tvect = extLine.ProjectPoint(dimensionData.DrawThroughPoint).Point - dimensionData.MeasurementEndPoint;
                Direction tvect1 = dimensionData.Geometry.ExtensionDirection;
                double drawThroughDist = Vector.Dot(tvect1, tvect);
                LinearDimensionDisplay newDimData = new LinearDimensionDisplay(dimensionData.Geometry,
                                dimensionData.MeasurementStartPoint, dimensionData.MeasurementEndPoint, drawThroughDist);
                dimensionData = newDimData;
            }
            // Each note defaults to the midpoint proportion 0.5 with no extension or shoulder
            // data; a dimension-curve note frame overrides these with its stored parameters.
            foreach (INote textNote in notes)
            {
                double? textPointProportion = 0.5;
                double? textExtension = null;
                DimensionShoulderData? shoulderData = null;
                IDimensionCurveNoteFrame noteFrame = textNote.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (noteFrame != null)
                {
                    noteFrame.TryGetInsideAndOutsideParameters(textNote, out textPointProportion, out textExtension);
                    shoulderData = noteFrame.ShoulderData;
                }

                DimensionShoulderPosition? defaultDimensionShoulderPosition;
                Point3D? leftShoulderPoint;
                Point3D? centerShoulderPoint;
                Point3D? rightShoulderPoint;
                // All notes append to the same shared collections; the shoulder points returned
                // per note are not used here.
                MakeOrdinateDimensionDisplay
                    (
                    plane,
                    dimensionData.MeasurementStartPoint,
                    dimensionData.MeasurementEndPoint,
                    dimensionData.GetJogUpdatedStartPoint(startJogData),
                    dimensionData.GetJogUpdatedEndPoint(endJogData),
                    dimensionData.EndExtensionDirection,
                    dimensionData.Geometry.MeasurementDirection,
                    dimensionData.Geometry.GetExtensionReferenceInterval(0),
                    dimensionData.Geometry.GetExtensionReferenceInterval(1),
                    dimensionData.Geometry.GetExtensionLine(0),
                    dimensionData.Geometry.GetExtensionLine(1),
                    dimensionData.StartPointToCurveDistance,
                    leaderTerminatorPosition,
                    enforceDimensionLine,
                    dimensionData.Geometry.ExtensionDirection,
                    textNote,
                    textPointProportion,
                    textExtension,
                    startJogData,
                    endJogData,
                    endVectorPositions,
                    lineChains,
                    dimensionCurveChains,
                    startExtensionLineChain,
                    endExtensionLineChain,
                    arrowHeads, rotateText, useCommonDimensionLine, ref shoulderData, useR1StartOffsetrendering,
                    useR1EndOffsetrendering, 
                    startExtensionLineOffset,endExtensionLineOffset,
                    startExtensionLineOffsetR2,endExtensionLineOffsetR2,
                    out defaultDimensionShoulderPosition,
                    out currentLeaderTerminatorPosition,
                    out leftShoulderPoint,
                    out centerShoulderPoint,
                    out rightShoulderPoint
                    );

                // The private overload always returns a null default shoulder position, so this
                // stores null on the frame.
                if (noteFrame != null)
                    noteFrame.DefaultShoulderPosition = defaultDimensionShoulderPosition;
            }

            // Overlapping chains from several notes are only merged and retrimmed when
            // notesPlacementMode is false; a single note's chains are left as built.
            if (!notesPlacementMode && notes.Count > 1)
            {
                /////During ordinate dimensions creation and modification
                CleanupAndRetrim(ref lineChains);
                CleanupAndRetrim(ref dimensionCurveChains);
                CleanupAndRetrim(ref startExtensionLineChain);
                CleanupAndRetrim(ref endExtensionLineChain);
            }
        }

       
        /// <summary>
        /// Places one ordinate note and appends its end extension chain, and a terminator at each
        /// end of the dimension line, to the shared collections. The dimension line runs between
        /// the jog-updated start and end projected onto the measurement axis, raised by
        /// startPointToCurveDistance.
        /// </summary>
        private static void MakeOrdinateDimensionDisplay
            (
                IPlane plane, 
                Point3D measurementStartPoint, 
                Point3D measurementEndPoint,
                Point3D jogUpdatedStartPoint, 
                Point3D jogUpdatedEndPoint, 
                Direction endExtensionDirection,
                Direction dimDirection, 
                Interval startExtensionInterval, 
                Interval endExtensionInterval,
                ILine startExtensionLine, 
                ILine endExtensionLine, 
                double startPointToCurveDistance,
                LeaderTerminatorPosition leaderTerminatorPosition, 
                bool? enforceDimensionLine,
                Direction extDirection, 
                INote textNote, 
                double? textPointInnerProportion,
                double? textPointExtension, 
                Vector[] startJogData, 
                Vector[] endJogData, 
                Point3D[] endVectorPositions,
                ICollection<Point3D[]> lineChains,
                ICollection<Point3D[]> dimensionCurveChains,
                ICollection<Point3D[]> startExtensionLineChain, 
                ICollection<Point3D[]> endExtensionLineChain,
                ICollection<ArrowHeadDisplay> arrowHeads, 
                bool rotateText, 
                bool useCommonDimensionLine,
                ref DimensionShoulderData? shoulderData, 
                bool useR1StartOffsetrendering, 
                bool useR1EndOffsetrendering,
                double? startExtensionLineOffset,
                double? endExtensionLineOffset,
                double? startExtensionLineOffsetR2,
                double? endExtensionLineOffsetR2,
                out DimensionShoulderPosition? defaultDimensionShoulderPosition, 
                out LeaderTerminatorPosition? currentLeaderTerminatorPosition,
                out Point3D? leftShoulderPoint, 
                out Point3D? centerShoulderPoint, 
                out Point3D? rightShoulderPoint)
        {
            // As in the baseline helper, unrotated text is anchored at the projected end, so the
            // proportion becomes 1 and the extension is cleared.
            if (!rotateText)
            {
                textPointInnerProportion = 1;
                textPointExtension = null;
            }

            // The same precondition holds: the note's parent must be a dimension presentation that
            // also implements IEvaluationWithDimensionCurve.
            IDimensionPresentation dimPres = textNote.Parent as IDimensionPresentation;
            DimensionTolerance tolerance = ((IEvaluationWithDimensionCurve)dimPres).Dimension.Tolerance;

            // when super sketch is not active, the settings are based on the sketch view
            IUserDetailSettings settings = DetailSettingsHelper.GetSettings(textNote);

            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                // when super sketch is active, the settings are based on the active plane (and scale)
                // we should undo scaling of the settings, since we'll create a local settings object later
                // on for the local scale
                double dimScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(dimPres);
                UserDetailSettings localSettings = (UserDetailSettings)settings.CreateLocalCopy();
                localSettings.Rescale(1 / dimScale);
                settings = localSettings;

                // also, when super sketch view-aligned is in use we need to transform the frame
                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    IPlane correctFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(dimPres);
                    plane = new Plane(plane.Origin, correctFrame.DirX, correctFrame.DirY);
                }
            }

            double extensionLineGap = settings.ExtensionLineGap;
            double extensionLineExtend = settings.ExtensionLineExtend;
            double dimensionLineExtend = settings.DimensionLineExtend;
            // Unlike the baseline helper, only a limit tolerance zeroes the gap here; datum
            // symbols are not checked.
            double textTopToDimensionLineDistance =
                tolerance.Type == DimensionToleranceType.Limit ? 0 : settings.LeaderTextBoxGap;

            LeaderTerminatorFillStyle arrow1FillStyle = dimPres.Arrow1EffectiveFillStyle;
            LeaderTerminatorShape arrow1Shape = dimPres.Arrow1EffectiveShape;
            LeaderTerminatorFillStyle arrow2FillStyle = dimPres.Arrow2EffectiveFillStyle;
            LeaderTerminatorShape arrow2Shape = dimPres.Arrow2EffectiveShape;
            double arrow1Length = dimPres.Arrow1EffectiveLength;
            double arrow1Width = dimPres.Arrow1EffectiveWidth;
            double arrow2Length = dimPres.Arrow2EffectiveLength;
            double arrow2Width = dimPres.Arrow2EffectiveWidth;

            TextSideConnectPointLocation leftSideConnectPointLocation = rotateText
                                                                            ? TextSideConnectPointLocation.Center
                                                                            : TextSideConnectPointLocation.Left;
            // With isLimitText false, measScale is 0 only for limit tolerances and the limit-text
            // branches below are not taken.
            bool isLimitText = false;
            double measScale = (isLimitText || tolerance.Type == DimensionToleranceType.Limit) ? 0 : 0.35;
            if (isLimitText)
            {
                textTopToDimensionLineDistance = 0;
            }

            Matrix planeTransform = Matrix.CreateTransformToFrame(
                plane.Origin, plane.DirX, plane.DirY).Inverse;

            Direction textAxisDir = rotateText ? (planeTransform * dimDirection) : (planeTransform * extDirection);

            double textAngle = GetTextAngle(false, textAxisDir, out bool reversedText);
            // The measurement axis passes through the measurement end point, and both jog-updated
            // points are projected onto it.
            Line dimAxis = new Line(measurementEndPoint, dimDirection);
            Point3D projStartPoint = dimAxis.ProjectPoint(jogUpdatedStartPoint).Point;
            Point3D projEndPoint = dimAxis.ProjectPoint(jogUpdatedEndPoint).Point;
            // jogLength is signed: it turns negative when the projected end lies against
            // dimDirection from the projected start. For example, an end 4 units behind the start
            // gives -4. Coincident projections give 0, and the direction check is skipped.
            Vector extensionLength = projEndPoint - projStartPoint;
            double jogLength = extensionLength.Magnitude;
            if (!extensionLength.Direction.IsZero)
            {
                if (extensionLength.Direction.IsOppositeTo(dimDirection))
                    jogLength = -jogLength;
            }

            Matrix textMatrix = Matrix.CreateScaleAboutPoint((textNote as IAnnotation).TransformToModelScale,
                                                             Point3D.Origin);
            double textWidth = textNote.NoteText.IntrinsicWidth * (textNote as IAnnotation).TransformToModelScale;
            double textHeight = textNote.NoteText.Height * (textNote as IAnnotation).TransformToModelScale;

            currentLeaderTerminatorPosition = LeaderTerminatorPosition.External;

            // pnt1 and pnt2 are the two ends of the dimension line, each projected point raised by
            // the same distance along the extension direction.
            Point3D pnt1 = projStartPoint + startPointToCurveDistance * extDirection;
            Point3D pnt2 = projEndPoint + startPointToCurveDistance * extDirection;
            Point3D textPnt;
            // A proportion is measured from the projected start by the signed jog length, so a
            // jogLength of 10 with proportion 0.5 puts the text 5 units along, at the midpoint. A
            // positive extension starts at the projected end and any other value at the projected
            // start.
            if (!rotateText)
            {
                textPnt = projEndPoint;
            }
            else if (textPointInnerProportion != null)
            {
                textPnt = projStartPoint + jogLength * textPointInnerProportion.Value * dimDirection;
            }
            else
            {
                Point3D textPointInner = (textPointExtension.Value > 0) ? projEndPoint : projStartPoint;
                textPnt = textPointInner + textPointExtension.Value * dimDirection;
            }

            textPnt += startPointToCurveDistance * extDirection;
            Point3D textPntInPlane = planeTransform * textPnt;

            Point3D? textPntLeft = null, textPntRight = null;

            Point3D natLeftPnt = textMatrix * GetLeftConnectPoint(textNote.NoteText, leftSideConnectPointLocation);
            var natWidth = (textMatrix * GetRightConnectPoint(textNote.NoteText, leftSideConnectPointLocation) -
                            natLeftPnt).Magnitude;
            double distanceToDimLine = GetTextTopToDimensionLineDistance(isLimitText, textNote, natLeftPnt, tolerance,
                leftSideConnectPointLocation == TextSideConnectPointLocation.Left);

            defaultDimensionShoulderPosition = null;

            // Proportion-placed rotated text moves back by the gap when reversed, and by width
            // plus gap otherwise; here no common-line entry flags are involved.
            if (rotateText)
            {
                if (textPointInnerProportion != null)
                {
                    if (reversedText)
                    {
                        textPntInPlane -= textTopToDimensionLineDistance * textAxisDir;
                    }
                    else
                    {
                        textPntInPlane -= (textWidth + textTopToDimensionLineDistance) * textAxisDir;
                    }
                }
                else if (textPointExtension.Value > 0)
                {
                    // A positive extension shifts by natWidth + gap - textWidth when reversed, or
                    // gap - textWidth otherwise, and records the anchor as the right or left trim
                    // point.
                    if (reversedText)
                    {
                        textPntRight = textPnt;
                        textPntInPlane = textPntInPlane - textWidth * textAxisDir +
                                         (natWidth + textTopToDimensionLineDistance) * textAxisDir;
                    }
                    else
                    {
                        textPntLeft = textPnt;
                        textPntInPlane = textPntInPlane - textWidth * textAxisDir +
                                         textTopToDimensionLineDistance * textAxisDir;
                    }
                }
                else
                {
                    // A zero or negative extension moves the text back by the gap when reversed,
                    // or by natWidth plus gap otherwise.
                    if (reversedText)
                    {
                        textPntLeft = textPnt;
                        textPntInPlane -= textTopToDimensionLineDistance * textAxisDir;
                    }
                    else
                    {
                        textPntRight = textPnt;
                        textPntInPlane -= (natWidth + textTopToDimensionLineDistance) * textAxisDir;
                    }
                }
            }
            else
            {
                // A negative startPointToCurveDistance flips both the shift direction and the
                // reversed flag, so the width term is added on the side the text is pushed to.
                bool reversed = reversedText;
                Direction shiftDir = textAxisDir;
                if (startPointToCurveDistance < 0)
                {
                    shiftDir = -shiftDir;
                    reversed = !reversed;
                }

                if (reversed)
                {
                    textPntInPlane += (textWidth + textTopToDimensionLineDistance + extensionLineExtend) * shiftDir;
                }
                else
                {
                    textPntInPlane += (textTopToDimensionLineDistance + extensionLineExtend) * shiftDir;
                }
            }

            // The vertical text offset is applied in plane coordinates, then the point is mapped
            // back to model space for SetShiftedOrigin.
            textPntInPlane.Y += distanceToDimLine;

            Point3D textPntTrans = planeTransform.Inverse * textPntInPlane;

            SetShiftedOrigin(textNote, plane, textPntTrans, textAngle, 0, -distanceToDimLine, out leftShoulderPoint,
                             out centerShoulderPoint, out rightShoulderPoint);

            // When both jog projections coincide, pnt1 equals pnt2 and the line has zero length,
            // so no trim points are kept.
            if (textPointInnerProportion != null)
            {
                if ((pnt1 == pnt2))
                {
                    textPntRight = textPntLeft = null;
                }
                else if (isLimitText)
                {
                    textPntRight = textPntLeft = null;
                }
                else
                {
                    TrimDimensionCurveByText(new LineSegment(pnt1, pnt2), textNote, tolerance.Type, measScale,
                                             out textPntLeft, out textPntRight);
                }
            }

            // The end terminator direction points from the jog-updated end to pnt2; a zero vector
            // falls back to the start direction chosen from the sign of the offset.
            Direction startArrowHeadDir = startPointToCurveDistance < 0 ? -extDirection : extDirection,
                      endArrowHeadDir = (pnt2 - jogUpdatedEndPoint).Direction;
            if (endArrowHeadDir.IsZero)
                endArrowHeadDir = startArrowHeadDir;

            Point3D[] chain;
            // The end extension chain runs from the measurement end point to pnt2 and is added
            // once to each of the two collections.
            GetChainsForExtensionLine(measurementEndPoint, pnt2, endArrowHeadDir, dimDirection, endExtensionInterval,
                                      endExtensionLine, endExtensionDirection, endVectorPositions,
                                      useR1EndOffsetrendering, 
                                      endExtensionLineOffset,endExtensionLineOffsetR2,
                                      extensionLineGap,
                                      extensionLineExtend, out chain);
            endExtensionLineChain.Add(chain);
            lineChains.Add(chain);

            // Every chain in dimensionCurveChains, including ones from earlier calls on the same
            // collection, is copied into lineChains.
            foreach (Point3D[] chain1 in dimensionCurveChains)
            {
                lineChains.Add(chain1);
            }

            // Left location occurs only for unrotated text, which forced a proportion of 1 above;
            // the assertion checks that forced proportion.
            if (leftSideConnectPointLocation == TextSideConnectPointLocation.Left)
            {
                Debug.Assert(textPointInnerProportion == 1.0);
            }

            // Build the dimension lines chain(s)
            if (textPointInnerProportion == null)
            {
                // With isLimitText false this block is skipped; when it runs, it builds a
                // two-point chain from the anchor past the single recorded trim point by natWidth.
                if (isLimitText)
                {
                    //// process extension lines and decimation
                    Point3D[] limChain = new Point3D[2];
                    if (textPntLeft != null && textPntRight == null)
                    {
                        // text is on right
                        limChain[0] = textPnt;
                        limChain[1] = textPntLeft.Value;
                        if (reversedText)
                            limChain[1] = limChain[1] - (natWidth * dimDirection);
                        else
                            limChain[1] = limChain[1] + (natWidth * dimDirection);
                    }
                    else if (textPntLeft == null && textPntRight != null)
                    {
                        // text is on left
                        limChain[0] = textPntRight.Value;
                        limChain[1] = textPnt;
                        if (reversedText)
                            limChain[0] = limChain[0] + (natWidth * dimDirection);
                        else
                            limChain[0] = limChain[0] - (natWidth * dimDirection);
                    }
                }
            }

            // The terminators face each other: arrow 1 at pnt1 points along dimDirection with
            // index 0, and arrow 2 at pnt2 points against it with index 1. Both pass
            // LeaderTerminatorShape.Blank as the last argument.
            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(
                arrowHeads, pnt1, dimDirection, arrow1Length, arrow1Width, 0, arrow1FillStyle, LeaderTerminatorShape.Blank);

            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(
                arrowHeads, pnt2, -dimDirection, arrow2Length, arrow2Width, 1, arrow2FillStyle, LeaderTerminatorShape.Blank);
            // This runs after both terminators are added, so it sees every terminator and line
            // chain collected so far, including those from earlier notes.
            UpdateClosedBlankStyleDimLines(arrowHeads, lineChains);
        }
    }
}
