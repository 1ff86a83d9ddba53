/*
 * Computes where a dimension curve should be cut around its note text, and derives the points and
 * distances used to place that text and its leader shoulder. The trim methods intersect the curve
 * with boxes built around text lines, flag note outlines, attached annotations or a nominal text
 * rectangle, and hand the chosen intersection points back through out parameters. The shoulder
 * methods chain together: detail settings choose a text location, that location gives left and
 * right connect points in text space, and those become model-space shoulder points.
 * GetCurrentShoulderData uses the shoulder points to pick a side when the frame stores none.
 * GetTextTopToDimensionLineDistance turns text height, descent, tolerance type and settings into
 * an offset from the dimension line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Annotations;
using Math = System.Math;

namespace OblaLio
{
    public static partial class PlanarDimensionDisplayHelper
    {
        /// <summary>
        /// Finds where the curve crosses margin-padded boxes around each text line (or the flag
        /// note outline) and around each attached annotation, and returns one trim point per curve
        /// end in model space. It returns false only when both curve ends lie inside some box. In
        /// that case neither out value is set.
        /// </summary>
        public static bool TrimDimensionCurveByTextBasic(ITrimmedCurve trimmedCurve, INote note, DimensionToleranceType toleranceType, double gapScale, out Point3D? startTextPoint, out Point3D? endTextPoint)
        {
            // Both outputs start as null and stay null for any end that gets no trim point.
            startTextPoint = endTextPoint = new Point3D?();
            Matrix from = note.TransformFromModel;
            // All box tests and intersections below run in the note's plane, and the chosen points
            // are mapped back with the inverse of the same matrix at the end.
            ITrimmedCurve planeCurve = TrimmedCurve.Create(trimmedCurve, from);
            IText noteText = note.NoteText;
            Point3D origin = noteText.Origin;
            // Hits from every box, flag note segment and annotation share this one list, so the
            // selection at the end works across all of them together.
            List<ICurveEvaluation> hits = new List<ICurveEvaluation>();
            // startInBox means the curve start lies inside some box and endInBox means the curve end does.
            // Once an end is inside a box, no trim point is reported for that end.
            bool startInBox = false;
            bool endInBox = false;
            // With a flag note, its polylines replace the per-line text boxes. This branch runs no
            // inside-box test, so only the annotation loop further down can set startInBox or
            // endInBox.
            if (note.NoteText.Properties.Flagnote != null)
            {
                // The polyline points are relative to the text origin, and this translation moves
                // them into the plane space of planeCurve.
                Matrix matrix = Matrix.CreateTranslation(note.NoteText.Origin.X, note.NoteText.Origin.Y, note.NoteText.Origin.Z);
                foreach (Point3D[] polyline in note.NoteText.Properties.Flagnote.Polylines)
                {
                    // Consecutive point pairs form segments, so a polyline of n points gives n - 1
                    // segments and a single-point polyline gives none.
                    for (int i = 0; i < polyline.Length - 1; i++)
                    {
                        LineSegment lineSegment = new LineSegment(matrix * polyline[i], matrix * polyline[i + 1]);
                        // At most one hit is kept per segment: the first reported intersection
                        // whose parameters fall inside both intervals. A curve that crosses one
                        // segment twice adds only one point.
                        foreach (ICurveCurveIntPoint curveCurveIntPoint in TrimHelper.IntersectCurves(planeCurve, lineSegment))
                        {
                            if (planeCurve.Interval.Contains(curveCurveIntPoint.First.Param))
                            {
                                if (lineSegment.Interval.Contains(curveCurveIntPoint.Second.Param))
                                {
                                    hits.Add(curveCurveIntPoint.First);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a flag note, each non-empty line of each paragraph gets its own
                // rectangle.
                for (int j = 0; j < noteText.Paragraphs.Count; j++)
                {
                    // Once both ends are inside boxes the method returns false and ignores hits,
                    // so the remaining paragraphs and lines are skipped.
                    if (startInBox && endInBox)
                    {
                        break;
                    }
                    ITextParagraph textParagraph = noteText.Paragraphs[j];
                    // The paragraph origin is an offset from the text origin, and the line origin
                    // further down is an offset from this paragraph origin, added component by
                    // component.
                    Point3D paragraphOrigin = new Point3D(origin.X + textParagraph.Origin.X, origin.Y + textParagraph.Origin.Y, origin.Z + textParagraph.Origin.Z);
                    for (int k = 0; k < textParagraph.Lines.Count; k++)
                    {
                        if (startInBox && endInBox)
                        {
                            break;
                        }
                        IParagraphLine paragraphLine = textParagraph.Lines[k];
                        // Lines of zero width, within the length tolerance, get no box and can't
                        // produce hits.
                        if (Accuracy.LengthIsZero(paragraphLine.Width))
                        {
                            continue;
                        }
                        // The margin grows with the line's ascent. With gapScale 0.5 and ascent 2,
                        // the margin is 1 on every side.
                        double margin = gapScale * paragraphLine.Ascent;
                        double lineBoxHeight;
                        Point3D lineOrigin;
                        // For Symmetry tolerances the box origin is moved down by the line's Gap.
                        // Both branches use the same height, Height + Gap.
                        if (toleranceType == DimensionToleranceType.Symmetry)
                        {
                            lineBoxHeight = paragraphLine.Height + paragraphLine.Gap;
                            lineOrigin = new Point3D(paragraphOrigin.X + paragraphLine.Origin.X, paragraphOrigin.Y + (paragraphLine.Origin.Y - paragraphLine.Gap), paragraphOrigin.Z + paragraphLine.Origin.Z);
                        }
                        else
                        {
                            lineBoxHeight = paragraphLine.Height + paragraphLine.Gap;
                            lineOrigin = new Point3D(paragraphOrigin.X + paragraphLine.Origin.X, paragraphOrigin.Y + paragraphLine.Origin.Y, paragraphOrigin.Z + paragraphLine.Origin.Z);
                        }
                        // The box runs from the lower-left corner (lineBoxLowerLeft) to the upper-right
                        // corner (lineBoxUpperRight). With width 10, height plus gap 3 and margin 1, the
                        // box is 12 by 5.
                        Point3D lineBoxLowerLeft = lineOrigin - margin * Direction.DirX - margin * Direction.DirY;
                        Point3D lineBoxLowerRight = lineBoxLowerLeft + (2.0 * margin + paragraphLine.Width) * Direction.DirX;
                        Point3D lineBoxUpperLeft = lineBoxLowerLeft + (2.0 * margin + lineBoxHeight) * Direction.DirY;
                        Point3D lineBoxUpperRight = lineBoxUpperLeft + (2.0 * margin + paragraphLine.Width) * Direction.DirX;
                        LineSegment[] lineBoxEdges = new LineSegment[4];
                        lineBoxEdges[0] = new LineSegment(lineBoxLowerLeft, lineBoxLowerRight);
                        lineBoxEdges[1] = new LineSegment(lineBoxLowerLeft, lineBoxUpperLeft);
                        lineBoxEdges[2] = new LineSegment(lineBoxUpperLeft, lineBoxUpperRight);
                        lineBoxEdges[3] = new LineSegment(lineBoxLowerRight, lineBoxUpperRight);
                        // The test is inclusive against the box corners, so a start point lying
                        // exactly on an edge counts as inside. The flag is only ever set, never
                        // cleared, by later boxes.
                        if (!startInBox)
                        {
                            Point3D startPoint = planeCurve.StartPoint;
                            if (startPoint.X >= lineBoxLowerLeft.X)
                            {
                                startPoint = planeCurve.StartPoint;
                                if (startPoint.Y >= lineBoxLowerLeft.Y)
                                {
                                    startPoint = planeCurve.StartPoint;
                                    if (startPoint.X <= lineBoxUpperRight.X)
                                    {
                                        startPoint = planeCurve.StartPoint;
                                        if (startPoint.Y <= lineBoxUpperRight.Y)
                                        {
                                            startInBox = true;
                                        }
                                    }
                                }
                            }
                        }
                        // Same inclusive test for the curve end. Once true it suppresses the end
                        // trim point for the rest of the method.
                        if (!endInBox)
                        {
                            Point3D endPoint = planeCurve.EndPoint;
                            if (endPoint.X >= lineBoxLowerLeft.X)
                            {
                                endPoint = planeCurve.EndPoint;
                                if (endPoint.Y >= lineBoxLowerLeft.Y)
                                {
                                    endPoint = planeCurve.EndPoint;
                                    if (endPoint.X <= lineBoxUpperRight.X)
                                    {
                                        endPoint = planeCurve.EndPoint;
                                        if (endPoint.Y <= lineBoxUpperRight.Y)
                                        {
                                            endInBox = true;
                                        }
                                    }
                                }
                            }
                        }
                        // Edges are still intersected when one end is already inside, so this box
                        // can supply the trim point for the other end.
                        if (!startInBox || !endInBox)
                        {
                            int hitCount = 0;
                            int edgeIndex = 0;
                            // Each edge contributes at most one hit, and the loop stops after two
                            // hits for this box. A curve entering through the bottom edge and
                            // leaving through the top edge adds one hit from edge 0 and one from
                            // edge 2, and edges 1 and 3 are then not tested.
                            while (hitCount < 2 && edgeIndex < 4)
                            {
                                ICollection<ICurveCurveIntPoint> collection = TrimHelper.IntersectCurves(planeCurve, lineBoxEdges[edgeIndex]);
                                foreach (ICurveCurveIntPoint lineBoxHit in collection)
                                {
                                    if (planeCurve.Interval.Contains(lineBoxHit.First.Param))
                                    {
                                        if (lineBoxEdges[edgeIndex].Interval.Contains(lineBoxHit.Second.Param))
                                        {
                                            hits.Add(lineBoxHit.First);
                                            hitCount++;
                                            break;
                                        }
                                    }
                                }
                                edgeIndex++;
                            }
                        }
                    }
                }
            }
            // Attached annotations are boxed after the text in both branches, so they add hits and
            // can mark an end as inside even with a flag note.
            foreach (IAnnotation annotation in note.Slaves)
            {
                // Annotations with zero height get no box.
                if (annotation.Height != 0.0)
                {
                    // The annotation origin is mapped into the plane with the full matrix, while
                    // its width and height are only multiplied by the note's model-to-plane scale.
                    Point3D slaveOrigin = (from * annotation.Frame.Origin);
                    double slaveWidth = annotation.Width * note.TransformFromModelScale;
                    double slaveHeight = annotation.Height * note.TransformFromModelScale;
                    IFeatureControlFrameSymbol featureControlFrameSymbol = annotation as IFeatureControlFrameSymbol;
                    // A feature control frame with visible, non-empty text gets a box extended
                    // downward by that text's height. An annotation height of 4 and a text height
                    // of 1 give a height of 5 with the origin 1 lower. The text height is added
                    // without the scale factor.
                    if (featureControlFrameSymbol != null && featureControlFrameSymbol.Presentation.Text.IsVisible && featureControlFrameSymbol.Presentation.Text.Text.TextLength > 0)
                    {
                        double height = featureControlFrameSymbol.Presentation.Text.Text.Height;
                        slaveHeight += height;
                        slaveOrigin.Y -= height;
                    }
                    // Unlike the text lines, the annotation margin is proportional to the full box
                    // height rather than to an ascent.
                    double slaveMargin = gapScale * slaveHeight;
                    Point3D slaveBoxLowerLeft = slaveOrigin - slaveMargin * Direction.DirX - slaveMargin * Direction.DirY;
                    Point3D slaveBoxLowerRight = slaveBoxLowerLeft + (2.0 * slaveMargin + slaveWidth) * Direction.DirX;
                    Point3D slaveBoxUpperLeft = slaveBoxLowerLeft + (2.0 * slaveMargin + slaveHeight) * Direction.DirY;
                    Point3D slaveBoxUpperRight = slaveBoxUpperLeft + (2.0 * slaveMargin + slaveWidth) * Direction.DirX;
                    LineSegment[] slaveBoxEdges = new LineSegment[4];
                    slaveBoxEdges[0] = new LineSegment(slaveBoxLowerLeft, slaveBoxLowerRight);
                    slaveBoxEdges[1] = new LineSegment(slaveBoxLowerLeft, slaveBoxUpperLeft);
                    slaveBoxEdges[2] = new LineSegment(slaveBoxUpperLeft, slaveBoxUpperRight);
                    slaveBoxEdges[3] = new LineSegment(slaveBoxLowerRight, slaveBoxUpperRight);
                    // Same inclusive corner test as for the text line boxes.
                    if (!startInBox)
                    {
                        Point3D startPoint2 = planeCurve.StartPoint;
                        if (startPoint2.X >= slaveBoxLowerLeft.X)
                        {
                            startPoint2 = planeCurve.StartPoint;
                            if (startPoint2.Y >= slaveBoxLowerLeft.Y)
                            {
                                startPoint2 = planeCurve.StartPoint;
                                if (startPoint2.X <= slaveBoxUpperRight.X)
                                {
                                    startPoint2 = planeCurve.StartPoint;
                                    if (startPoint2.Y <= slaveBoxUpperRight.Y)
                                    {
                                        startInBox = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!endInBox)
                    {
                        Point3D endPoint2 = planeCurve.EndPoint;
                        if (endPoint2.X >= slaveBoxLowerLeft.X)
                        {
                            endPoint2 = planeCurve.EndPoint;
                            if (endPoint2.Y >= slaveBoxLowerLeft.Y)
                            {
                                endPoint2 = planeCurve.EndPoint;
                                if (endPoint2.X <= slaveBoxUpperRight.X)
                                {
                                    endPoint2 = planeCurve.EndPoint;
                                    if (endPoint2.Y <= slaveBoxUpperRight.Y)
                                    {
                                        endInBox = true;
                                    }
                                }
                            }
                        }
                    }
                    // Same edge loop as for text lines: one hit per edge, at most two per
                    // annotation box.
                    if (!startInBox || !endInBox)
                    {
                        int slaveHitCount = 0;
                        int slaveEdgeIndex = 0;
                        while (slaveHitCount < 2 && slaveEdgeIndex < 4)
                        {
                            ICollection<ICurveCurveIntPoint> collection2 = TrimHelper.IntersectCurves(planeCurve, slaveBoxEdges[slaveEdgeIndex]);
                            foreach (ICurveCurveIntPoint slaveBoxHit in collection2)
                            {
                                if (planeCurve.Interval.Contains(slaveBoxHit.First.Param))
                                {
                                    if (slaveBoxEdges[slaveEdgeIndex].Interval.Contains(slaveBoxHit.Second.Param))
                                    {
                                        hits.Add(slaveBoxHit.First);
                                        slaveHitCount++;
                                        break;
                                    }
                                }
                            }
                            slaveEdgeIndex++;
                        }
                    }
                }
            }
            // With no hits both outputs stay null, yet the return value still depends only on the
            // two inside flags, so true can come back with no trim points.
            if (hits.Count > 0)
            {
                if (!startInBox || !endInBox)
                {
                    Point3D startTrimPoint = Point3D.Origin;
                    Point3D endTrimPoint = Point3D.Origin;
                    // A single hit serves as both trim points. Only the ends outside all boxes
                    // receive it below.
                    if (hits.Count < 2)
                    {
                        startTrimPoint = (endTrimPoint = hits[0].Point);
                    }
                    else if (hits.Count == 2)
                    {
                        // Subtracting the same interval start from both parameters leaves the
                        // comparison a plain parameter order. With start 0 and hit parameters 0.7
                        // and 0.2, hits[1] becomes the start trim point and hits[0] the end.
                        if (hits[0].Param - planeCurve.Interval.Start < hits[1].Param - planeCurve.Interval.Start)
                        {
                            startTrimPoint = hits[0].Point;
                            endTrimPoint = hits[1].Point;
                        }
                        else
                        {
                            startTrimPoint = hits[1].Point;
                            endTrimPoint = hits[0].Point;
                        }
                    }
                    else
                    {
                        // With more than two hits, each end takes the hit nearest to it by
                        // straight-line distance. The same hit can win for both ends.
                        Point3D startPoint3 = planeCurve.StartPoint;
                        Point3D endPoint3 = planeCurve.EndPoint;
                        // Starting at MaxValue guarantees the first hit is taken for both ends
                        // before any comparison can reject it.
                        double nearestToStart = double.MaxValue;
                        double nearestToEnd = double.MaxValue;
                        foreach (ICurveEvaluation curveEvaluation in hits)
                        {
                            Point3D hitPoint = curveEvaluation.Point;
                            double magnitude = (startPoint3 - hitPoint).Magnitude;
                            if (nearestToStart > magnitude)
                            {
                                nearestToStart = magnitude;
                                startTrimPoint = hitPoint;
                            }
                            magnitude = (endPoint3 - hitPoint).Magnitude;
                            if (nearestToEnd > magnitude)
                            {
                                nearestToEnd = magnitude;
                                endTrimPoint = hitPoint;
                            }
                        }
                    }
                    // An end lying inside a box gets no trim point, even though one was chosen for
                    // it above.
                    if (!startInBox)
                    {
                        startTextPoint = new Point3D?(startTrimPoint);
                    }
                    if (!endInBox)
                    {
                        endTextPoint = new Point3D?(endTrimPoint);
                    }
                }
            }
            // Points found in the note plane are returned to model space with the inverse of the
            // matrix applied to the curve at the start.
            if (startTextPoint != null)
            {
                startTextPoint = new Point3D?(from.Inverse * startTextPoint.Value);
            }
            if (endTextPoint != null)
            {
                endTextPoint = new Point3D?(from.Inverse * endTextPoint.Value);
            }
            // This is false only when both ends lie inside boxes. It is true both when trim points
            // were found and when nothing was hit.
            return !startInBox || !endInBox;
        }

        /// <summary>
        /// Intersects the curve with the edges of the note's nominal text rectangle. It takes the
        /// first valid hit on one edge as the start and the first valid hit on a later edge as the
        /// end, then orders them along the curve. The matrix reaches only the rectangle
        /// construction, so the curve and the rectangle must already share a coordinate space.
        /// </summary>
        public static void TrimDimensionCurveByRectangle(ITrimmedCurve trimmedCurve, INote note, Matrix matrix, out Point3D? startTextPoint, out Point3D? endTextPoint, out ICurveEvaluation startTextPointEval, out ICurveEvaluation endTextPointEval)
        {
            LineSegment[] array = null;
            endTextPointEval = startTextPointEval = (ICurveEvaluation)null;
            startTextPoint = endTextPoint = new Point3D?();
            // The segment array can hold fewer than four edges when corners coincide, and it can
            // be empty.
            PlanarDimensionDisplayHelper.CreateTextRectangleSegments(note, matrix, out array);
            foreach (LineSegment second in array)
            {
                ICollection<ICurveCurveIntPoint> curveCurveIntPoints = TrimHelper.IntersectCurves((IHasCurve)trimmedCurve, (IHasCurve)second);
                // This is set once an end point is recorded, to end the scan over segments.
                bool flag = false;
                foreach (ICurveCurveIntPoint curveCurveIntPoint in curveCurveIntPoints)
                {
                    if (trimmedCurve.Interval.Contains(curveCurveIntPoint.First.Param) && second.Interval.Contains(curveCurveIntPoint.Second.Param))
                    {
                        // After the start is recorded the inner loop breaks and scanning moves to
                        // the next segment, so the start and end always come from different
                        // segments. A second crossing of the same edge is never used.
                        if (!startTextPoint.HasValue)
                        {
                            startTextPoint = new Point3D?(curveCurveIntPoint.First.Point);
                            startTextPointEval = curveCurveIntPoint.First;
                            break;
                        }
                        else
                        {
                            endTextPoint = new Point3D?(curveCurveIntPoint.First.Point);
                            endTextPointEval = curveCurveIntPoint.First;
                            flag = true;
                            break;
                        }
                    }
                }
                if (flag)
                    break;
            }
            // The points are swapped only when both exist and the start is farther from the
            // curve's start point than the end. Distances of 8 and 3 cause a swap. With only one
            // hit found, it stays as the start and the end stays null.
            if (!startTextPoint.HasValue || !endTextPoint.HasValue || (startTextPoint.Value - trimmedCurve.StartPoint).Magnitude <= (endTextPoint.Value - trimmedCurve.StartPoint).Magnitude)
                return;
            // Evaluations are swapped together with the points so each evaluation stays paired
            // with its point.
            Variables.Swap<Point3D?>(ref startTextPoint, ref endTextPoint);
            Variables.Swap<ICurveEvaluation>(ref startTextPointEval, ref endTextPointEval);
        }

        /// <summary>
        /// Builds the edges of the note's standard nominal text box under the given matrix, leaving
        /// out any edge whose two corners are equal.
        /// </summary>
        public static void CreateTextRectangleSegments(INote note, Matrix matrix, out LineSegment[] segs)
        {
            segs = (LineSegment[])null;
            Point3D corner1;
            Point3D corner2;
            Point3D corner3;
            Point3D corner4;
            // The first two outputs land in corner3 and corner4 and the last two in corner1 and
            // corner2. The edges below pair corners 1–2, 1–3, 3–4 and 2–4, so 1–4 and 2–3 are the
            // pairs left unconnected.
            note.NoteText.GetStandardNominalTextBox(matrix, out corner3, out corner4, out corner1, out corner2);
            List<LineSegment> lineSegmentList = new List<LineSegment>();
            // For a box with no height, where corner1 equals corner3 and corner2 equals corner4,
            // only edges 1–2 and 3–4 remain and they coincide. If all four corners are equal, the
            // array is empty.
            if (corner1 != corner2)
                lineSegmentList.Add(new LineSegment(corner1, corner2));
            if (corner1 != corner3)
                lineSegmentList.Add(new LineSegment(corner1, corner3));
            if (corner3 != corner4)
                lineSegmentList.Add(new LineSegment(corner3, corner4));
            if (corner2 != corner4)
                lineSegmentList.Add(new LineSegment(corner2, corner4));
            segs = lineSegmentList.ToArray();
        }

        /// <summary>
        /// Maps the requested text-side location to one left-side annotation tag and evaluates that
        /// tag's inner point on the text. Any enum value not listed returns the origin.
        /// </summary>
        public static Point3D GetLeftConnectPoint(IText text, TextSideConnectPointLocation textLocation)
        {
            Point3D pt = Point3D.Origin;
            switch (textLocation)
            {
                case TextSideConnectPointLocation.MiddleOfBottomLine:
                    // The Boolean result of the evaluation is discarded, so pt holds whatever the
                    // call wrote to it.
                    OblaLio.Annotations.LeftBelowBottomLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.BelowTheTopLine:
                    OblaLio.Annotations.LeftBelowTopLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.MiddleOfAllText:
                    OblaLio.Annotations.LeftMiddleOfAllText.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.MiddleOfUnderline:
                    OblaLio.Annotations.LeftMiddleOfBottomLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.MiddleOfTheTopLine:
                    OblaLio.Annotations.LeftMiddleOfTopLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.UnderlineBottomLine:
                    OblaLio.Annotations.LeftUnderlineBottomLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.UnderlineTopLine:
                    OblaLio.Annotations.LeftUnderlineTopLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
            }
            return pt;
        }

        /// <summary>
        /// Same mapping as GetLeftConnectPoint, using the matching right-side tags, with the same
        /// origin result for unlisted locations.
        /// </summary>
        public static Point3D GetRightConnectPoint(IText text, TextSideConnectPointLocation textLocation)
        {
            Point3D pt = Point3D.Origin;
            switch (textLocation)
            {
                case TextSideConnectPointLocation.MiddleOfBottomLine:
                    OblaLio.Annotations.RightBelowBottomLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.BelowTheTopLine:
                    OblaLio.Annotations.RightBelowTopLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.MiddleOfAllText:
                    OblaLio.Annotations.RightMiddleOfAllText.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.MiddleOfUnderline:
                    OblaLio.Annotations.RightMiddleOfBottomLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.MiddleOfTheTopLine:
                    OblaLio.Annotations.RightMiddleOfTopLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.UnderlineBottomLine:
                    OblaLio.Annotations.RightUnderlineBottomLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
                case TextSideConnectPointLocation.UnderlineTopLine:
                    OblaLio.Annotations.RightUnderlineTopLine.StandardTag.TryEvaluateInnerPoint(text, out pt);
                    break;
            }
            return pt;
        }

        /// <summary>
        /// Converts left and right connect points from text space to model space and adds a centre
        /// point between them. Each of the three outputs always receives a value.
        /// </summary>
        public static void GetShoulderPoints(INote textNote, Point3D leftConnectPoint, Point3D rightConnectPoint, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
        {
            // An occurrence note is mapped through its master rather than through its own
            // transform.
            ISSNoteOcc ssNoteOccurrence = textNote as ISSNoteOcc;
            if (ssNoteOccurrence != null)
            {
                // The product applies right to left: the master's text-to-model transform first,
                // then the occurrence's transform from its master.
                leftShoulderPoint = new Point3D?((ssNoteOccurrence.TransformFromMaster * ssNoteOccurrence.Master.TransformToModel) * leftConnectPoint);
                // The centre takes the mean X of the two connect points but the Y and Z of the
                // left one. A left point (0,1,0) and a right point (10,3,0) give (5,1,0) before
                // transforming.
                centerShoulderPoint = new Point3D?((ssNoteOccurrence.TransformFromMaster * ssNoteOccurrence.Master.TransformToModel) * new Point3D((leftConnectPoint.X + rightConnectPoint.X) / 2.0, leftConnectPoint.Y, leftConnectPoint.Z));
                rightShoulderPoint = new Point3D?((ssNoteOccurrence.TransformFromMaster * ssNoteOccurrence.Master.TransformToModel) * rightConnectPoint);
            }
            else
            {
                // A plain note maps each point with its own text-to-model transform.
                leftShoulderPoint = new Point3D?(textNote.TransformToModel * leftConnectPoint);
                centerShoulderPoint = new Point3D?(textNote.TransformToModel * new Point3D((leftConnectPoint.X + rightConnectPoint.X) / 2.0, leftConnectPoint.Y, leftConnectPoint.Z));
                rightShoulderPoint = new Point3D?(textNote.TransformToModel * rightConnectPoint);
            }
        }

        /// <summary>
        /// Looks up the detail settings for the note and delegates to the overload that takes
        /// settings.
        /// </summary>
        public static void GetShoulderPoints(INote note, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
        {
            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)note);
            PlanarDimensionDisplayHelper.GetShoulderPoints(note, settings, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
        }

        /// <summary>
        /// The stored default dimension text location is cast to TextSideConnectPointLocation. It
        /// then drives both connect-point lookups on the note text before they are converted to
        /// model space.
        /// </summary>
        public static void GetShoulderPoints(INote note, IDetailSettings detailSettings, out Point3D? leftShoulderPoint, out Point3D? centerShoulderPoint, out Point3D? rightShoulderPoint)
        {
            TextSideConnectPointLocation textLocation = (TextSideConnectPointLocation)detailSettings.DefaultDimensionTextLocation;
            Point3D leftConnectPoint = PlanarDimensionDisplayHelper.GetLeftConnectPoint(note.NoteText, textLocation);
            Point3D rightConnectPoint = PlanarDimensionDisplayHelper.GetRightConnectPoint(note.NoteText, textLocation);
            PlanarDimensionDisplayHelper.GetShoulderPoints(note, leftConnectPoint, rightConnectPoint, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
        }

        /// <summary>
        /// Returns the shoulder data stored on the evaluated frame when present. Otherwise it picks
        /// the side whose shoulder point is farther from the frame's point on the curve and uses
        /// the default leader shoulder length.
        /// </summary>
        public static DimensionShoulderData GetCurrentShoulderData(INote note)
        {
            // The as cast yields null for any other frame type, and the next line would then
            // throw, so the note's evaluated frame must be a dimension curve note frame.
            IDimensionCurveNoteFrame evaluatedFrame = note.EvaluatedFrame as IDimensionCurveNoteFrame;
            DimensionShoulderData? shoulderData = evaluatedFrame.ShoulderData;
            if (shoulderData != null)
                return shoulderData.Value;
            IDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)note);
            Point3D point1;
            // The Boolean result is not used, so point1 is whatever the call wrote.
            evaluatedFrame.TryGetPointOnCurve(note, out point1);
            Point3D? leftShoulderPoint;
            Point3D? centerShoulderPoint;
            Point3D? rightShoulderPoint;
            PlanarDimensionDisplayHelper.GetShoulderPoints(note, out leftShoulderPoint, out centerShoulderPoint, out rightShoulderPoint);
            DimensionShoulderPosition position;
            // GetShoulderPoints assigns every output in both branches, so these .Value reads have
            // a value to read.
            double magnitude1 = (point1 - leftShoulderPoint.Value).Magnitude;
            double magnitude2 = (point1 - rightShoulderPoint.Value).Magnitude;
            // The shoulder goes on the side away from the curve point. At distances of 6 from the
            // left and 2 from the right the result is Right, and a tie gives Left.
            if (magnitude1 > magnitude2)
            {
                position = DimensionShoulderPosition.Right;
            }
            else
            {
                position = DimensionShoulderPosition.Left;
            }
            return new DimensionShoulderData(position, settings.DefaultLeaderShoulderLength);
        }

        /// <summary>
        /// Returns 0 for horizontal text. Otherwise it returns the clockwise angle from the X axis
        /// to the in-plane dimension direction, viewed along Z, adding π and setting
        /// adjustReadingDirection when the text would otherwise read leftward or downward.
        /// </summary>
        private static double GetTextAngle(bool textHorizontal, Direction dimDirectionInPlane, out bool adjustReadingDirection)
        {
            adjustReadingDirection = false;
            double angleRd = 0.0;
            if (!textHorizontal)
            {
                Vector.TryGetAngleClockwiseViewedInDir(Direction.DirX, dimDirectionInPlane, Direction.DirZ, out angleRd);
                // The flip applies when the direction has a negative X component and isn't
                // perpendicular to X, or when it runs along negative Y. A direction of (-1,0,0)
                // flips, (0,-1,0) flips, and (0,1,0) and (1,0,0) do not.
                if (Vector.Dot(Direction.DirX, dimDirectionInPlane) < 0.0 && !Direction.DirX.IsPerpendicularTo(dimDirectionInPlane) || dimDirectionInPlane.IsPerpendicularTo(Direction.DirX) && dimDirectionInPlane.IsOppositeTo(Direction.DirY))
                {
                    adjustReadingDirection = true;
                    angleRd += Math.PI;
                }
            }
            return angleRd;
        }

        /// <summary>
        /// Returns the distance from the dimension line to the text for text placed above or below
        /// it, in model units. The base value is adjusted by the tolerance type, and
        /// DimensionTextOffset is added in every case.
        /// </summary>
        public static double GetTextTopToDimensionLineDistance(bool textAbove, INote textNote, Point3D leftConnectPoint, DimensionTolerance tolerance, bool useGoodTextBox)
        {
            DimensionToleranceType toleranceType = tolerance.Type;
            double distance;
            IUserDetailSettings settings = DetailSettingsHelper.GetSettings((IEvaluation)textNote);
            IDimensionPresentation presentation = ((IEvaluation)textNote).Parent as IDimensionPresentation;
            // Only for this note type, with resizing enabled and a dimension presentation as the
            // parent, are the settings replaced with a rescaled local copy.
            if (textNote is ISSNote && OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.ShouldSuperSketchResizeDimensions && presentation != null)
            {
                double dimensionScale = OblaLio.UserInterface.Session.ApplicationContext.SuperSketchContext.GetDimensionScale(((IEvaluation)textNote).Parent);
                // Rescale receives the reciprocal of the dimension scale, for example 0.5 for a
                // scale of 2.
                settings = settings.CreateLocalCopy();
                ((UserDetailSettings)settings).Rescale(1.0 / dimensionScale);
            }
            double transformToModelScale = textNote.TransformToModelScale;
            // For text above the line, the base distance is the full text height scaled to model
            // units.
            if (textAbove)
            {
                distance = textNote.NoteText.Height * transformToModelScale;
                IList<ITextParagraph> paragraphs = textNote.NoteText.Paragraphs;
                // The note text must hold at least one paragraph and its last paragraph at least
                // one line, because both indexes take the last element.
                IList<IParagraphLine> lines = paragraphs[paragraphs.Count - 1].Lines;
                double lastLineDescent = lines[lines.Count - 1].Descent * transformToModelScale;
                // With tight spacing, every tolerance type other than Symmetry lowers the distance
                // by 80% of some descent. Symmetry instead adds half of the last line's descent.
                if (settings.TightDimensionTextDistance)
                {
                    if (toleranceType == DimensionToleranceType.Symmetry)
                    {
                        distance += lastLineDescent / 2.0;
                    }
                    else if (toleranceType == DimensionToleranceType.OneOneLimitsMetric || toleranceType == DimensionToleranceType.TwoOneLimitsMetric)
                    {
                        // For the metric limit types the descent comes from the run tagged with
                        // the minus tag. If no such run exists, the distance is left unchanged.
                        IReferenceTextRun textRunByTag = textNote.NoteText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.MinusTag, true);
                        if (textRunByTag != null)
                        {
                            distance -= 0.8 * textRunByTag.Descent * transformToModelScale;
                        }
                    }
                    else if (toleranceType == DimensionToleranceType.Fit)
                    {
                        IReferenceTextRun textRunByTag = textNote.NoteText.TryGetReferenceTextRunByTag(DimensionTextReferenceBase.MinusTag, true);
                        // For Fit tolerances the minus-tag run's descent is used unless the
                        // designation method is one of the two combined methods, or no run is
                        // found. In those cases it falls back to the last line's descent.
                        if (textRunByTag != null && tolerance.Fit.MethodOfDesignating != MethodOfDesignating.BothMethodWithRoundBrackets && tolerance.Fit.MethodOfDesignating != MethodOfDesignating.BothMethodWithoutBrackets)
                        {
                            distance -= 0.8 * textRunByTag.Descent * transformToModelScale;
                        }
                        else
                        {
                            distance -= lastLineDescent * 0.8;
                        }
                    }
                    else
                    {
                        // Other tolerance types subtract 80% of the last line's descent. A height
                        // of 5 and a descent of 1 give 4.2 before the offset is added.
                        distance -= lastLineDescent * 0.8;
                    }
                }
                else if (toleranceType == DimensionToleranceType.Symmetry)
                {
                    // Without tight spacing, only Symmetry changes the distance, adding the full
                    // last-line descent. Every other type keeps the plain text height.
                    distance += lastLineDescent;
                }
            }
            else
            {
                // For text below the line, the nominal text box is evaluated with an identity
                // matrix, so its corners are in text space.
                textNote.NoteText.GetNominalTextBox(0.0, Matrix.Identity, out var corner1, out _, out var corner3, out _);
                if (useGoodTextBox)
                {
                    // The distance is half the span between the first and third corners, scaled to
                    // model units.
                    distance = (corner1 - corner3).Magnitude / 2.0 * transformToModelScale;
                }
                else
                {
                    // The distance is the negated Y of the left connect point with no scale
                    // applied, so a connect point at Y = -2 gives 2.
                    distance = -leftConnectPoint.Y;
                }
            }
            // The offset from the settings, which may be the rescaled copy, is scaled to model
            // units and added for both above and below placement.
            return distance + settings.DimensionTextOffset * transformToModelScale;
        }

    }
}
