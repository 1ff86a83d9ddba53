namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Melmedex.Toolkit.Common.Extensions;

    /// <summary>
    /// <see cref="Rect"/> extensions.
    /// </summary>
    public static class RectExtensions
    {
        /// <summary>
        /// Inflate rectangle with <see cref="Thickness"/>.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to inflate.</param>
        /// <param name="padding"><see cref="Thickness"/> padding for inflate.</param>
        /// <returns>A inflated rectangle.</returns>
        public static Rect Inflate(this Rect rect, Thickness padding)
        {
            // Each side moves outward by its own thickness. For rect (10,10,20,20) and padding
            // (1,2,3,4), the corners become (9,8) and (33,34), a size of 24 x 26.
            var vector = new Vector(padding.Left, padding.Top);
            var vector2 = new Vector(padding.Right, padding.Bottom);
            var topLeft = rect.TopLeft - vector;
            var bottomRight = rect.BottomRight + vector2;
            return new Rect(topLeft, bottomRight);
        }

        /// <summary>
        /// Translate rectangle by <see cref="Vector"/>.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to translate.</param>
        /// <param name="vector"><see cref="Vector"/> for translating arbitrary rectangle.</param>
        /// <returns>A translated rectangle.</returns>
        public static Rect Translate(this Rect rect, Vector vector)
        {
            return new Rect(rect.TopLeft + vector, rect.Size);
        }

        /// <summary>
        /// Resizes the rectangle.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to resize.</param>
        /// <param name="size"><see cref="Size"/> to resize.</param>
        /// <returns>A resized rectangle.</returns>
        public static Rect EnsureSize(this Rect rect, Size size)
        {
            // The rectangle only ever grows. Any growth is split evenly on both sides, so the
            // center stays put. A 10 x 4 rect with a target of 6 x 8 becomes 10 x 8.
            double width = Math.Max(0, size.Width - rect.Width);
            double height = Math.Max(0, size.Height - rect.Height);
            var inflateSize = new Size(width / 2, height / 2);
            return Rect.Inflate(rect, inflateSize);
        }

        /// <summary>
        /// Shrinks the rectangle.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to shrink.</param>
        /// <param name="padding"><see cref="Thickness"/> padding for shrink.</param>
        /// <returns>A shrinked rectangle.</returns>
        public static Rect Shrink(this Rect rect, Thickness padding)
        {
            // Rect(Point, Point) spans whichever way the corners lie. If the padding exceeds the
            // size, the result spans the crossed corners: a width of 10 with left + right = 12
            // gives width 2.
            var vector = new Vector(padding.Left, padding.Top);
            var vector2 = new Vector(padding.Right, padding.Bottom);
            var topLeft = rect.TopLeft + vector;
            var bottomRight = rect.BottomRight - vector2;
            return new Rect(topLeft, bottomRight);
        }

        /// <summary>
        /// Create a new centered rectangle object.
        /// </summary>
        /// <param name="center"><see cref="Point"/> center point.</param>
        /// <param name="size"><see cref="Size"/> determines size of the rectangle.</param>
        /// <returns>A new rectangle centered at the given point.</returns>
        public static Rect CreateCentered(Point center, Size size)
        {
            var y = center.Y - (size.Height / 2);
            var x = center.X - (size.Width / 2);
            var position = new Point(x, y);

            return new Rect(position, size);
        }

        /// <summary>
        /// Get rectangle's center coordinate.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> for calculating.</param>
        /// <returns>The center <see cref="Point"/> of the rectangle.</returns>
        public static Point GetCenter(this Rect rect)
        {
            return new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
        }

        /// <summary>
        /// Get rectangle's hypotenuse.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to calculate.</param>
        /// <returns>The hypothenuse of the rect.</returns>
        public static double GetHypotenuse(this Rect rect)
        {
            // This is the diagonal length; a 3 x 4 rectangle gives 5.
            return new Vector(rect.Width, rect.Height).Length;
        }

        /// <summary>
        /// Compute the distance from a rectangle outside another rectangle to the perimeter of the other rectangle.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to measured from.</param>
        /// <param name="other"><see cref="Rect"/> to measured to.</param>
        /// <returns>The distance.</returns>
        public static double DistanceFromRectanglePerimeter(this Rect rect, Rect other)
        {
            // before, after, above and below describe where rect lies relative to other. In a
            // diagonal case the gap is measured between the two facing corners. For rect (0,0,2,2)
            // and other (5,6,1,1), the corners are (2,2) and (5,6), giving 5.
            bool after = rect.Left.IsGreaterThan(other.Right);
            bool before = rect.Right.IsLessThan(other.Left);
            bool above = rect.Bottom.IsLessThan(other.Top);
            bool below = rect.Top.IsGreaterThan(other.Bottom);

            if (before)
            {
                if (above)
                {
                    var vector = rect.BottomRight - other.TopLeft;
                    return vector.Length;
                }
                else if (below)
                {
                    var vector = rect.TopRight - other.BottomLeft;
                    return vector.Length;
                }
                else
                {
                    return other.Left - rect.Right;
                }
            }
            else if (after)
            {
                if (above)
                {
                    var vector = rect.BottomLeft - other.TopRight;
                    return vector.Length;
                }
                else if (below)
                {
                    var vector = rect.TopLeft - other.BottomRight;
                    return vector.Length;
                }
                else
                {
                    return rect.Left - other.Right;
                }
            }
            else if (above)
            {
                return other.Top - rect.Bottom;
            }
            else if (below)
            {
                return rect.Top - other.Bottom;
            }

            // Rectangles that overlap in both axes are at distance 0.
            return 0;
        }

        /// <summary>
        /// Intelligently sample along the perimeter of the <see cref="Rect"/> at the given spacing.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to sample.</param>
        /// <param name="spacing">The spacing between sample points.</param>
        /// <returns>An <see cref="Point[]"/>.</returns>
        public static Point[] SamplePerimeter(this Rect rect, double spacing)
        {
            // Each side starts at the corner where the previous one ends, going top, right,
            // bottom, left. When a side length is an exact multiple of spacing, its end corner
            // also appears as the start of the next side. A 10 x 10 rect at spacing 5 gives 12
            // points, each corner appearing twice.
            var top = rect.TopLeft.GetSamples(rect.TopRight, spacing);
            var right = rect.TopRight.GetSamples(rect.BottomRight, spacing);
            var bottom = rect.BottomRight.GetSamples(rect.BottomLeft, spacing);
            var left = rect.BottomLeft.GetSamples(rect.TopLeft, spacing);

            return top.Concat(right).Concat(bottom).Concat(left).ToArray();
        }

        /// <summary>
        /// Check whether a rectangle overlaps with another rectangle, which means it intersects with the other rectangle and those two rectangles are not exactly the same rectangle.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to check with.</param>
        /// <param name="other"><see cref="Rect"/> to be checked.</param>
        /// <returns><see cref="bool"/> determines whether two rectangles overlaps.</returns>
        public static bool OverlapsWith(this Rect rect, Rect other)
        {
            // IntersectsWith is true even for rectangles that only touch, so the area check below
            // is also needed.
            if (!rect.IntersectsWith(other))
                return false;

            // Rect.Intersect changes the instance it is called on, so the intersection is computed
            // on a copy.
            var intersection = new Rect(rect.TopLeft, rect.Size);
            intersection.Intersect(other);
            // Only an intersection with positive width and height counts; a shared edge or corner
            // does not.
            return intersection.Width.IsGreaterThan(0) && intersection.Height.IsGreaterThan(0);
        }

        /// <summary>
        /// Check whether two rectangles represent the same geometric entity at the same location within floating point precision.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to check with.</param>
        /// <param name="other"><see cref="Rect"/> to check with.</param>
        /// <returns><see cref="bool"/> determines whether two rectangles are equal.</returns>
        public static bool IsEquivalentTo(this Rect rect, Rect other)
        {
            return rect.Left.IsEqualTo(other.Left)
                && rect.Top.IsEqualTo(other.Top)
                && rect.Right.IsEqualTo(other.Right)
                && rect.Bottom.IsEqualTo(other.Bottom);
        }

        /// <summary>
        /// Exclude an obstruction from for this rectangle to form a collection of unobstructed sectors.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to be excluded.</param>
        /// <param name="obstruction"><see cref="Rect"/> to exclude from the rectangle.</param>
        /// <returns>A collection of unobstructed rectangles. </returns>
        public static IEnumerable<Rect> Exclude(this Rect rect, Rect obstruction)
        {
            // The strips can number up to four. The left and right strips are full height and the
            // top and bottom strips full width, so they overlap at the corners. For (0,0,10,10)
            // minus (4,4,2,2) they are (0,0,4,10), (0,0,10,4), (6,0,4,10) and (0,6,10,4). An
            // obstruction covering the whole rect leaves none.
            var list = new List<Rect>();

            if (obstruction.IntersectsWith(rect))
            {
                // Intersect changes the instance it is called on, so the obstruction is copied
                // first.
                var intersection = new Rect(obstruction.TopLeft, obstruction.Size);
                intersection.Intersect(rect);

                if (intersection.Left.IsGreaterThan(rect.Left))
                {
                    list.Add(new Rect(rect.TopLeft, new Size(intersection.Left - rect.Left, rect.Height)));
                }
                if (intersection.Top.IsGreaterThan(rect.Top))
                {
                    list.Add(new Rect(rect.TopLeft, new Size(rect.Width, intersection.Top - rect.Top)));
                }
                if (intersection.Right.IsLessThan(rect.Right))
                {
                    list.Add(new Rect(new Point(intersection.Right, rect.Top), new Size(rect.Right - intersection.Right, rect.Height)));
                }
                if (intersection.Bottom.IsLessThan(rect.Bottom))
                {
                    list.Add(new Rect(new Point(rect.Left, intersection.Bottom), new Size(rect.Width, rect.Bottom - intersection.Bottom)));
                }
            }
            else
            {
                list.Add(rect);
            }

            return list;
        }

        /// <summary>
        /// Exclude a collection of obstructions from for this rectangle to form a collection of unobstructed sectors.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to be excluded.</param>
        /// <param name="obstructions"><see cref="IEnumerable<Rect>"/> collection of obstructions to exclude from the rectangle.</param>
        /// <returns>A collection of unobstructed rectangles.</returns>
        public static IEnumerable<Rect> Exclude(this Rect rect, IEnumerable<Rect> obstructions)
        {
            // Empty or zero-area rectangles yield nothing, which also ends the recursion on
            // degenerate pieces.
            if (rect.IsEmpty || rect.Width.IsEqualTo(0.0) || rect.Height.IsEqualTo(0.0))
                return Array.Empty<Rect>();

            if (!obstructions.Any())
                return new[] { rect };

            var list = new List<Rect>();
            var others = new List<Rect>();
            // Each obstruction is excluded from the whole rect on its own. A strip that is free of
            // one obstruction may still overlap another; the loop below handles those.
            foreach (var obstruction in obstructions)
            {
                others.AddRange(rect.Exclude(obstruction));
            }

            foreach (var unobstructed in others)
            {
                // Only positive-area overlaps trigger another level of exclusion, so strips that
                // merely touch an obstruction are kept.
                var overlaps = obstructions.Where(o => o.OverlapsWith(unobstructed));
                if (overlaps.Any())
                {
                    list.AddRange(unobstructed.Exclude(overlaps));
                }
                else
                {
                    list.Add(unobstructed);
                }
            }

            // Strips that overlap at corners or repeat across obstructions are reduced here,
            // though partially overlapping pieces can remain.
            return list.Simplify();
        }

        /// <summary>
        /// Remove all rectangles from the list that fit inside at least one other rectangle in the list.
        /// </summary>
        /// <param name="list"><see cref="IEnumerable<Rect>"/> collection to be simplified with duplicate rectangles removed.</param>
        /// <returns>A simplified collection of rectangles.</returns>
        public static IEnumerable<Rect> Simplify(this IEnumerable<Rect> list)
        {
            // Sorting by descending area means any container is kept before the rectangles it
            // contains. Identical rectangles are kept once, because Contains is true for an equal
            // rect.
            var sorted = list.OrderByDescending(x => x.Width * x.Height);
            var simplified = new List<Rect>();

            foreach (var rect in sorted)
            {
                if (!simplified.Any(r => r.Contains(rect)))
                {
                    simplified.Add(rect);
                }
            }

            return simplified;
        }

        /// <summary>
        /// Get the perimeter point given the vector.
        /// </summary>
        /// <param name="rect"><see cref="Rect"/> to measure to.</param>
        /// <param name="vector"><see cref="Vector"/> to determine the direction.</param>
        /// <returns>The coordinates to a <see cref="Point"/> to the rectangle.</returns>
        public static Point GetPerimeterPoint(this Rect rect, Vector vector)
        {
            var v = vector;
            v.Normalize();
            Point center = rect.GetCenter();
            // r1 scales the direction to reach a vertical side and r2 to reach a horizontal side.
            // A zero component makes that scale infinite, so its point is never contained.
            double r1 = rect.Width / 2 / v.X;
            Vector p1 = v * Math.Abs(r1);
            Point i1 = center + p1;
            // Rect.Contains includes the edges, so an exact hit on the perimeter counts.
            bool ir1 = rect.Contains(i1);

            double r2 = rect.Height / 2 / v.Y;
            Vector p2 = v * Math.Abs(r2);
            Point i2 = center + p2;
            bool ir2 = rect.Contains(i2);

            if (ir1 && ir2)
            {
                // Both points lie on the rect only when the ray passes through a corner, where the
                // two lengths are about equal.
                return (p1.Length.IsGreaterThan(p2.Length)) ? i1 : i2;
            }
            else if (ir1)
            {
                return i1;
            }
            else if (ir2)
            {
                return i2;
            }

            // If rounding puts both points just outside, the shorter one is the first crossing.
            // For rect (0,0,10,4) and direction (1,1), r2 gives (7,4) on the bottom edge.
            return p1.Length.IsLessThan(p2.Length) ? i1 : i2;
        }
    }
}
