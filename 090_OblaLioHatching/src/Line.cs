/*
 * Tests and computes intersections between 2D line segments and infinite lines, and gives
 * point-to-line distance and side tests. Positions along a line are expressed as rates, where 0 is
 * Start and 1 is End. FindLineSegIntersection first rejects segments whose bounding boxes do not
 * overlap. It then solves the non-parallel case from the parametric form and handles collinear
 * overlaps separately. Rate comparisons use the LengthRateTolerance band, while long segments are
 * checked with the absolute LineLengthTolerance instead.
 */
using System;

namespace OblaLio.Hatching
{
    public class Line
    {
        public const double LengthRateTolerance = 2.0E-05;
        public const double ShortLengthThreshold = 0.01;
        public const double LineLengthTolerance = 2.0000000000000002E-07;

        public static bool IsRateZero(double rate) => Line.IsRateEquals(rate, 0.0);

        /// <summary>
        /// Rates within 2E-05 of each other count as equal, so 0.99999 and 1.0 compare as 0 in
        /// RateCompare.
        /// </summary>
        public static bool IsRateEquals(double rate0, double rate1) => Math.Abs(rate0 - rate1) < Line.LengthRateTolerance;

        public static int RateCompare(double rate0, double rate1)
        {
            if (Line.IsRateEquals(rate0, rate1))
                return 0;
            return rate0 > rate1 ? 1 : -1;
        }

        /// <summary>
        /// Segments shorter than 0.01 are tested by rate, and longer ones by the absolute distance
        /// along the segment.
        /// </summary>
        public static bool IsShortLineLength(double length) => Math.Abs(length) < Line.ShortLengthThreshold;

        public Point Start { get; private set; }

        public Point End { get; private set; }

        public Line(Point start, Point end)
        {
            this.Start = start;
            this.End = end;
        }

        public static bool IsNullLineSegment(Line ls) => (ls.Start - ls.End).IsZero;

        public Vector Vector => this.End - this.Start;

        public double SquareLength => this.Vector.SquareLength;

        public static bool IsParallel(Line line0, Line line1) => Vector.IsSinValueZero(line0.Vector, line1.Vector);

        /// <summary>
        /// Rates stay -1 and intersection stays null whenever NoIntersections is returned early. A
        /// collinear overlap reports only one start point as the intersection, not the whole shared
        /// region.
        /// </summary>
        public static TwoLineSegsRelation FindLineSegIntersection(Line line0, Line line1, out Point intersection, out double rate0, out double rate1)
        {
            intersection = null;
            rate1 = rate0 = -1.0;
            double minX0 = line0.Start.X > line0.End.X ? line0.End.X : line0.Start.X;
            double maxX0 = line0.Start.X < line0.End.X ? line0.End.X : line0.Start.X;
            double minX1 = line1.Start.X > line1.End.X ? line1.End.X : line1.Start.X;
            double maxX1 = line1.Start.X < line1.End.X ? line1.End.X : line1.Start.X;
            // Bounding-box rejection on X, and then on Y below, uses Length.Compare, so boxes that
            // touch within that tolerance still go on to the full test.
            if (Length.Compare(minX0, maxX1) == 1 || Length.Compare(maxX0, minX1) == -1)
                return TwoLineSegsRelation.NoIntersections;
            double minY0 = line0.Start.Y > line0.End.Y ? line0.End.Y : line0.Start.Y;
            double maxY0 = line0.Start.Y < line0.End.Y ? line0.End.Y : line0.Start.Y;
            double minY1 = line1.Start.Y > line1.End.Y ? line1.End.Y : line1.Start.Y;
            double maxY1 = line1.Start.Y < line1.End.Y ? line1.End.Y : line1.Start.Y;
            if (Length.Compare(minY0, maxY1) == 1 || Length.Compare(maxY0, minY1) == -1)
                return TwoLineSegsRelation.NoIntersections;
            Vector startOffset = line1.Start - line0.Start;
            Vector direction0 = line0.End - line0.Start;
            Vector direction1 = line1.End - line1.Start;
            double cross = Vector.Kross(direction0, direction1);
            double length0 = line0.Vector.Length;
            double length1 = line1.Vector.Length;
            if (!Vector.IsSinValueZero(direction0, direction1))
            {
                // Dividing Kross(startOffset, direction1) by Kross(direction0, direction1) gives
                // the parameter of the crossing point along line0.
                rate0 = Vector.Kross(startOffset, direction1) / cross;
                // The accepted range is half-open, so Start counts but End does not. For a segment
                // of length 10, rate0 = 0.99999999 leaves 1E-07 before End, which is below 2E-07,
                // so it is rejected. A short segment instead needs the rate to fall in [0, 1)
                // within the rate tolerance.
                if (Line.RateCompare(rate0, 0.0) != -1 && Line.RateCompare(1.0, rate0) == 1 && Line.IsShortLineLength(length0) || length0 * rate0 > -Line.LineLengthTolerance && length0 * (1.0 - rate0) > Line.LineLengthTolerance && !Line.IsShortLineLength(length0))
                {
                    // A slightly negative rate can pass the tolerance test. Clamping it to 0
                    // places the intersection exactly on Start.
                    if (rate0 < 0.0)
                        rate0 = 0.0;
                    intersection = line0.Start + rate0 * direction0;
                    // rate1 is recovered from the X coordinate of the crossing point. When line1
                    // has no X extent it is recovered from Y, which avoids dividing by zero.
                    rate1 = !Length.IsZero(minX1 - maxX1) ? (line0.Start.X + rate0 * direction0.X - line1.Start.X) / (line1.End.X - line1.Start.X) : (line0.Start.Y + rate0 * direction0.Y - line1.Start.Y) / (line1.End.Y - line1.Start.Y);
                    if (Line.RateCompare(rate1, 0.0) != -1 && Line.RateCompare(1.0, rate1) == 1 && Line.IsShortLineLength(length1) || length1 * rate1 > -Line.LineLengthTolerance && length1 * (1.0 - rate1) > Line.LineLengthTolerance && !Line.IsShortLineLength(length1))
                    {
                        if (rate1 < 0.0)
                            rate1 = 0.0;
                        return TwoLineSegsRelation.NotParallelAndOneIntersection;
                    }
                }
                return TwoLineSegsRelation.NoIntersections;
            }
            // Parallel segments whose start offset is not along the shared direction lie on
            // distinct lines and cannot meet.
            if (!Vector.IsSinValueZero(direction0, startOffset))
                return TwoLineSegsRelation.NoIntersections;
            // For collinear segments, line1.Start is tried on line0 first, and only then
            // line0.Start on line1.
            if (line0.IsPointInLine(line1.Start))
            {
                rate0 = !Length.IsZero(line0.Start.X - line0.End.X) ? (line1.Start.X - line0.Start.X) / (line0.End.X - line0.Start.X) : (line1.Start.Y - line0.Start.Y) / (line0.End.Y - line0.Start.Y);
                if (rate0 < 0.0)
                    rate0 = 0.0;
                rate1 = 0.0;
                intersection = new Point(line1.Start.X, line1.Start.Y);
                return TwoLineSegsRelation.HasSharedRegionAndOneStartPointInOtherLine;
            }
            if (!line1.IsPointInLine(line0.Start))
                return TwoLineSegsRelation.NoIntersections;
            rate1 = !Length.IsZero(line1.Start.X - line1.End.X) ? (line0.Start.X - line1.Start.X) / (line1.End.X - line1.Start.X) : (line0.Start.Y - line1.Start.Y) / (line1.End.Y - line1.Start.Y);
            if (rate1 < 0.0)
                rate1 = 0.0;
            rate0 = 0.0;
            intersection = new Point(line0.Start.X, line0.Start.Y);
            return TwoLineSegsRelation.HasSharedRegionAndOneStartPointInOtherLine;
        }

        /// <summary>
        /// Intersects the infinite lines through both segments, so the rates are not limited to [0,
        /// 1]. It returns false only for parallel directions, leaving all outputs at 0 and
        /// intersection null.
        /// </summary>
        public static bool FindLinesIntersection(
            Line line0,
            Line line1,
            out Point intersection,
            out double rate0,
            out double rate1)
        {
            intersection = null;
            rate1 = rate0 = 0.0;
            Vector startOffset = line1.Start - line0.Start;
            Vector direction0 = line0.End - line0.Start;
            Vector direction1 = line1.End - line1.Start;
            double cross = Vector.Kross(direction0, direction1);
            if (Vector.IsSinValueZero(direction0, direction1))
                return false;
            rate0 = Vector.Kross(startOffset, direction1) / cross;
            intersection = line0.Start + rate0 * direction0;
            // A vertical line1 (equal X within tolerance) takes its rate from Y instead of X.
            rate1 = Length.Equals(line1.Start.X, line1.End.X) ? (intersection.Y - line1.Start.Y) / (line1.End.Y - line1.Start.Y) : (intersection.X - line1.Start.X) / (line1.End.X - line1.Start.X);
            return true;
        }

        /// <summary>
        /// An endpoint counts as inside. Any other point must have the vectors to Start and End
        /// pass Vector.IsOppositeDirection, which puts it between them.
        /// </summary>
        public bool IsPointInLine(Point point) => !(point == this.Start) ? (!(point == this.End) ? Vector.IsOppositeDirection(this.Start - point, this.End - point) : false) : true;

        public bool IsPointOnRightSide(Point point)
        {
            if (point == this.Start || point == this.End)
                return false;
            // For a horizontal segment only X is checked. The point must lie beyond both endpoints
            // in X, whatever its Y.
            if (Length.Equals(this.Start.Y, this.End.Y))
                return point.X > this.Start.X && point.X > this.End.X;
            Vector offset;
            Vector direction;
            // The direction is always taken from the lower endpoint to the upper one, so the
            // result does not depend on which end is Start.
            if (this.Start.Y < this.End.Y)
            {
                offset = point - this.Start;
                direction = this.End - this.Start;
            }
            else
            {
                offset = point - this.End;
                direction = this.Start - this.End;
            }
            return !Vector.IsSinValueZero(offset, direction) && Vector.Kross(offset, direction) > 0.0;
        }

        /// <summary>
        /// Gives the coefficients of A*x + B*y + C = 0 through Start and End. For Start (0,0) and
        /// End (2,0) this yields A = 0, B = -2, C = 0.
        /// </summary>
        public void GetLineFuncParameters(out double A, out double B, out double C)
        {
            A = this.End.Y - this.Start.Y;
            B = this.Start.X - this.End.X;
            C = this.Start.Y * this.End.X - this.End.Y * this.Start.X;
        }

        /// <summary>
        /// Measures distance to the infinite line, not the segment. With the line from (0,0) to
        /// (2,0), the point (1,3) gives |-6| / 2 = 3. When Start equals End, both A and B are 0, so
        /// the denominator is 0.
        /// </summary>
        public double Distance(Point point)
        {
            double A;
            double B;
            double C;
            this.GetLineFuncParameters(out A, out B, out C);
            return Math.Abs(point.X * A + point.Y * B + C) / Math.Sqrt(A * A + B * B);
        }
    }
}
