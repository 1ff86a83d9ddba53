/*
 * Shortens dimension line geometry so it stops at arrow heads instead of running through them.
 * TryTrimArrowsForClosedBlank works on one trimmed curve: it cuts the curve where it crosses the
 * base line of a blank arrow head. If the curve crosses neither base line, it can report that the
 * curve lies inside an arrow. The two private methods work on polyline chains held in a shared
 * collection. They replace each affected chain with new pieces and make every change through a
 * CollectionModifier rather than directly on the collection being enumerated.
 */
namespace OblaLio
{
  using System.Collections.Generic;
  using Collections;
  using Geometry;

  public static partial class PlanarDimensionDisplayHelper
  {
    /// <summary>
    /// Cuts the dimension curve back to the base line of each blank arrow head. The trimmed result
    /// goes out through fixedCurve. Returns false only when the curve crosses neither base line, is
    /// shorter than an arrow head, shares an end with that arrow's arc and has an end inside the
    /// arrow triangle. In every other case it returns true.
    /// </summary>
    public static bool TryTrimArrowsForClosedBlank(LeaderTerminatorFillStyle startFillStyle, LeaderTerminatorFillStyle endFillStyle, IPlane plane, double arrow1HeadLength, double arrow1HeadWidth, double arrow2HeadLength, double arrow2HeadWidth, Point3D startDimLinePoint, Point3D endDimLinePoint, Direction startPointArrowHeadDir, Direction endPointArrowHeadDir, ITrimmedCurve arrowArcStart, ITrimmedCurve arrowArcEnd, ITrimmedCurve curve, out ITrimmedCurve fixedCurve)
    {
      // The input curve is the result whenever no trim applies, for example when neither end is
      // blank or a direction is zero.
      fixedCurve = curve;
      if (startFillStyle == LeaderTerminatorFillStyle.Blank || endFillStyle == LeaderTerminatorFillStyle.Blank)
      {
        if (!startPointArrowHeadDir.IsZero && !endPointArrowHeadDir.IsZero)
        {
          // Each arrow normal lies in the plane, perpendicular to its head direction, and sets the
          // width axis of the arrow points.
          Direction startPointArrowNormal = Direction.Cross(startPointArrowHeadDir, plane.DirZ);
          Direction endPointArrowNormal = Direction.Cross(endPointArrowHeadDir, plane.DirZ);
          Point3D[][] arrowPoints1 = AnnotationGeometryHelper.GetAnnotationArrowPoints(startDimLinePoint, startPointArrowHeadDir, startPointArrowNormal, (double) arrow1HeadLength, (double) arrow1HeadWidth);
          Point3D[][] arrowPoints2 = AnnotationGeometryHelper.GetAnnotationArrowPoints(endDimLinePoint, endPointArrowHeadDir, endPointArrowNormal, (double) arrow2HeadLength, (double) arrow2HeadWidth);
          // Point at the far end of the start head, one head length from the start along the head
          // direction; the end trim uses it when neither dimension point lies on the curve's ends.
          Point3D leftArrowBlankPoint = startDimLinePoint + startPointArrowHeadDir * arrow1HeadLength;
          // Entry [2] of each arrow point set is used as the head's base line, so a zero-length
          // base line on either arrow skips all trimming.
          if (arrowPoints1[2][0] != arrowPoints1[2][1] && arrowPoints2[2][0] != arrowPoints2[2][1])
          {
            LineSegment startArrowBaseLine = new LineSegment(arrowPoints1[2][0], arrowPoints1[2][1]);
            LineSegment endArrowBaseLine = new LineSegment(arrowPoints2[2][0], arrowPoints2[2][1]);
            // Intersections are computed even when the start arrow is not blank, because their
            // count is also used in the check for a curve with no crossings further down.
            ICollection<ICurveCurveIntPoint> curveIntPoints1 = TrimHelper.IntersectCurves((IHasCurve) curve, (IHasCurve) startArrowBaseLine);
            if (curveIntPoints1.Count > 0 && startFillStyle == LeaderTerminatorFillStyle.Blank)
            {
              ICurveCurveIntPoint firstIntersection = CollectionHelper.GetFirstMember<ICurveCurveIntPoint>((IEnumerable<ICurveCurveIntPoint>) curveIntPoints1);
              // The start point's position on the curve decides which side of the crossing is
              // kept. If the start lies at the curve's start, the curve keeps the interval from
              // the crossing to its end. If the start lies at the curve's end, it keeps the
              // interval from its start to the crossing.
              bool startAtCurveStart = startDimLinePoint == curve.StartPoint;
              bool startAtCurveEnd = startDimLinePoint == curve.EndPoint;
              if (startAtCurveStart)
              {
                fixedCurve = TrimmedCurve.Create(((IHasCurve) curve).Curve, new Interval(firstIntersection.First.Param, curve.Interval.End));
              }
              else if (startAtCurveEnd)
              {
                fixedCurve = TrimmedCurve.Create(((IHasCurve) curve).Curve, new Interval(curve.Interval.Start, firstIntersection.First.Param));
              }
              else
              {
                // The start point is on neither end here, so the end point's position picks the
                // kept side. If no end matches, fixedCurve is left unchanged.
                bool endAtCurveStart = endDimLinePoint == curve.StartPoint;
                if (endDimLinePoint == curve.EndPoint)
                {
                  fixedCurve = TrimmedCurve.Create(((IHasCurve) curve).Curve, new Interval(firstIntersection.First.Param, curve.Interval.End));
                }
                else if (endAtCurveStart)
                {
                  fixedCurve = TrimmedCurve.Create(((IHasCurve) curve).Curve, new Interval(curve.Interval.Start, firstIntersection.First.Param));
                }
              }
            }
            // The end arrow is intersected with the already trimmed curve. Its parameters and end
            // points then refer to the curve after the start cut, so this step must follow the
            // start trim.
            ICollection<ICurveCurveIntPoint> curveIntPoints2 = TrimHelper.IntersectCurves((IHasCurve) fixedCurve, (IHasCurve) endArrowBaseLine);
            if (curveIntPoints2.Count > 0 && endFillStyle == LeaderTerminatorFillStyle.Blank)
            {
              ICurveCurveIntPoint firstIntersection = CollectionHelper.GetFirstMember<ICurveCurveIntPoint>((IEnumerable<ICurveCurveIntPoint>) curveIntPoints2);
              bool endAtCurveStart = endDimLinePoint == fixedCurve.StartPoint;
              bool endAtCurveEnd = endDimLinePoint == fixedCurve.EndPoint;
              if (endAtCurveStart)
              {
                fixedCurve = TrimmedCurve.Create(((IHasCurve) fixedCurve).Curve, new Interval(firstIntersection.First.Param, fixedCurve.Interval.End));
              }
              else if (endAtCurveEnd)
              {
                fixedCurve = TrimmedCurve.Create(((IHasCurve) fixedCurve).Curve, new Interval(fixedCurve.Interval.Start, firstIntersection.First.Param));
              }
              else
              {
                // Same choice as for the start arrow: the end is on neither end of the curve, so
                // the start point is tried first, then the far end of the start head.
                bool startAtCurveStart = startDimLinePoint == fixedCurve.StartPoint;
                if (startDimLinePoint == fixedCurve.EndPoint)
                {
                  fixedCurve = TrimmedCurve.Create(((IHasCurve) fixedCurve).Curve, new Interval(firstIntersection.First.Param, fixedCurve.Interval.End));
                }
                else if (startAtCurveStart)
                {
                  fixedCurve = TrimmedCurve.Create(((IHasCurve) fixedCurve).Curve, new Interval(fixedCurve.Interval.Start, firstIntersection.First.Param));
                }
                else if (leftArrowBlankPoint == fixedCurve.EndPoint)
                {
                  fixedCurve = TrimmedCurve.Create(((IHasCurve) fixedCurve).Curve, new Interval(firstIntersection.First.Param, fixedCurve.Interval.End));
                }
                else if (leftArrowBlankPoint == fixedCurve.StartPoint)
                {
                  fixedCurve = TrimmedCurve.Create(((IHasCurve) fixedCurve).Curve, new Interval(fixedCurve.Interval.Start, firstIntersection.First.Param));
                }
              }
            }
            // Reached only if the curve crosses neither base line, whatever the fill styles.
            if (curveIntPoints1.Count == 0 && curveIntPoints2.Count == 0)
            {
              // A curve shorter than the start head that touches the start arrow's arc is tested
              // against the start arrow triangle.
              if (arrowArcStart != null && fixedCurve.Length < (double) arrow1HeadLength && (fixedCurve.StartPoint == arrowArcStart.StartPoint || fixedCurve.StartPoint == arrowArcStart.EndPoint || fixedCurve.EndPoint == arrowArcStart.StartPoint || fixedCurve.EndPoint == arrowArcStart.EndPoint))
              {
                // The triangle uses the first two points of entry [0] and the second point of
                // entry [1] of the start arrow points.
                Point3D[] stained = new Point3D[3]
                {
                  arrowPoints1[0][0],
                  arrowPoints1[0][1],
                  arrowPoints1[1][1]
                };
                // Either end inside the triangle, with zero tolerance and the boundary counted as
                // inside, makes the method report failure.
                if (CurveHelper.SelectTriangleInclusive(fixedCurve.StartPoint, stained, 0.0, plane) || CurveHelper.SelectTriangleInclusive(fixedCurve.EndPoint, stained, 0.0, plane))
                  return false;
              }
              // Same test for the end arrow, using its head length, its arc and its own triangle.
              if (arrowArcEnd != null && fixedCurve.Length < (double) arrow2HeadLength && (fixedCurve.StartPoint == arrowArcEnd.StartPoint || fixedCurve.StartPoint == arrowArcEnd.EndPoint || fixedCurve.EndPoint == arrowArcEnd.StartPoint || fixedCurve.EndPoint == arrowArcEnd.EndPoint))
              {
                Point3D[] stained = new Point3D[3]
                {
                  arrowPoints2[0][0],
                  arrowPoints2[0][1],
                  arrowPoints2[1][1]
                };
                if (CurveHelper.SelectTriangleInclusive(fixedCurve.StartPoint, stained, 0.0, plane) || CurveHelper.SelectTriangleInclusive(fixedCurve.EndPoint, stained, 0.0, plane))
                  return false;
              }
            }
          }
        }
      }
      // Any case not rejected above counts as success, including the cases where nothing was
      // trimmed.
      return true;
    }

    /// <summary>
    /// Splits each polyline chain at the arrow tips. A chain is cut at the start and end points
    /// when it runs through them rather than ending on them. The original chain is swapped for a
    /// main piece plus the cut-off pieces, and only pieces with at least two points are kept.
    /// </summary>
    private static void TrimArcDispByArrowPositions(ICollection<Point3D[]> dimensionCurveChains, Point3D startDimLinePoint, Direction startPointArrowHeadDir, Point3D endDimLinePoint, Direction endPointArrowHeadDir, double arrowHeadLength)
    {
      using (CollectionModifier<Point3D[]> collectionModifier = CollectionHelper.GetModifier<Point3D[]>(dimensionCurveChains))
      {
        foreach (Point3D[] dimensionCurveChain in (IEnumerable<Point3D[]>) dimensionCurveChains)
        {
          int startIndex = -1;
          int endIndex = -1;
          Point3D startPoint = dimensionCurveChain[0];
          Point3D endPoint = dimensionCurveChain[dimensionCurveChain.Length - 1];
          // An index stays -1 when that dimension point is not one of the chain's two end points.
          if (startDimLinePoint == startPoint)
            startIndex = 0;
          else if (startDimLinePoint == endPoint)
            startIndex = dimensionCurveChain.Length - 1;
          if (endDimLinePoint == startPoint)
            endIndex = 0;
          if (endDimLinePoint == endPoint)
            endIndex = dimensionCurveChain.Length - 1;
          // A chain that already ends on both dimension points needs no cutting.
          if (startIndex != -1 && endIndex != -1)
            continue;
          Point3D startCutPoint = Point3D.Origin;
          Point3D endCutPoint = Point3D.Origin;
          ICollection<Point3D> mainPoints = (ICollection<Point3D>) new List<Point3D>((IEnumerable<Point3D>) dimensionCurveChain);
          ICollection<Point3D> startPiecePoints = (ICollection<Point3D>) new List<Point3D>();
          ICollection<Point3D> endPiecePoints = (ICollection<Point3D>) new List<Point3D>();
          bool startTrimmed = false;
          ICollection<Point3D> remainingPoints = (ICollection<Point3D>) new List<Point3D>((IEnumerable<Point3D>) dimensionCurveChain);
          // The walk copies points into the start piece until a point within one head length of
          // the start lies on the other side of the arrow direction from the first such point.
          // That change of side marks where the chain passes the tip. Example: for chain A,B,C,D,E
          // with B and C near the start S, B behind S and C ahead of it, the start piece becomes
          // A,B,S. The remaining points are D,E, and the main chain becomes S,E.
          if (startIndex == -1)
          {
            bool isFirstNearPoint = true;
            bool isAhead;
            bool initialSide = true;
            foreach (Point3D point in dimensionCurveChain)
            {
              startPiecePoints.Add(point);
              remainingPoints.Remove(point);
              if ((startDimLinePoint - point).Magnitude < arrowHeadLength)
              {
                // The sign of the dot product with the head direction tells whether the point lies
                // ahead of the tip or behind it.
                isAhead = Vector.Dot((point - startDimLinePoint).Direction, startPointArrowHeadDir) > 0.0;
                if (isFirstNearPoint)
                {
                  initialSide = isAhead;
                  isFirstNearPoint = false;
                }
                if (isAhead != initialSide)
                {
                  startCutPoint = startDimLinePoint;
                  startPiecePoints.Remove(point);
                  startPiecePoints.Add(startCutPoint);
                  startTrimmed = true;
                  break;
                }
              }
            }
            // If no change of side is found, the start piece is dropped and the full chain is
            // restored for the end pass.
            if (!startTrimmed)
            {
              startPiecePoints.Clear();
              remainingPoints = (ICollection<Point3D>) new List<Point3D>((IEnumerable<Point3D>) dimensionCurveChain);
            }
            else
              mainPoints = remainingPoints;
          }
          bool endTrimmed = false;
          ICollection<Point3D> trimmedPoints = (ICollection<Point3D>) new List<Point3D>((IEnumerable<Point3D>) remainingPoints);
          if (endIndex == -1)
          {
            bool isFirstNearPoint = true;
            bool isAhead;
            bool initialSide = true;
            // The end pass walks only the points left after the start cut. Once the side changes,
            // every later point moves to the end piece.
            foreach (Point3D point in (IEnumerable<Point3D>) remainingPoints)
            {
              if (endTrimmed)
              {
                endPiecePoints.Add(point);
                trimmedPoints.Remove(point);
              }
              else if ((endDimLinePoint - point).Magnitude < arrowHeadLength)
              {
                isAhead = Vector.Dot((point - endDimLinePoint).Direction, endPointArrowHeadDir) > 0.0;
                if (isFirstNearPoint)
                {
                  initialSide = isAhead;
                  isFirstNearPoint = false;
                }
                if (isAhead != initialSide)
                {
                  // The crossing point is swapped for the end point in the main piece, which
                  // leaves the end point last. The end piece starts with the end point followed by
                  // the crossing point.
                  trimmedPoints.Remove(point);
                  endCutPoint = endDimLinePoint;
                  trimmedPoints.Add(endCutPoint);
                  endPiecePoints.Add(endCutPoint);
                  endPiecePoints.Add(point);
                  endTrimmed = true;
                }
              }
            }
            if (endTrimmed)
              mainPoints = trimmedPoints;
          }
          if (startTrimmed | endTrimmed)
          {
            collectionModifier.Remove(dimensionCurveChain);
            Point3D[] mainChain = CollectionHelper.ToArray<Point3D>(mainPoints);
            Point3D[] startChain = CollectionHelper.ToArray<Point3D>(startPiecePoints);
            Point3D[] endChain = CollectionHelper.ToArray<Point3D>(endPiecePoints);
            // Setting the first and last entries to the cut points joins the main piece to the
            // start and end pieces at the dimension points. A main piece with fewer than two
            // points is dropped.
            if (mainChain.Length > 1)
            {
              if (startTrimmed)
                mainChain[0] = startCutPoint;
              if (endTrimmed && mainChain.Length > 1)
                mainChain[mainChain.Length - 1] = endCutPoint;
              collectionModifier.Add(mainChain);
            }
            if (startChain.Length > 1)
              collectionModifier.Add(startChain);
            if (endChain.Length > 1)
              collectionModifier.Add(endChain);
          }
        }
      }
    }

    /// <summary>
    /// For each chain, adds a circle of diameter one head length around every chain point. It then
    /// cuts the chain where it crosses the infinite line through the start arrow's base. Everything
    /// before that crossing segment is dropped, and the first point left moves to the far end of
    /// the start head.
    /// </summary>
    private static void UpdateArcDispForTransparentArrows(ICollection<Point3D[]> dimensionCurveChains, Point3D startDimLinePoint, Direction startPointArrowHeadDir, Point3D endDimLinePoint, Direction endPointArrowHeadDir, double arrowHeadLength, double arrowHeadWidth, Direction dirZ)
    {
      using (CollectionModifier<Point3D[]> collectionModifier = CollectionHelper.GetModifier<Point3D[]>(dimensionCurveChains))
      {
        foreach (Point3D[] dimensionCurveChain in (IEnumerable<Point3D[]>) dimensionCurveChains)
        {
          // Each circle lies in the plane with normal dirZ and becomes a superfine polyline that
          // is added to the collection as its own chain.
          foreach (Point3D pointOnPlane in dimensionCurveChain)
            collectionModifier.Add(TrimmedCurve.Create((ICurve) new Circle(pointOnPlane, dirZ, arrowHeadLength / 2.0)).GetPolyline(PolylineAccuracy.Superfine));
          int startIndex = -1;
          Point3D startPoint = dimensionCurveChain[0];
          Point3D endPoint = dimensionCurveChain[dimensionCurveChain.Length - 1];
          if (startDimLinePoint == startPoint)
            startIndex = 0;
          else if (startDimLinePoint == endPoint)
            startIndex = dimensionCurveChain.Length - 1;
          Direction direction1 = Direction.Cross(startPointArrowHeadDir, dirZ);
          Point3D[][] annotationArrowPoints1 = AnnotationGeometryHelper.GetAnnotationArrowPoints(startDimLinePoint, startPointArrowHeadDir, direction1, arrowHeadLength, arrowHeadWidth);
          Point3D leftArrowBlankPoint = startDimLinePoint + startPointArrowHeadDir * arrowHeadLength;
          ICollection<Point3D> point3DCollection = (ICollection<Point3D>) new List<Point3D>((IEnumerable<Point3D>) dimensionCurveChain);
          bool intersectionFound = false;
          // The base line's axis extends without bound, so only the chain segment limits where a
          // crossing counts.
          ILine line = new LineSegment(annotationArrowPoints1[2][0], annotationArrowPoints1[2][1]).Axis;
          for (int index = 0; index < dimensionCurveChain.Length - 1; ++index)
          {
            LineSegment lineSegment = new LineSegment(dimensionCurveChain[index], dimensionCurveChain[index + 1]);
            double paramA;
            double paramB;
            if (CurvesHelper.TryIntersectLines(line, lineSegment.Axis, out paramA, out paramB) == LineIntersection.OK)
            {
              // The crossing counts only if the point on the segment's axis at paramB lies within
              // the segment itself.
              if (lineSegment.ContainsPoint(lineSegment.Evaluate(paramB).Point))
              {
                startIndex = index;
                intersectionFound = true;
                // The start point of every segment checked, up to and including the crossing one,
                // is removed. The kept points therefore begin at the end of the crossing segment.
                point3DCollection.Remove(dimensionCurveChain[index]);
                break;
              }
              point3DCollection.Remove(dimensionCurveChain[index]);
            }
            else
              point3DCollection.Remove(dimensionCurveChain[index]);
          }
          // A chain that never crosses the base line is left as it was.
          if (intersectionFound)
          {
            collectionModifier.Remove(dimensionCurveChain);
            Point3D[] array = CollectionHelper.ToArray<Point3D>(point3DCollection);
            if (point3DCollection.Count > 1)
            {
              // startIndex is the index of the crossing segment; in the shortened array the end of
              // that segment is the first point, which is replaced by the blank point.
              if (startIndex > -1)
                array[0] = leftArrowBlankPoint;
              collectionModifier.Add(array);
            }
          }
        }
      }
    }
  }
}
