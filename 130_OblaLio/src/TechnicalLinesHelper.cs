/*
 * Turns a polyline into drawable pieces for patterned technical lines: a three-part split with
 * trimmed ends, and dash, dot, dash-dot and zigzag patterns whose dash and gap sizes are multiples
 * of the line width. Each public method returns the polyline unchanged for a non-positive width or
 * trim. Otherwise a walk method computes the cumulative vertex distances, picks dash lengths so
 * that whole pattern periods fit the total length (with a separate rule when the first and last
 * points are equal), and steps forward through distance ranges. PutDashLineOnPolyline turns each
 * range into a point array, resuming from the segment index the previous call returned, and passes
 * it to an accumulator that stores originals as they are and copies fragments. Scratch lists are
 * thread-static and reused, so a later call on the same thread overwrites the lengths list and the
 * split result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;


namespace OblaLio
{
    /// <summary>
    /// Every scratch buffer is per thread, so calls from different threads never share lists. Each
    /// walk method finishes with its lengths list before any other call on that thread refills it.
    /// </summary>
    public static class TechnicalLinesHelper
    {
        /// <summary>
        /// SplitPolylineWithTrimBack returns this list itself. The next split on the same thread
        /// clears and refills the collection the caller already holds.
        /// </summary>
        [ThreadStatic] static List<Point3D[]> splitResult;
        /// <summary>
        /// Gathers the points of one output piece at a time. It is cleared after each ToArray.
        /// </summary>
        [ThreadStatic] static List<Point3D> splitTemp;
        /// <summary>
        /// A copy of the input polyline with the two split points inserted, so the caller's array
        /// is never modified.
        /// </summary>
        [ThreadStatic] static List<Point3D> splitExtendedList;
        /// <summary>
        /// Holds the cumulative distances and is reused by every CalculatePolylineLengths call on
        /// the thread. A ThreadStatic field starts null on each thread, so every user checks for
        /// null first.
        /// </summary>
        [ThreadStatic] static List<double> sourcePolylineLengthStorage;
        /// <summary>
        /// Points of the dash being built in PutDashLineOnPolyline.
        /// </summary>
        [ThreadStatic] static List<Point3D> temporaryList;
        /// <summary>
        /// Cuts the polyline into a first piece trimBack long, a middle piece, and a last piece
        /// trimBack long. Adjacent pieces share their split point. Example: (0,0),(10,0),(10,10)
        /// with trimBack 3 gives [(0,0),(3,0)], [(3,0),(10,0),(10,7)] and [(10,7),(10,10)]. When
        /// trimBack is at most 0, or at least half the total length, the result holds only the
        /// input array.
        /// </summary>
        public static ICollection<Point3D[]> SplitPolylineWithTrimBack(Point3D[] polyline, double trimBack)
        {
            // Create shortcut if division does not need at all. Important for no trimmig
            if (trimBack <= 0)
                return new Point3D[][] { polyline };

            // This is the shared thread-static list, and the method inserts an entry into it
            // further down.
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];

            // Create shortcut if division does not need at all
            if (2 * trimBack >= sourcePolylineFullLength)
                return new Point3D[][] { polyline };

            // Created lazily because the field is null on any thread that has not used it yet.
            // Clear discards the pieces of the previous call on this thread.
            if (splitResult == null)
                splitResult = new List<Point3D[]>();
            
            splitResult.Clear();

            if (splitTemp == null)
                splitTemp = new List<Point3D>();

            splitTemp.Clear();

            if (splitExtendedList == null)
                splitExtendedList = new List<Point3D>();

            splitExtendedList.Clear();
            // Split points are inserted into this copy, so indices into the original polyline and
            // into this list differ after the first insertion.
            splitExtendedList.AddRange(polyline);


            // First point of split
            int polylineSegmentIndex = 0;
            // Finds the first vertex whose cumulative distance reaches trimBack. Entry 0 is 0 and
            // trimBack is positive, so the index ends at 1 or more and index-1 is valid. The loop
            // stops because trimBack is less than the total length.
            while (sourcePolylineLength[polylineSegmentIndex] < trimBack)
            {
                polylineSegmentIndex++;
            }

            // Calculate position of first split point
            Direction polylineSegmentDir = (polyline[polylineSegmentIndex] - polyline[polylineSegmentIndex - 1]).Direction;
            // Distance still to go past vertex index-1 along that segment's unit direction. If
            // trimBack lands exactly on a vertex, the split point equals that vertex and the point
            // appears twice in a row in the extended list.
            double passingLength = trimBack - sourcePolylineLength[polylineSegmentIndex - 1];
            Point3D splitPt = polyline[polylineSegmentIndex - 1] + passingLength * polylineSegmentDir;
            // Inserting at the index moves the original vertex one place up, so
            // splitExtendedList[polylineSegmentIndex] is now the split point.
            splitExtendedList.Insert(polylineSegmentIndex, splitPt);
            // Copies points 0 through the split point inclusive. This leaves i on the split point,
            // where the middle piece starts.
            int i = 0;
            while (i < polylineSegmentIndex)
            {
                splitTemp.Add(splitExtendedList[i++]);
            }
            splitTemp.Add(splitExtendedList[i]);
            
            // Keeps the lengths list aligned index for index with splitExtendedList. The second
            // search and interpolation can then use extended-list indices. The inserted entry is
            // below full−trimBack because 2·trimBack is less than the total, so the next loop
            // always moves past it.
            sourcePolylineLength.Insert(polylineSegmentIndex, trimBack);


            // Second point of split
            while (sourcePolylineLength[polylineSegmentIndex] < sourcePolylineFullLength - trimBack)
            {
                polylineSegmentIndex++;
            }

            // Calculate position of second split point
            polylineSegmentDir = (splitExtendedList[polylineSegmentIndex] - splitExtendedList[polylineSegmentIndex - 1]).Direction;
            // Interpolates on the extended list. The lengths list is not updated after this second
            // insertion because no later lookup uses it.
            passingLength = sourcePolylineFullLength - trimBack - sourcePolylineLength[polylineSegmentIndex - 1];
            splitPt = splitExtendedList[polylineSegmentIndex - 1] + passingLength * polylineSegmentDir;
            splitExtendedList.Insert(polylineSegmentIndex, splitPt);
            
            // Form Point array with split points
            splitResult.Add(splitTemp.ToArray());
            // The middle piece runs from the first split point (index i) through the second split
            // point.
            splitTemp.Clear();
            while (i < polylineSegmentIndex)
            {
                splitTemp.Add(splitExtendedList[i++]);
            }
            splitTemp.Add(splitExtendedList[i]);
            
            // Form Point array with split points
            splitResult.Add(splitTemp.ToArray());
            splitTemp.Clear();
            // The last piece runs from the second split point to the final vertex.
            while (i < splitExtendedList.Count - 1)
            {
                splitTemp.Add(splitExtendedList[i++]);
            }
            splitTemp.Add(splitExtendedList[i]);
            
            // Form Point array with split points
            splitResult.Add(splitTemp.ToArray());

            return splitResult;
        }
        /// <summary>
        /// Entry k is the distance along the polyline from vertex 0 to vertex k. The list has one
        /// entry per vertex, entry 0 is 0, and the last entry is the total length. Example:
        /// (0,0),(3,4),(3,10) gives [0,5,11]. The initial capacity applies only when the list is
        /// first created on a thread.
        /// </summary>
        private static List<double> CalculatePolylineLengths(Point3D[] polyline)
        {
            if (sourcePolylineLengthStorage == null)
                sourcePolylineLengthStorage = new List<double>(polyline.Length);

            sourcePolylineLengthStorage.Clear();
            sourcePolylineLengthStorage.Add(0);
            for (int i = 0; i < polyline.Length - 1; i++)
            {
                sourcePolylineLengthStorage.Add(sourcePolylineLengthStorage[i] + (polyline[i + 1] - polyline[i]).Magnitude);
            }
            return sourcePolylineLengthStorage;
        }
        /// <summary>
        /// Dashes of equal length separated by gaps of 3 line widths. The returned list is the
        /// accumulator filled by the walk.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsTypeN2(Point3D[] polyline, double lineWidth)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsTypeN2(polyline, lineWidth, result);
            return result;
        }
        /// <summary>
        /// dirZ only decides which side the zigzag swings toward. The path along the line comes
        /// from the polyline.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsZigZag(Direction dirZ, Point3D[] polyline, double lineWidth)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsZigZag(dirZ, polyline, lineWidth, result);
            return result;
        }
        /// <summary>
        /// Builds four points that start at p0 and travel along the p0→p1 direction. The points
        /// swing +7 line widths to one side, then −7, then back to 0. Along the direction, each leg
        /// advances 1.875, 3.75 and 1.875 widths, 7.5 in total. Example with width 1, in local
        /// coordinates (along, side): (0,0),(1.875,7),(5.625,−7),(7.5,0). The distance between p0
        /// and p1 does not change the chain's size.
        /// </summary>
        public static Boolean TryGetZigZagPlineChain(Direction dirZ, Point3D p0, Point3D p1, double lineWidth, out ICollection<Point3D> chain)
        {
            // Assigned first so the out parameter holds an empty collection when the method
            // returns false.
            chain = EmptyCollection<Point3D>.Default;

            Direction dirX = (p1 - p0).Direction;
            // Coincident p0 and p1 give no direction, so no chain is produced.
            if (dirX.IsZero)
                return false;

            Direction dirY = dirX;


            // The cross product is perpendicular to both the travel direction and dirZ. If the two
            // are parallel the cross product is zero, so an arbitrary perpendicular is used as the
            // side direction.
            Direction dirXc = Geometry.Direction.Cross(-dirY, dirZ);
            if (dirXc.IsZero)
                dirXc = dirY.ArbitraryPerpendicular;
            chain = new List<Point3D>();

            // The lateral amplitude is 7 widths. The along-step is a quarter of the 7.5-width gap
            // the zigzag walk leaves between dashes.
            Vector step = dirXc * 7 * lineWidth;
            Vector nextStep = dirY * 1.875 * lineWidth;

            chain.Add(p0);
            Point3D nextPoint = p0 + step + nextStep;
            chain.Add(nextPoint);
            nextPoint = nextPoint - step * 2 + nextStep * 2;
            chain.Add(nextPoint);
            nextPoint = nextPoint + step + nextStep;
            chain.Add(nextPoint);

            return true;
        }
        /// <summary>
        /// Silently adds nothing when p0 and p1 coincide. Otherwise the chain goes through the
        /// copying fragment path.
        /// </summary>
        private static void AddZigZagPline(Direction dirZ, Point3D p0, Point3D p1, double lineWidth, ILineChainAccumulator accumulator)
        {
            ICollection<Point3D> chain;
            if (!TryGetZigZagPlineChain(dirZ, p0, p1, lineWidth, out chain))
                return;
            accumulator.AddTemporaryFragment(chain.ToArray());
        }

        /// <summary>
        /// Lays dashes along the polyline and fills each 7.5-width gap between them with a zigzag
        /// chain. Example, open line of length 200 with width 1: partsCount 4 and partLength 42.5
        /// give end dashes of 21.25 and three interior dashes of 42.5. These are separated by four
        /// gaps of 7.5, which totals exactly 200.
        /// </summary>
        private static void WalkLineChainsZigZag(Direction dirZ, Point3D[] polyline, double lineWidth, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];

            // Create shortcut if division does not need at all
            if (sourcePolylineFullLength < 10 * lineWidth)
            {
                accumulator.AddOriginal(polyline);
                return;
            }

            // About one part per 80 widths, plus one. Math.Round rounds halves to even, so
            // 200/80+1 = 3.5 becomes 4. partLength is one dash once a 7.5-width gap per part is
            // subtracted.
            int partsCount = (int)Math.Round(sourcePolylineFullLength / (80 * lineWidth) + 1);
            double partLength = sourcePolylineFullLength / partsCount - 7.5 * lineWidth;

            Boolean isClosed = polyline[0] == polyline[polyline.Length - 1];

            // A closed line uses full-length dashes at both ends. An open line with one part
            // splits L−7.5w into two end dashes around one gap. Other open lines use half-length
            // end dashes, so the total still equals partsCount gaps plus partsCount dash lengths.
            double edgeLength = 0;
            if (isClosed)
            {
                edgeLength = partLength;
            }
            else if (partsCount == 1)
                edgeLength = (sourcePolylineFullLength - 7.5 * lineWidth) / 2;
            else
                edgeLength = partLength / 2;

            int segmentIndex = 0;
            int newSegmentIndex = 0;
            double startPositionOfPlining = 0.0;
            double endPositionOfPlining = 0.0;
            int currentPline = 0;
            // With currentPline at 0 the first dash starts at distance 0.
            startPositionOfPlining = (edgeLength + 7.5 * lineWidth) * currentPline;
            if (startPositionOfPlining >= sourcePolylineFullLength)
                return;
            endPositionOfPlining = startPositionOfPlining + edgeLength;
            Point3D chainStart = Point3D.Origin;
            Point3D? firstStart;
            Point3D? lastStart;
            Point3D? lastEnd;
            // Keeps the first dash's start for closing a closed loop. Its end becomes the start of
            // the first zigzag.
            if (PutDashLineOnPolyline(segmentIndex, startPositionOfPlining, endPositionOfPlining, polyline, sourcePolylineLength, accumulator, out newSegmentIndex, out firstStart, out lastEnd))
            {
                segmentIndex = newSegmentIndex;
                chainStart = lastEnd.Value;
            }
            else
                return;
            currentPline++;
            while (true)
            {
                // Each following dash starts 7.5 widths after the previous one ends, which is the
                // span a zigzag chain covers.
                startPositionOfPlining = endPositionOfPlining + 7.5 * lineWidth;
                // Stops once a full interior dash would pass the point where the final end dash
                // must begin.
                if (startPositionOfPlining >= sourcePolylineFullLength - partLength)
                    break;
                endPositionOfPlining = startPositionOfPlining + partLength;
                Point3D? nextEnd;
                Point3D? nextStart;
                // PutDashLineOnPolyline reports the start point before the end point. So nextEnd
                // receives this dash's start and nextStart its end, and the zigzag joins the
                // previous dash's end to this dash's start.
                if (!PutDashLineOnPolyline(segmentIndex, startPositionOfPlining, endPositionOfPlining, polyline, sourcePolylineLength, accumulator, out newSegmentIndex, out nextEnd, out nextStart))
                    break;
                segmentIndex = newSegmentIndex;
                AddZigZagPline(dirZ, chainStart, nextEnd.Value, lineWidth, accumulator);
                chainStart = nextStart.Value;
                currentPline++;
            }
            // For a closed line this start lands at or just past the total length. An end dash
            // there yields a zero-length fragment at the final point, or fails.
            endPositionOfPlining = startPositionOfPlining + edgeLength;
            if (PutDashLineOnPolyline(segmentIndex, startPositionOfPlining, endPositionOfPlining, polyline, sourcePolylineLength, accumulator, out newSegmentIndex, out lastStart, out lastEnd))
            {
                // Connects the last gap to the start of the final dash.
                AddZigZagPline(dirZ, chainStart, lastStart.Value, lineWidth, accumulator);
            }
            else
            {
                // If the final dash could not be placed, a closed line is closed by zigzagging to
                // the first dash's start. On a closed polyline that point is the same as the end
                // point.
                if (isClosed && firstStart.HasValue)
                    AddZigZagPline(dirZ, chainStart, firstStart.Value, lineWidth, accumulator);
            }
            return;
        }
        /// <summary>
        /// Equal dashes separated by 3-width gaps.
        /// </summary>
        private static void WalkLineChainsTypeN2(Point3D[] polyline, double lineWidth, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];
            // Create shortcut if division does not need at all
            if (sourcePolylineFullLength < 27 * lineWidth)
            {
                accumulator.AddOriginal(polyline);
                return;
            }

            // dashCount counts gaps, so dashCount+1 equal dashes exactly fill the length. Example,
            // L=100 and w=1: dashCount = round(88/15) = 6 and dashLength = (100−18)/7 ≈ 11.71.
            int dashCount = (int)Math.Round((sourcePolylineFullLength - 12 * lineWidth) / (15 * lineWidth));
            double dashLength = (sourcePolylineFullLength - 3 * lineWidth * dashCount) / (dashCount + 1);

            // Correction for place break between first and last dash
            if (polyline[0] == polyline[polyline.Length - 1])
            {
                // The correction reduces to dashLength = L/newPeriods − 3w, so newPeriods whole
                // periods fill the loop and the seam gets the regular 3-width gap. Example, L=100
                // and w=1: oldPeriods ≈ 6.80, newPeriods = 8, dashLength = 9.5.
                double oldPeriodsCount = sourcePolylineFullLength / (dashLength + 3 * lineWidth);
                double newPeriodsCount = Math.Round(oldPeriodsCount) + 1;
                dashLength = dashLength + (sourcePolylineFullLength * (oldPeriodsCount - newPeriodsCount) / (oldPeriodsCount * newPeriodsCount));
            }

            int segIndex = 0;
            int newSegIndex = 0;
            double posP0 = 0;
            double posP1 = 0;
            int currPosInd = 0;
            while (true)
            {
                // Dash k starts k periods in. The loop ends when the start reaches the total
                // length or no segment contains it.
                posP0 = (dashLength + 3 * lineWidth) * currPosInd;
                if (posP0 >= sourcePolylineFullLength)
                    break;
                posP1 = posP0 + dashLength;
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                // Passing the returned segment index back means the next search starts where this
                // dash ended instead of at vertex 0.
                segIndex = newSegIndex;
                currPosInd++;
            }
        }

        /// <summary>
        /// Only whether alternativeEnding has a value is used. That flag enables the equalizing
        /// rules.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsTypeN4(Point3D[] polyline, double lineWidth,
            DashedLineEndType endType, DashedLineEndType? alternativeEnding)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsTypeN4(polyline, lineWidth, endType, alternativeEnding.HasValue, result);
            return result;
        }
        /// <summary>
        /// Each period is a dash, a 3-width gap, a 0.5-width dot and a 3-width gap, so it spans
        /// dashLength+6.5w.
        /// </summary>
        private static void WalkLineChainsTypeN4(Point3D[] polyline, double lineWidth,
            DashedLineEndType endType, bool tryEqualize, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];
            int dashCount;
            double dashLength;
            Boolean bToEqualize = false;
            // Create shortcut if division does not need at all
            if (sourcePolylineFullLength < 54.5 * lineWidth)
            {
                // Below 54.5 widths the line is plain, unless equalizing is requested and the line
                // is at least 42.5 widths long.
                if (!tryEqualize || sourcePolylineFullLength < 42.5 * lineWidth)
                {
                    accumulator.AddOriginal(polyline);
                    return;
                }
                bToEqualize = true;
            }

            // Same scheme as the other patterns: dashCount periods of gap-dot-gap between
            // dashCount+1 equal dashes.
            dashCount = (int)Math.Round((sourcePolylineFullLength - 24 * lineWidth) / (30.5 * lineWidth));
            dashLength = (sourcePolylineFullLength - 6.5 * lineWidth * dashCount) / (dashCount + 1);

            if (tryEqualize && bToEqualize)
            {
                // The 24-width terms cancel, so the dash becomes two thirds of L−6.5w. For L=50
                // and w=1 that is 29.
                dashLength = 24 * lineWidth + (2 * (sourcePolylineFullLength - 6.5 * lineWidth) / 3 - 24 * lineWidth);
            }

            switch (endType)
            {
                case DashedLineEndType.FreeEnd:
                    {
                        if (polyline[0] == polyline[polyline.Length - 1] && !tryEqualize)
                        {
                            // For a closed line, the dash is chosen so that a whole number of
                            // periods fills the loop.
                            double oldPeriodsCount = Math.Round(sourcePolylineFullLength / (dashLength + 6.5 * lineWidth)) + 1;
                            dashLength = sourcePolylineFullLength / oldPeriodsCount - 6.5 * lineWidth;
                        }
                    }
                    break;
                case DashedLineEndType.LongDash:
                    {
                        // Chooses equalizer periods and then a dash satisfying L =
                        // equalizer·(dash+6.5w) + dash/2. The periods are followed by half a dash.
                        double equalizer = Math.Round((sourcePolylineFullLength - dashLength / 2) / (dashLength + 6.5 * lineWidth)) + 1;
                        dashLength = (sourcePolylineFullLength - 6.5 * lineWidth * equalizer) / (equalizer + 0.5);
                    }
                    break;
                case DashedLineEndType.ShortDash:
                    {
                        // Chooses the dash so that equalizer whole periods exceed L by exactly
                        // 3.25 widths.
                        double equalizer = Math.Round((sourcePolylineFullLength + 3.25 * lineWidth) / (dashLength + 6.5 * lineWidth)) + 1;
                        dashLength = (sourcePolylineFullLength + 3.25 * lineWidth) / (equalizer) - 6.5 * lineWidth;
                    }
                    break;
            }

            int segmentIndex = 0;
            int newSegmentIndex = 0;
            double startPositionOfPlining = 0.0;
            double endPositionOfPlining = 0.0;
            int currentPline = 0;
            while (true)
            {
                // The dash starts at a whole number of periods, and the dot starts 3 widths after
                // the dash ends.
                startPositionOfPlining = (dashLength + 6.5 * lineWidth) * currentPline;
                if (startPositionOfPlining >= sourcePolylineFullLength)
                    break;
                endPositionOfPlining = startPositionOfPlining + dashLength;
                // If either the dash or the dot cannot be placed, the walk ends. This happens when
                // its start lies beyond the last vertex.
                if (!PutDashLineOnPolyline(segmentIndex, startPositionOfPlining, endPositionOfPlining, polyline, sourcePolylineLength, accumulator, out newSegmentIndex))
                    break;
                segmentIndex = newSegmentIndex;
                startPositionOfPlining = ((dashLength + 6.5 * lineWidth) * currentPline) + dashLength + 3 * lineWidth;
                endPositionOfPlining = startPositionOfPlining + 0.5 * lineWidth;
                if (!PutDashLineOnPolyline(segmentIndex, startPositionOfPlining, endPositionOfPlining, polyline, sourcePolylineLength, accumulator, out newSegmentIndex))
                    break;
                segmentIndex = newSegmentIndex;
                currentPline++;
            }
        }
        /// <summary>
        /// Only LongDashDot and LongDashDotDot are patterned. type selects one or two dots between
        /// long dashes.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsLongDashDash(Point3D[] polyline, double lineWidth,
            SystemLineStyleId.SystemLineStyleType type, DashedLineEndType endType, DashedLineEndType? alternativeEnding)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsLongDashDash(polyline, lineWidth, type, endType, alternativeEnding.HasValue, result);
            return result;
        }
        /// <summary>
        /// s is the gap. dashLength is used as the dot length, and long dashes are at least six
        /// dots long (d3). The counting loops find how many long-dash sections fit, and the long
        /// dashes are then stretched to fill the line.
        /// </summary>
        private static void WalkLineChainsLongDashDash(Point3D[] polyline, double lineWidth,
            SystemLineStyleId.SystemLineStyleType type, DashedLineEndType endType, bool tryEqualize, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];
            // Create shortcut if division does not need at all
            if (type != SystemLineStyleId.SystemLineStyleType.LongDashDot && type != SystemLineStyleId.SystemLineStyleType.LongDashDotDot)
            {
                // Very not good, but for other types just do nothing
                accumulator.AddOriginal(polyline);
                return;
            }

            double s = 3 * lineWidth;
            // A preliminary even split whose piece length becomes the dot length. Example, L=300
            // and w=1: s=3, dashCount = round(288/15) = 19, dashLength = 243/20 = 12.15.
            int dashCount = (int)Math.Round((sourcePolylineFullLength - 4 * s) / (5 * s));
            double dashLength = (sourcePolylineFullLength - s * dashCount) / (dashCount + 1);
            // d1 - length of short section: line - gap - point - gap - line - gap
            double d1 = s + dashLength + s;
            // d2 - length of long section: line - gap - point - gap - point - gap - line - gap
            double d2 = s + dashLength + s + dashLength + s;
            // d3 - Minimum long dash
            double d3 = 6 * dashLength;

            switch (endType)
            {
                case DashedLineEndType.ShortDash:
                    {
                        // The ShortDash ending is used only for an open LongDashDot line that has
                        // room for at least one section plus a gap.
                        if (d1 + s > sourcePolylineFullLength || type == SystemLineStyleId.SystemLineStyleType.LongDashDotDot || polyline[0] == polyline[polyline.Length - 1])
                        {
                            accumulator.AddOriginal(polyline);
                            return;
                        }
                        // Reserves a gap and half a dot at the end. The loop uses this reduced
                        // length, while placement still uses the full cumulative distances.
                        sourcePolylineFullLength = sourcePolylineFullLength - (dashLength / 2 + s);
                        double longDashLength = d3;
                        dashCount = 0;
                        // Finds the smallest count where count+1 minimum long dashes plus count
                        // sections reach the length. Stepping back one gives a count that still
                        // fits.
                        for (; ; )
                        {
                            if ((dashCount + 1) * longDashLength + dashCount * d1 >= sourcePolylineFullLength)
                                break;
                            dashCount++;
                        }
                        if (dashCount > 0)
                            dashCount--;
                        // Stretches the long dashes so they exactly fill the length. If they still
                        // come out below the minimum, one more section is dropped.
                        longDashLength = (sourcePolylineFullLength - dashCount * d1) / (dashCount + 1);
                        if (dashCount > 0 && longDashLength < d3)
                        {
                            dashCount--;
                            longDashLength = (sourcePolylineFullLength - dashCount * d1) / (dashCount + 1);
                        }
                        int segIndex = 0; int newSegIndex = 0;
                        double posP0 = 0; double posP1 = 0;
                        // Position of current long dash
                        int currPosInd = 0;
                        while (true)
                        {
                            // From the second iteration on, each long dash starts one gap after
                            // the previous dot.
                            posP0 = posP1 + ((currPosInd > 0 ? s : 0));
                            if (posP0 >= sourcePolylineFullLength)
                                break;
                            posP1 = posP0 + longDashLength;
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            posP0 = posP1 + s;
                            posP1 = posP0 + dashLength;
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            currPosInd++;
                        }
                        posP0 = posP1 + s;
                        posP1 = posP0 + dashLength / 2;
                        // Places a gap and a half-length dot after the last position. Its result
                        // is not checked.
                        PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex);
                    }
                    break;
                default:
                    // A closed line starts and ends with half long dashes, so the seam falls
                    // inside a long dash.
                    if (polyline[0] == polyline[polyline.Length - 1])
                    {
                        double longDashLength = d3;
                        if (type == SystemLineStyleId.SystemLineStyleType.LongDashDot)
                        {
                            dashCount = 0;
                            // Finds the smallest count whose whole sections reach the length, then
                            // steps back one. Fewer than three sections are drawn plain.
                            for (; dashCount * (longDashLength + d1) < sourcePolylineFullLength; dashCount++) ;
                            dashCount = (dashCount > 0) ? dashCount - 1 : 0;
                            if (dashCount < 3)
                            {
                                accumulator.AddOriginal(polyline);
                                return;
                            }
                            // Each section is one long dash plus d1, so count sections exactly
                            // fill the loop.
                            longDashLength = (sourcePolylineFullLength - dashCount * d1) / (dashCount);
                            // A count of exactly three is never reduced, so a closed line keeps at
                            // least three sections.
                            if (dashCount > 3 && longDashLength < d3)
                            {
                                dashCount--;
                                longDashLength = (sourcePolylineFullLength - dashCount * d1) / (dashCount);
                            }
                        }
                        else if (type == SystemLineStyleId.SystemLineStyleType.LongDashDotDot)
                        {
                            dashCount = 0;
                            for (; dashCount * (longDashLength + d2) < sourcePolylineFullLength; dashCount++) ;
                            dashCount = (dashCount > 0) ? dashCount - 1 : 0;
                            if (dashCount < 3)
                            {
                                accumulator.AddOriginal(polyline);
                                return;
                            }
                            longDashLength = (sourcePolylineFullLength - dashCount * d2) / (dashCount);
                            if (dashCount > 3 && longDashLength < d3)
                            {
                                dashCount--;
                                longDashLength = (sourcePolylineFullLength - dashCount * d2) / (dashCount);
                            }
                        }
                        int segIndex = 0; int newSegIndex = 0;
                        double posP0 = 0; double posP1 = 0;
                        int currPosInd = 0;
                        posP0 = posP1;
                        posP1 = posP0 + longDashLength / 2;
                        // Continues while the next half dash ends no later than the total length,
                        // within Accuracy's length tolerance.
                        while (Accuracy.CompareLength(posP1, sourcePolylineFullLength) <= 0)
                        {
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            posP0 = posP1 + s;
                            posP1 = posP0 + dashLength;
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            if (type == SystemLineStyleId.SystemLineStyleType.LongDashDotDot)
                            {
                                posP0 = posP1 + s;
                                posP1 = posP0 + dashLength;
                                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                    break;
                                segIndex = newSegIndex;
                            }
                            posP0 = posP1 + s;
                            // The closing half of this section ends where the opening half of the
                            // next section starts. They are emitted as separate fragments that
                            // meet at the section boundary.
                            posP1 = posP0 + longDashLength / 2;
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            currPosInd++;
                            posP0 = posP1;
                            posP1 = posP0 + longDashLength / 2;
                        }
                    }
                    else
                    {
                        double longDashLength = d3;
                        if (type == SystemLineStyleId.SystemLineStyleType.LongDashDot)
                        {
                            dashCount = 0;
                            // Example, L=300 and w=1: d1 = 18.15 and d3 = 72.9. The loop stops at
                            // 3 because 4·72.9+3·18.15 ≥ 300, then steps back to 2. That gives
                            // three long dashes of (300−36.3)/3 ≈ 87.9.
                            for (; (dashCount + 1) * longDashLength + dashCount * d1 < sourcePolylineFullLength; dashCount++) ;
                            if (dashCount > 0)
                                dashCount--;
                            longDashLength = (sourcePolylineFullLength - dashCount * d1) / (dashCount + 1);
                            if (dashCount > 0 && longDashLength < d3)
                            {
                                dashCount--;
                                longDashLength = (sourcePolylineFullLength - dashCount * d1) / (dashCount + 1);
                            }
                        }
                        else if (type == SystemLineStyleId.SystemLineStyleType.LongDashDotDot)
                        {
                            dashCount = 0;
                            for (; (dashCount + 1) * longDashLength + dashCount * d2 < sourcePolylineFullLength; dashCount++) ;
                            if (dashCount > 0)
                                dashCount--;
                            longDashLength = (sourcePolylineFullLength - dashCount * d2) / (dashCount + 1);
                            if (dashCount > 0 && longDashLength < d3)
                            {
                                dashCount--;
                                longDashLength = (sourcePolylineFullLength - dashCount * d2) / (dashCount + 1);
                            }
                        }
                        int segIndex = 0; int newSegIndex = 0;
                        double posP0 = 0; double posP1 = 0;
                        // Position of current long dash
                        int currPosInd = 0;
                        while (true)
                        {
                            // The first long dash starts at 0. Each later one starts a gap after
                            // the previous dot.
                            posP0 = posP1 + ((currPosInd > 0 ? s : 0));
                            if (posP0 >= sourcePolylineFullLength)
                                break;
                            posP1 = posP0 + longDashLength;
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            posP0 = posP1 + s;
                            // After the last long dash ends at the total length, this dot starts
                            // beyond the end. PutDashLineOnPolyline then returns false and the
                            // line ends on a long dash.
                            posP1 = posP0 + dashLength;
                            if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                break;
                            segIndex = newSegIndex;
                            if (type == SystemLineStyleId.SystemLineStyleType.LongDashDotDot)
                            {
                                posP0 = posP1 + s;
                                posP1 = posP0 + dashLength;
                                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                                    break;
                                segIndex = newSegIndex;
                            }
                            currPosInd++;
                        }
                    }
                    break;
            }
        }
        /// <summary>
        /// A dash followed by two dots, with gaps of 3 widths.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsTypeN5(Point3D[] polyline, double lineWidth)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsTypeN5(polyline, lineWidth, result);
            return result;
        }
        /// <summary>
        /// A dash followed by two 6-width pieces, with gaps of 3 widths.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsTypeN9(Point3D[] polyline, double lineWidth)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsTypeN9(polyline, lineWidth, result);
            return result;
        }
        /// <summary>
        /// Each period is a dash, a 3-width gap, a 0.5-width dot, a 3-width gap, another dot and a
        /// 3-width gap, so it spans dashLength+10w.
        /// </summary>
        private static void WalkLineChainsTypeN5(Point3D[] polyline, double lineWidth, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];
            // Create shortcut if division does not need at all
            if (sourcePolylineFullLength < 58 * lineWidth)
            {
                accumulator.AddOriginal(polyline);
                return;
            }

            int dashCount;
            double dashLength;

            // Example, L=100 and w=1: dashCount = round(76/34) = 2 and dashLength = 80/3 ≈ 26.67.
            dashCount = (int)Math.Round((sourcePolylineFullLength - 24 * lineWidth) / (34 * lineWidth));
            dashLength = (sourcePolylineFullLength - 10 * lineWidth * dashCount) / (dashCount + 1);

            // Correction for place break between first and last dash
            if (polyline[0] == polyline[polyline.Length - 1])
            {
                // For a closed line, the dash is chosen so that a whole number of periods fills
                // the loop.
                double oldPeriodsCount = Math.Round(sourcePolylineFullLength / (dashLength + 10 * lineWidth)) + 1;
                dashLength = sourcePolylineFullLength / oldPeriodsCount - 10 * lineWidth;
            }
            int segIndex = 0;
            int newSegIndex = 0;
            double posP0 = 0;
            double posP1 = 0;
            int currPosInd = 0;
            while (true)
            {
                posP0 = (dashLength + 10 * lineWidth) * currPosInd;
                if (posP0 >= sourcePolylineFullLength)
                    break;
                posP1 = posP0 + dashLength;
                // Every dash consist of 3 pline I don't care about blanks at the end. I think if line is right we cann't see it at the end
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                // The first dot starts 3 widths after the dash ends, and the second 6.5 widths
                // after it.
                posP0 = (dashLength + 10 * lineWidth) * currPosInd + dashLength + 3 * lineWidth;
                posP1 = posP0 + 0.5 * lineWidth;
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                posP0 = (dashLength + 10 * lineWidth) * currPosInd + dashLength + 6.5 * lineWidth;
                posP1 = posP0 + 0.5 * lineWidth;
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                currPosInd++;
            }
        }
        /// <summary>
        /// Each period is a dash, then a 3-width gap, a 6-width piece, a 3-width gap, another
        /// 6-width piece and a 3-width gap, so it spans dashLength+21w.
        /// </summary>
        private static void WalkLineChainsTypeN9(Point3D[] polyline, double lineWidth, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];
            // Create shortcut if division does not need at all
            if (sourcePolylineFullLength < 69 * lineWidth)
            {
                accumulator.AddOriginal(polyline);
                return;
            }

            int dashCount;
            double dashLength;

            // Example, L=200 and w=1: dashCount = round(176/45) = 4 and dashLength = (200−84)/5 =
            // 23.2.
            dashCount = (int)Math.Round((sourcePolylineFullLength - 24 * lineWidth) / (45 * lineWidth));
            dashLength = (sourcePolylineFullLength - 21 * lineWidth * dashCount) / (dashCount + 1);

            // Correction for place break between first and last dash
            if (polyline[0] == polyline[polyline.Length - 1])
            {
                // For a closed line, the dash is chosen so that a whole number of periods fills
                // the loop.
                double oldPeriodsCount = Math.Round(sourcePolylineFullLength / (dashLength + 21 * lineWidth)) + 1;
                dashLength = sourcePolylineFullLength / oldPeriodsCount - 21 * lineWidth;
            }

            int segIndex = 0;
            int newSegIndex = 0;
            double posP0 = 0;
            double posP1 = 0;
            int currPosInd = 0;
            while (true)
            {
                posP0 = (dashLength + 21 * lineWidth) * currPosInd;
                if (posP0 >= sourcePolylineFullLength)
                    break;
                posP1 = posP0 + dashLength;
                // Every dash consist of 3 pline I don't care about blanks at the end. I think if line is right we cann't see it at the end
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                // The short pieces start 3 and 12 widths after the dash ends, each 6 widths long.
                posP0 = (dashLength + 21 * lineWidth) * currPosInd + dashLength + 3 * lineWidth;
                posP1 = posP0 + 6 * lineWidth;
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                posP0 = (dashLength + 21 * lineWidth) * currPosInd + dashLength + 12.0 * lineWidth;
                posP1 = posP0 + 6 * lineWidth;
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                currPosInd++;
            }
        }
        /// <summary>
        /// Short dashes separated by 3-width gaps. Lines of 7.5 widths or more are patterned.
        /// </summary>
        public static IList<Point3D[]> GetLineChainsTypeN7(Point3D[] polyline, double lineWidth)
        {
            // Create shortcut if division does not need at all. Important for no width
            if (lineWidth <= 0)
                return new Point3D[][] { polyline };

            LineChainAccumulator result = new LineChainAccumulator();
            WalkLineChainsTypeN7(polyline, lineWidth, result);
            return result;
        }
        private static void WalkLineChainsTypeN7(Point3D[] polyline, double lineWidth, ILineChainAccumulator accumulator)
        {
            List<double> sourcePolylineLength = CalculatePolylineLengths(polyline);
            var sourcePolylineFullLength = sourcePolylineLength[sourcePolylineLength.Count - 1];

            // Create shortcut if division does not need at all
            if (sourcePolylineFullLength < 7.5 * lineWidth)
            {
                accumulator.AddOriginal(polyline);
                return;
            }

            // Example, L=20 and w=1: dashCount = round(19.5/3.5) = 6 and dashLength = (20−18)/7 ≈
            // 0.29.
            int dashCount = (int)Math.Round((sourcePolylineFullLength - 0.5 * lineWidth) / (3.5 * lineWidth));
            double dashLength = (sourcePolylineFullLength - 3 * lineWidth * dashCount) / (dashCount + 1);

            // Correction for place break between first and last dash
            if (polyline[0] == polyline[polyline.Length - 1])
            {
                // Same closed-line correction as type N2: dashLength becomes L/newPeriods − 3w.
                double oldPeriodsCount = sourcePolylineFullLength / (dashLength + 3 * lineWidth);
                double newPeriodsCount = Math.Round(oldPeriodsCount) + 1;
                dashLength = dashLength + (sourcePolylineFullLength * (oldPeriodsCount - newPeriodsCount) / (oldPeriodsCount * newPeriodsCount));
            }

            int segIndex = 0;
            int newSegIndex = 0;
            double posP0 = 0;
            double posP1 = 0;
            int currPosInd = 0;
            while (true)
            {
                // Dash k starts k periods of dash plus 3-width gap in.
                posP0 = (dashLength + 3 * lineWidth) * currPosInd;
                if (posP0 >= sourcePolylineFullLength)
                    break;
                posP1 = posP0 + dashLength;
                if (!PutDashLineOnPolyline(segIndex, posP0, posP1, polyline, sourcePolylineLength, accumulator, out newSegIndex))
                    break;
                segIndex = newSegIndex;
                currPosInd++;
            }
        }
        /// <summary>
        /// For callers that need only the segment index, the dash's end points are discarded.
        /// </summary>
        private static Boolean PutDashLineOnPolyline(int ind, double positionP0, double positionP1,
            Point3D[] polyline, List<double> sourcePolylineLength, ILineChainAccumulator accumulator, out int newInd)
        {
            Point3D? startPointOfPlining;
            Point3D? endPointOfPlining;
            return PutDashLineOnPolyline(ind, positionP0, positionP1, polyline, sourcePolylineLength, accumulator, out newInd, out startPointOfPlining, out endPointOfPlining);
        }
        /// <summary>
        /// Converts a distance range along the polyline into points. The points are the start,
        /// every vertex strictly inside the range, and the end. The result is added as a fragment.
        /// ind is the segment where the search starts, so positions must not go backwards between
        /// calls. Returns false without adding anything when positionP0 lies beyond the last
        /// vertex. An end beyond the last vertex is clipped to it.
        /// </summary>
        private static Boolean PutDashLineOnPolyline(int ind, double positionP0, double positionP1,
            Point3D[] polyline, List<double> sourcePolylineLength, ILineChainAccumulator accumulator, out int newInd,
            out Point3D? startPt, out Point3D? endPt)
        {
            startPt = null;
            endPt = null;
            if (temporaryList == null)
                temporaryList = new List<Point3D>();
            else
                temporaryList.Clear();
            // If the method returns false, newInd may already point at the last segment.
            newInd = ind;
            int cnt = sourcePolylineLength.Count;
            // The comparison is strict, so a start exactly on a vertex stays on the earlier
            // segment.
            while (positionP0 > sourcePolylineLength[ind + 1])
            {
                if (ind >= cnt - 2)
                    return false;
                ind++;
                newInd = ind;
            }
            Direction dir = (polyline[ind + 1] - polyline[ind]).Direction;
            // Interpolates the start along segment ind from that segment's cumulative starting
            // distance.
            Point3D point = polyline[ind] + (positionP0 - sourcePolylineLength[ind]) * dir;

            int ind0 = ind;
            bool reachEnd = false;
            // Moves to the segment containing positionP1 and updates dir so the end is
            // interpolated on the correct segment.
            while (positionP1 > sourcePolylineLength[ind + 1])
            {
                if (ind >= cnt - 2)
                {
                    reachEnd = true;
                    break;
                }
                ind++;
                newInd = ind;
                dir = (polyline[ind + 1] - polyline[ind]).Direction;
            }
            Point3D nextPoint = polyline[ind] + (positionP1 - sourcePolylineLength[ind]) * dir;
            // When the range runs past the end, the fragment ends exactly at the last vertex.
            if (reachEnd)
                nextPoint = polyline[polyline.Length - 1];

            startPt = point;
            endPt = nextPoint;
            // Adds the start point and then vertices ind0+1 through ind. The loop leaves point
            // holding the last vertex inside the range, or the start when both ends share a
            // segment.
            while (ind0 < ind)
            {
                temporaryList.Add(point);
                ind0++;
                point = polyline[ind0];
            }
            temporaryList.Add(point);
            temporaryList.Add(nextPoint);
            // temporaryList is reused on the next call, and the accumulator copies the array it
            // receives.
            accumulator.AddTemporaryFragment(temporaryList.ToArray());
            return true;
        }
        /// <summary>
        /// The list returned by the public chain methods. Fragments appear in the order the walk
        /// produced them.
        /// </summary>
        private sealed class LineChainAccumulator : List<Point3D[]>, ILineChainAccumulator
        {
            public void AddOriginal(Point3D[] original)
            {
                // There is no need in copying, because the source collection is never reused.
                base.Add(original);
            }
            public void AddTemporaryFragment(Point3D[] fragment)
            {
                // Copies are necessary.
                base.Add(ArrayHelper.Copy(fragment));
            }
        }
        /// <summary>
        /// Lets the walks emit either the whole input polyline or arrays built from reused buffers.
        /// The implementation decides whether each array must be copied.
        /// </summary>
        public interface ILineChainAccumulator
        {
            void AddOriginal(Point3D[] original);
            void AddTemporaryFragment(Point3D[] fragment);
        }
    }
}
