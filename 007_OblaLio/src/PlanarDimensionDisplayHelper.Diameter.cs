/*
 * Builds the display geometry of a diameter dimension on a plane, from a circle's center and
 * radius and a chosen text position. MakeDiameterDimensionDisplay reads sizes from the detail
 * settings and the dimension presentation. It then picks one of two layouts: text inside the
 * circle, on one chord through the center that is split around the text, or text outside, with a
 * leader from the nearer circle point and an optional horizontal shoulder. It places the note
 * through SetShiftedOrigin, trims segments around the text with TrimDimensionCurveByText, and
 * fills the caller's line, curve and arrowhead collections. Both helpers branch on
 * notesPlacementMode before doing their normal work.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OblaLio;

namespace OblaLio
{
    
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        /// Results go only into the caller's collections and the out parameters, and shoulderData
        /// is read here but never assigned. Every out value is assigned on each path:
        /// defaultDimensionShoulderPosition stays null except for horizontal text outside the
        /// circle, and the shoulder points come from SetShiftedOrigin.
        /// </summary>
        [ConditionalCallableByAddInsOrCustomization]
        public static void MakeDiameterDimensionDisplay(IPlane plane, Point3D centerPoint, double radius,
            Point3D textPoint, LeaderTerminatorPosition leaderTerminatorPosition, bool? enforceDimensionLine, bool? oneLeaderTerminator,
            INote textNote, ICollection<Point3D[]> lineChains, ICollection<Point3D[]> dimensionCurveChains,
            ICollection<ArrowHeadDisplay> arrowHeads, bool useNominalTextBox, ref DimensionShoulderData? shoulderData,
            out DimensionShoulderPosition? defaultDimensionShoulderPosition, out LeaderTerminatorPosition? currentLeaderTerminatorPosition,
            out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
        {
            defaultDimensionShoulderPosition = null;
            // The note's parent must be a dimension presentation, because the cast gives null
            // otherwise and the next line would then throw a NullReferenceException.
            IDimensionPresentation noteParent = textNote.Parent as IDimensionPresentation;
            DimensionTolerance tolerance = noteParent.Dimension.Tolerance;
            bool isDatum = textNote.IsDatumSymbol;
            IUserDetailSettings detailSettings = DetailSettingsHelper.GetSettings(textNote);
            // In the super sketch context, the settings are rescaled by the inverse of the
            // dimension scale, and the rescaled local copy is used for every size read below in
            // place of detailSettings.
            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions)
            {
                double dimensionScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(noteParent);
                UserDetailSettings rescaledSettings = detailSettings.CreateLocalCopy();
                rescaledSettings.Rescale(1d/dimensionScale);
                detailSettings = rescaledSettings;

                if (OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchRotateDimensions)
                {
                    IPlane viewAlignedFrame = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionViewAlignedFrame(noteParent);
                    // If there is a rotation to deal with, for instance, in the super sketch context, then rotate the dimension frame to align with that. But keep the dimension z-axis.
                    plane = new Plane(plane.Origin, viewAlignedFrame.DirX, viewAlignedFrame.DirY);
                }
            }
            double shoulderLength = detailSettings.DefaultLeaderShoulderLength;
            // The leader-to-text-box gap applies only when the dimension has a tolerance and the
            // note is not a datum symbol; otherwise the gap is zero.
            double textBoxGap = (tolerance.Type == DimensionToleranceType.None || isDatum) ? 0 : detailSettings.LeaderTextBoxGap;
            LeaderTerminatorFillStyle arrowHeadFillStyle = noteParent.Arrow1EffectiveFillStyle;
            LeaderTerminatorShape arrowHeadShape = noteParent.Arrow1EffectiveShape;
            double arrowHeadLength = noteParent.Arrow1EffectiveLength;
            double arrowHeadWidth = noteParent.Arrow1EffectiveWidth;
            double dimensionLineExtend = detailSettings.DimensionLineExtend;
            // Text counts as horizontal if the note itself enforces it or if the detail settings
            // ask for horizontal dimension text.
            bool nudgeTextHorizontal = NoteExtensions.EnforceHorizontalDimensionText(textNote, false);
            if (!nudgeTextHorizontal)
            {
                nudgeTextHorizontal = detailSettings.DimensionTextIsHorizontal;
            }
            TextSideConnectPointLocation textLocation = (TextSideConnectPointLocation)detailSettings.DefaultDimensionTextLocation;
            // When the note forces horizontal text but the settings do not, the configured text
            // location is replaced by Inside_Right.
            if (nudgeTextHorizontal && !detailSettings.DimensionTextIsHorizontal)
                textLocation = TextSideConnectPointLocation.Inside_Right;
            // Only the two straddle locations allow slanted text. The 0.35 gap scale is passed to
            // trimming only when the text is not straddling and a tolerance exists.
            bool slantedTextAllowed = textLocation == TextSideConnectPointLocation.Straddle_Right || textLocation == TextSideConnectPointLocation.Straddle_Left;
            double straddleGap = slantedTextAllowed || tolerance.Type == DimensionToleranceType.None ? 0.0 : 0.35;

            // Datum symbols override the caller's choices: terminators are always dimension-only,
            // and the text is always horizontal at Inside_Right with no straddle gap.
            if (isDatum)
            {
                leaderTerminatorPosition = LeaderTerminatorPosition.DimensionOnly;
                enforceDimensionLine = false;
                nudgeTextHorizontal = true;
                textLocation = TextSideConnectPointLocation.Inside_Right;
                slantedTextAllowed = false;
                straddleGap = 0d;
            }

            // Aligned (non-horizontal) text never gets a shoulder. Slanted text gets no text box
            // gap, whether it is horizontal or not.
            if (!nudgeTextHorizontal)
            {
                shoulderLength = 0;
                if (slantedTextAllowed)
                    textBoxGap = 0;
            }
            else
            {
                if (slantedTextAllowed)
                    textBoxGap = 0;
            }

            // The inverse of the plane's frame transform maps world directions into the plane's
            // own axes, so dir2 is measured against DirX and DirY when the text angle is chosen.
            Matrix to2dMatrix = Matrix.CreateTransformToFrame(plane.Origin, plane.DirX, plane.DirY).Inverse;

            // This is the direction from the center toward the text. If the text sits exactly on
            // the center, the direction falls back to the plane's X axis, so the line below stays
            // defined.
            Direction direction = new Direction(centerPoint, textPoint);
            if (direction.IsZero)
                direction = plane.DirX;
            Direction dir2 = to2dMatrix * direction;
            bool use90ShoulderZigZag;
            double textAngle = GetTextAngle(nudgeTextHorizontal, dir2, out use90ShoulderZigZag);

            double noteShift = 0;
            // Intersecting the full circle with the line through its center gives the two ends of
            // the diameter. All later code indexes entries 0 and 1, so it needs exactly two
            // intersection points, which a positive radius gives.
            ICollection<ICurveCurveIntPoint> intPoints = TrimHelper.IntersectCurves(new Circle(centerPoint, plane.DirZ, radius), new Line(centerPoint, direction));
            List<Point3D> intPointList = new List<Point3D>();
            foreach(ICurveCurveIntPoint intPoint in intPoints)
            {
                intPointList.Add(intPoint.First.Point);
            }

            // Adaptive maps to true and NoteOnly to false, while DimensionOnly keeps the initial
            // true. True points the terminators toward the center; false flips them and adds
            // extension stubs outside the circle.
            bool onLeaderTerminatorPosition = true;
            if (leaderTerminatorPosition == LeaderTerminatorPosition.Adaptive)
                onLeaderTerminatorPosition = true;
            else if (leaderTerminatorPosition == LeaderTerminatorPosition.NoteOnly)
                onLeaderTerminatorPosition = false;
            // A single terminator can be requested only when the mode is not DimensionOnly.
            bool showTwoLeaderTerminators = true;
            if (leaderTerminatorPosition != LeaderTerminatorPosition.DimensionOnly && oneLeaderTerminator.HasValue &&
                oneLeaderTerminator.Value)
                showTwoLeaderTerminators = false;

            // Text strictly inside the circle selects the inside layout and forces two
            // terminators. For example, with radius 10, text 4 from the center is inside, while
            // text at 10 or 12 uses the leader layout.
            bool allowSingleLeaderTerminator = (textPoint - centerPoint).Magnitude < radius;
            if (allowSingleLeaderTerminator)
                showTwoLeaderTerminators = true;
            Point3D leaderPoint;
            Point3D? textCurvePointStart = null;
            Point3D? textCurvePointEnd = null;
            Point3D? SEM_start = null;
            Point3D? SEM_end = null;
            Point3D origPoint;

            // Text sizes are in note units and are multiplied by the note's model scale. Scaling
            // about the origin lets the connect points be scaled as offsets from the note origin.
            double scale = textNote.TransformToModelScale;
            Matrix scaleMatrix = Matrix.CreateScaleAboutPoint(scale, Point3D.Origin);
            // When the text carries a flag note, its full Width is used instead of IntrinsicWidth.
            double textWidth = (((textNote.NoteText.Properties.Flagnote != null) ? textNote.NoteText.Width
                : textNote.NoteText.IntrinsicWidth) * scale);
            double textHeight = (textNote.NoteText.Height * scale);
            if (useNominalTextBox)
            {
                // With a nominal text box, the nominal height replaces the measured text height.
                textHeight = (GetNominalTextHeight(textNote) * scale);
            }
            // textThickness is the scaled distance between the left and right connect points for
            // the chosen text location.
            Point3D connectPointLeft = scaleMatrix * GetLeftConnectPoint(textNote.NoteText, textLocation);
            double textThickness = (scaleMatrix * GetRightConnectPoint(textNote.NoteText, textLocation) - connectPointLeft).
                Magnitude;
            // textTopToLine is added along DirY to every note origin below and passed negated to
            // SetShiftedOrigin as the vertical shift.
            double textTopToLine = GetTextTopToDimensionLineDistance(slantedTextAllowed,
                    textNote, connectPointLeft, tolerance, useNominalTextBox);

            // In the inside layout the dimension segment spans the whole diameter, from the first
            // intersection (leaderPoint) to the second (SEM_end).
            if (allowSingleLeaderTerminator)
            {
                leaderPoint = intPointList[0];
                SEM_end = intPointList[1];

                if (nudgeTextHorizontal)
                {
                    // Horizontal text is centered on the text point and raised by textTopToLine.
                    // For example, with textPoint (0,0), textWidth 6 and textTopToLine 1, the
                    // origin lands at (-3,1).
                    origPoint = textPoint - (textWidth / 2) * plane.DirX + textTopToLine * plane.DirY;
                }
                else
                {
                    // Aligned text is shifted left by half its thickness, and the same shift is
                    // handed to SetShiftedOrigin as the horizontal shift.
                    noteShift = textThickness / 2;
                    origPoint = textPoint - noteShift * plane.DirX + textTopToLine * plane.DirY;
                }

                SetShiftedOrigin(textNote, plane, origPoint, textAngle, noteShift, -textTopToLine,
                    out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);

                LineSegment dimensionSegment = new LineSegment(leaderPoint, SEM_end.Value);
                // Slanted aligned text straddles the line, so nothing is trimmed and SEM_start
                // stays null. The DimensionOnly branch then draws the full diameter, and the other
                // branches draw only the first chain.
                if (slantedTextAllowed && !nudgeTextHorizontal)
                {
                    SEM_start = null;
                    textCurvePointStart = SEM_start;
                }
                else
                {
                    TrimDimensionCurveByText(dimensionSegment, textNote, tolerance.Type, straddleGap,
                        out textCurvePointStart, out SEM_start);
                }
                // If trimming gave no start point, the first chain runs to the far intersection
                // and covers the whole diameter.
                if (!textCurvePointStart.HasValue)
                {
                    textCurvePointStart = intPointList[1];
                }
            }
            else
            {
                // In the leader layout, the leader starts at whichever diameter end is nearer the
                // text, with a tie picking entry 0, and it runs to textPoint.
                leaderPoint = (intPointList[0] - textPoint).Magnitude > (intPointList[1] - textPoint).Magnitude ?
                                 intPointList[1] : intPointList[0];
                textCurvePointStart = textPoint;


                if (nudgeTextHorizontal)
                {
                    // The leader is sloped here, so a horizontal shoulder is drawn from textPoint
                    // on the side away from the leader. For example, with leaderPoint at x=5 and
                    // textPoint at x=12, the dot product is 7 (≥ 0). The shoulder then extends
                    // toward +DirX, the text is placed past its end plus textBoxGap, and the
                    // default position is Left.
                    if (false == (leaderPoint - textCurvePointStart.Value).Direction.IsParallelTo(plane.DirX))
                    { 
                        Point3D pointB = Point3D.Origin;
                        Point3D? textCurvePointEnd2 = null;
                        if (Vector.Dot(textCurvePointStart.Value - leaderPoint, plane.DirX) >= 0)
                        {
                            textCurvePointEnd2 = textPoint + (shoulderLength + connectPointLeft.X) * plane.DirX;
                            pointB = textCurvePointEnd2.Value + (textBoxGap - connectPointLeft.X) *
                                        plane.DirX + textTopToLine * plane.DirY;

                            defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                        }
                        else
                        {
                            // On the other side the shoulder extends toward -DirX. The offset
                            // includes textWidth minus textThickness, so the text's right connect
                            // point lands at the end of the shoulder.
                            textCurvePointEnd2 = textPoint - (textWidth - textThickness + shoulderLength - connectPointLeft.X) * plane.DirX;
                            pointB = textCurvePointEnd2.Value - (textBoxGap + textThickness + connectPointLeft.X) *
                                        plane.DirX + textTopToLine * plane.DirY;
                            defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                        }
                        // Stored shoulder data overrides the computed default: its Length replaces
                        // shoulderLength and its Position picks the side. Any other position
                        // centers the note on textPoint using half its width and height and leaves
                        // textCurvePointEnd null, so no shoulder line is drawn.
                        if (shoulderData != null)
                        {
                            if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                            {
                                textCurvePointEnd = textPoint + (shoulderData.Value.Length + connectPointLeft.X) * plane.DirX;
                                origPoint = textCurvePointEnd.Value + (textBoxGap - connectPointLeft.X) *
                                            plane.DirX + textTopToLine * plane.DirY;
                            }
                            else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                            {

                                textCurvePointEnd = textPoint - (shoulderData.Value.Length - connectPointLeft.X) * plane.DirX;
                                origPoint = textCurvePointEnd.Value - (textBoxGap + textThickness + connectPointLeft.X) *
                                            plane.DirX + textTopToLine * plane.DirY;
                            }
                            else
                            {
                                origPoint = textPoint - textWidth / 2 * plane.DirX + textHeight / 2 * plane.DirY;
                            }
                        }
                        else
                        {
                            // Without stored data, the default shoulder end and note origin
                            // computed above are used.
                            textCurvePointEnd = textCurvePointEnd2;
                            origPoint = pointB;
                        }
                    }
                    else
                    {

                        // The leader is already horizontal, so no default shoulder is drawn. Only
                        // the Right case sets point2, which later becomes the end of a short line
                        // from textPoint.
                        Point3D pointB = Point3D.Origin;
                        Point3D? point2 = null;
                        if (Vector.Dot(textCurvePointStart.Value - leaderPoint, plane.DirX) >= 0)
                        {
                            pointB = (textPoint - (textBoxGap + textWidth - textThickness - connectPointLeft.X) * plane.DirX + textTopToLine * plane.DirY);
                            defaultDimensionShoulderPosition = DimensionShoulderPosition.Left;
                        }
                        else
                        {
                            point2 = textPoint - (textWidth - textThickness - connectPointLeft.X) * plane.DirX;

                            pointB = point2.Value - (textBoxGap + textThickness + connectPointLeft.X) *
                                        plane.DirX + textTopToLine * plane.DirY;
                            defaultDimensionShoulderPosition = DimensionShoulderPosition.Right;
                        }
                        if (shoulderData != null)
                        {
                            if (shoulderData.Value.Position == DimensionShoulderPosition.Left)
                            {
                                textCurvePointEnd = textPoint + (shoulderData.Value.Length + connectPointLeft.X) * plane.DirX;
                                origPoint = textCurvePointEnd.Value + (textBoxGap - connectPointLeft.X) * plane.DirX + textTopToLine * plane.DirY;
                            }
                            else if (shoulderData.Value.Position == DimensionShoulderPosition.Right)
                            {

                                textCurvePointEnd = textPoint - (shoulderData.Value.Length - connectPointLeft.X) * plane.DirX;
                                origPoint = textCurvePointEnd.Value - (textBoxGap + textThickness + connectPointLeft.X) * plane.DirX + textTopToLine * plane.DirY;
                            }
                            else
                            {
                                origPoint = textPoint - textWidth / 2 * plane.DirX + textHeight / 2 * plane.DirY;
                            }
                        }
                        else
                        {
                            // point2 is null in the Left case, so that case adds no line from
                            // textPoint.
                            if (point2 != null)
                                textCurvePointEnd = point2;
                            origPoint = pointB;
                        }
                    }
                }
                else
                {
                    // Slanted aligned text is shifted by half its thickness. Other aligned text is
                    // shifted by its full thickness only for the 90-degree zigzag, and textPoint
                    // is pushed away from the center by textBoxGap before the origin is computed
                    // from it.
                    if (slantedTextAllowed)
                    {
                        noteShift = textThickness / 2;
                    }
                    else
                    {
                        if (use90ShoulderZigZag)
                        {
                            noteShift = textThickness;
                        }
                        textPoint += textBoxGap * direction;
                    }

                    origPoint = textPoint - noteShift * plane.DirX + textTopToLine * plane.DirY;
                    if (slantedTextAllowed)
                    {
                        // For slanted text, a short line continues past textPoint along the leader
                        // direction by the same half-thickness shift.
                        textCurvePointEnd = textPoint + noteShift * direction;
                    }
                }

                // The note is placed here for the leader layout, after every branch has chosen
                // origPoint and noteShift.
                SetShiftedOrigin(textNote, plane, origPoint, textAngle, noteShift, -textTopToLine,
                    out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);

                if (shoulderData != null)
                {
                    // With a Center shoulder there is no shoulder line, so the leader itself is
                    // trimmed by the text box unless the text is slanted and aligned. The trimmed
                    // start then becomes the leader's end.
                    if (shoulderData.Value.Position == DimensionShoulderPosition.Center)
                    {
                        Point3D? trimStartPoint = null;
                        Point3D? trimEndPoint = null;
                        LineSegment leaderSegment = new LineSegment(leaderPoint, textCurvePointStart.Value);
                        if (!slantedTextAllowed || nudgeTextHorizontal)
                        {
                            TrimDimensionCurveByText(leaderSegment, textNote, tolerance.Type, straddleGap,
                                out trimStartPoint, out trimEndPoint);
                        }
                        if (trimStartPoint.HasValue)
                        {
                            textCurvePointStart = trimStartPoint.Value;
                        }
                    }
                }
            }

            // In DimensionOnly mode, the leader chain is drawn first. Then comes either the
            // trimmed remainder SEM_start to SEM_end or, when nothing was trimmed, the full
            // diameter, and both diameter ends get terminators pointing toward the center.
            if (leaderTerminatorPosition == LeaderTerminatorPosition.DimensionOnly)
            {
                if (isDatum && detailSettings.DatumSymbolAttachment == DatumSymbolAttachment.Edge)
                { 
                    // With edge attachment, the datum leader end is moved toward the text by
                    // LeaderTextBoxGap, shortening the leader by that gap.
                    leaderPoint -= detailSettings.LeaderTextBoxGap * (leaderPoint - textCurvePointStart.Value).Direction;
                }
                dimensionCurveChains.Add(new Point3D[] { leaderPoint, textCurvePointStart.Value });
                if (SEM_start != null)
                {
                    dimensionCurveChains.Add(new Point3D[] { SEM_start.Value, SEM_end.Value });
                }
                else
                { 
                    dimensionCurveChains.Add(new Point3D[] { intPointList[0], intPointList[1] });
                }
                // The shoulder or continuation line is added only for horizontal or slanted text.
                if (textCurvePointEnd != null && (nudgeTextHorizontal || slantedTextAllowed))
                {
                    lineChains.Add(new Point3D[] { textPoint, textCurvePointEnd.Value });
                }

                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, intPointList[0], (centerPoint - intPointList[0]).Direction,
                    arrowHeadLength, arrowHeadWidth, 0, arrowHeadFillStyle, arrowHeadShape);
                ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, intPointList[1], (centerPoint - intPointList[1]).Direction,
                    arrowHeadLength, arrowHeadWidth, 1, arrowHeadFillStyle, arrowHeadShape);
                if (isDatum && !allowSingleLeaderTerminator)
                {
                    // A datum outside the circle also gets a mark at the leader end. The triangle
                    // branch sets its terminator back from leaderPoint by arrowHeadLength, with a
                    // width derived from that length. The edge branch draws a line perpendicular
                    // to the leader in the plane, 2 × arrowHeadLength long and centered on
                    // leaderPoint.
                    Direction datumLineNorm = (centerPoint - leaderPoint).Direction;
                    Point3D lineEnd = leaderPoint - arrowHeadLength * datumLineNorm;
                    arrowHeadWidth = arrowHeadLength / 1.73205;
                    if (!isDatum || detailSettings.DatumSymbolAttachment == DatumSymbolAttachment.Triangle)
                    {
                        ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, lineEnd, datumLineNorm
                            , arrowHeadLength, arrowHeadWidth, 2, arrowHeadFillStyle, arrowHeadShape);
                    }
                    else
                    {
                        Point3D attachPoint = leaderPoint;
                        Direction edgeDirection = Direction.Cross(datumLineNorm, plane.DirZ);
                        lineChains.Add(new Point3D[] { attachPoint - arrowHeadLength * edgeDirection, attachPoint + arrowHeadLength * edgeDirection });
                    }
                }
            }
            else
            {
                if (allowSingleLeaderTerminator && !showTwoLeaderTerminators)
                {
                    onLeaderTerminatorPosition = false;
                    enforceDimensionLine = true;
                    showTwoLeaderTerminators = true;
                }
                if (allowSingleLeaderTerminator)
                {
                    // Inside the circle, the dimension line is drawn only when terminators point
                    // toward the center or a dimension line is enforced.
                    if (onLeaderTerminatorPosition || (enforceDimensionLine.HasValue && enforceDimensionLine.Value))
                    {
                        dimensionCurveChains.Add(new Point3D[] { leaderPoint, textCurvePointStart.Value });
                        if (SEM_start != null)
                        {
                            dimensionCurveChains.Add(new Point3D[] { SEM_start.Value, SEM_end.Value });
                        }
                    }

                    Direction direction2 = (centerPoint - intPointList[0]).Direction;
                    Direction direction3 = (centerPoint - intPointList[1]).Direction;
                    // With terminators pointing outward, both are flipped and each diameter end
                    // gets a stub of dimensionLineExtend beyond the circle.
                    if (!onLeaderTerminatorPosition)
                    {
                        direction2 = -direction2;
                        direction3 = -direction3;
                        dimensionCurveChains.Add(new Point3D[]
                                                {
                                                    intPointList[0], intPointList[0] + dimensionLineExtend * direction2
                                                });
                        dimensionCurveChains.Add(new Point3D[]
                                                {
                                                    intPointList[1], intPointList[1] + dimensionLineExtend * direction3
                                                });
                    }
                    ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, intPointList[0], direction2,
                       arrowHeadLength, arrowHeadWidth, 0, arrowHeadFillStyle, arrowHeadShape);
                    ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, intPointList[1], direction3,
                        arrowHeadLength, arrowHeadWidth, 1, arrowHeadFillStyle, arrowHeadShape);
                }
                else
                {
                    // Outside the circle, the full diameter chord is drawn only when terminators
                    // point toward the center or a line is enforced; the leader is always drawn.
                    if (onLeaderTerminatorPosition || (enforceDimensionLine.HasValue && enforceDimensionLine.Value))
                    {
                        dimensionCurveChains.Add(new Point3D[] { intPointList[0], intPointList[1] });
                    }
                    dimensionCurveChains.Add(new Point3D[] { leaderPoint, textCurvePointStart.Value });
                    if (textCurvePointEnd != null)
                    {
                        lineChains.Add(new Point3D[] { textPoint, textCurvePointEnd.Value });
                    }

                    // leaderPoint is one of the two intersection points, so the equality test
                    // picks the other, far end. direction2 points from the text toward
                    // leaderPoint.
                    Point3D point3 = (leaderPoint == intPointList[0]) ? intPointList[1] : intPointList[0];
                    Direction direction2 = (leaderPoint - textCurvePointStart.Value).Direction;
                    Direction direction3 = -direction2;
                    // Pointing inward, the far end always gets a terminator and leaderPoint gets
                    // one only when two terminators are shown.
                    if (onLeaderTerminatorPosition)
                    {
                        ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, point3, direction3,
                            arrowHeadLength, arrowHeadWidth, 0, arrowHeadFillStyle, arrowHeadShape);
                        if (showTwoLeaderTerminators)
                        {
                            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, leaderPoint, direction2,
                              arrowHeadLength, arrowHeadWidth, 1, arrowHeadFillStyle, arrowHeadShape);
                        }
                    }
                    else
                    {
                        // Pointing outward, both directions flip and leaderPoint always gets a
                        // terminator. The far end gets a terminator and an extension stub only
                        // when two are shown.
                        direction2 = -direction2;
                        direction3 = -direction3;
                        ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, leaderPoint, direction2,
                            arrowHeadLength, arrowHeadWidth, 0, arrowHeadFillStyle, arrowHeadShape);
                        if (showTwoLeaderTerminators)
                        {
                            dimensionCurveChains.Add(new Point3D[] { point3, point3 + dimensionLineExtend * direction3 });
                            ArrowHeadDisplay.TryCreateAddArrowHeadDisplay(arrowHeads, point3, direction3,
                             arrowHeadLength, arrowHeadWidth, 1, arrowHeadFillStyle, arrowHeadShape);
                        }
                    }
                }
            }

            // Every entry of dimensionCurveChains, including any the caller added before this
            // call, is also added to lineChains, so lineChains ends up holding all drawn segments.
            foreach (Point3D[] item in dimensionCurveChains)
            {
                lineChains.Add(item);
            }
            // This runs only after every line and arrowhead has been collected.
            UpdateClosedBlankStyleDimLines(arrowHeads, lineChains);
            // DimensionOnly input is reported as Adaptive, because it leaves
            // onLeaderTerminatorPosition true.
            currentLeaderTerminatorPosition = onLeaderTerminatorPosition ? LeaderTerminatorPosition.Adaptive : LeaderTerminatorPosition.NoteOnly;
        }

        /// <summary>
        /// All three shoulder points start as null and stay null when the note or plane is null.
        /// When notesPlacementMode is set, the origin is applied to the note's frame and the method
        /// returns without computing shoulder points. A frame that is not a dimension curve note
        /// frame is replaced by a plain frame on the plane's axes, ignoring the angle and shifts.
        /// When notesPlacementMode is not set, the origin is not applied here and only the note's
        /// current shoulder points are read.
        /// </summary>
        internal static void SetShiftedOrigin(INote textNote, IPlane plane, Point3D noteTextOrigin, double textAngle, double horzShift, double vertShift,
 out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
        {
            rightShoulderPoint = centerShoulderPoint= leftShoulderPoint = null;
            if (textNote == null || plane == null)
                return;
            if (notesPlacementMode)
            {
                IDimensionCurveNoteFrame dimensionFrame = textNote.EvaluatedFrame as IDimensionCurveNoteFrame;
                if (dimensionFrame == null)
                {
                    textNote.Frame = new Frame(noteTextOrigin, plane.DirX, plane.DirY);
                    return;
                }
                dimensionFrame.SetShiftedOrigin(textNote, noteTextOrigin, textAngle, horzShift, vertShift);
                return;
            }
            GetShoulderPoints(textNote, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
        }

        /// <summary>
        /// Both outputs start as null. When notesPlacementMode is set, this returns false without
        /// trimming; otherwise the work goes to TrimDimensionCurveByTextBasic. Callers in this
        /// method ignore the return value and test the outputs' HasValue instead.
        /// </summary>
        [ConditionalCallableByAddInsOrCustomization, NoCovercageAnalysisAttribute("Add-In emergency exit - being discontinued")]
        public static bool TrimDimensionCurveByText(ITrimmedCurve trimmedCurve, INote note, DimensionToleranceType toleranceType,
            double gapScale, out Point3D? startTextPoint, out Point3D? endTextPoint)
        {
            endTextPoint = startTextPoint = null;
            if (notesPlacementMode)
                return false;
            return TrimDimensionCurveByTextBasic(trimmedCurve, note, toleranceType, gapScale, out startTextPoint,
                    out endTextPoint);
        }
    }
}
