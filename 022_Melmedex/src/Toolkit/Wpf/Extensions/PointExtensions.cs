namespace Melmedex.Toolkit.Wpf.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using Melmedex.Toolkit.Common.Extensions;

    /// <summary>
    /// <see cref="Point"/> extensions.
    /// </summary>
    public static class PointExtensions
    {
        /// <summary>
        /// Creates the rectangle of <paramref name="size"/> centered on <paramref name="point"/>.
        /// </summary>
        /// <param name="point">The center.</param>
        /// <param name="size">The size of the rectangle.</param>
        /// <returns>The rectangle.</returns>
        public static Rect CreateCentered(this Point point, Size size)
        {
            return new Rect(new Point(point.X - size.Width / 2, point.Y - size.Height / 2), size);
        }

        /// <summary>
        /// Round a point.
        /// </summary>
        /// <param name="point"><see cref="Point"/> to round.</param>
        /// <returns>A rounded <see cref="Point"/>.</returns>
        public static Point Round(this Point point)
        {
            return new Point(Math.Round(point.X), Math.Round(point.Y));
        }

        /// <summary>
        /// Compute the distance from a point outside a rectangle to the perimeter of the rectangle.
        /// </summary>
        /// <param name="point"><see cref="Point"/> to measure from.</param>
        /// <param name="rect"><see cref="Rect"/> to measure to.</param>
        /// <returns>The distance.</returns>
        public static double DistanceFromRectanglePerimeter(this Point point, Rect rect)
        {
            // These four flags split the plane into nine regions around the rectangle. In a corner
            // region the distance is to the nearest corner; beside a side it is along one axis.
            // For rect (0,0,10,10) and point (13,14), the distance is to BottomRight (10,10),
            // giving 5.
            bool after = point.X.IsGreaterThan(rect.Right);
            bool before = point.X.IsLessThan(rect.Left);
            bool above = point.Y.IsLessThan(rect.Top);
            bool below = point.Y.IsGreaterThan(rect.Bottom);

            if (before)
            {
                if (above)
                {
                    var vector = point - rect.TopLeft;
                    return vector.Length;
                }
                else if (below)
                {
                    var vector = point - rect.BottomLeft;
                    return vector.Length;
                }
                else
                {
                    return rect.Left - point.X;
                }
            }
            else if (after)
            {
                if (above)
                {
                    var vector = point - rect.TopRight;
                    return vector.Length;
                }
                else if (below)
                {
                    var vector = point - rect.BottomRight;
                    return vector.Length;
                }
                else
                {
                    return point.X - rect.Right;
                }
            }
            else if (above)
            {
                return rect.Top - point.Y;
            }
            else if (below)
            {
                return point.Y - rect.Bottom;
            }

            // Inside the rectangle, the result is the distance to the nearest side. For point
            // (2,7) in (0,0,10,10) it is min(2, 8, 7, 3) = 2.
            double result = double.MaxValue;
            var diag1 = point - rect.TopLeft;
            var diag2 = point - rect.BottomRight;
            return Math.Min(Math.Min(Math.Min(Math.Min(result, Math.Abs(diag1.X)), Math.Abs(diag2.X)), Math.Abs(diag1.Y)), Math.Abs(diag2.Y));
        }

        /// <summary>
        /// Compute the distance from a point outside a circle to the edge of the circle.
        /// </summary>
        /// <param name="point"><see cref="Point"/> to measure from.</param>
        /// <param name="center"><see cref="Point"/> of circle to measure to.</param>
        /// <param name="radius">Radius of circle to measure to.</param>
        /// <returns>The distance.</returns>
        public static double DistanceFromCirclePerimeter(this Point point, Point center, double radius)
        {
            // The absolute value makes points inside the circle give a positive distance too. For
            // a center at the origin and radius 5, point (3,4) gives 0 and point (0,1) gives 4.
            return Math.Abs((point - center).Length - radius);
        }

        /// <summary>
        /// Compute the minimum distance from a <see cref="Point"/> to a collection of points.
        /// </summary>
        /// <param name="point"><see cref="Point"/> to measure from.</param>
        /// <param name="others"><see cref="IEnumerable<Point>"/> collection of points to measure to.</param>
        /// <returns>The distance.</returns>
        public static double DistanceFromNearestPoint(this Point point, IEnumerable<Point> others)
        {
            // Null or empty input returns 0, the same result as a point that coincides with one of
            // the others. The sequence is enumerated twice.
            if (others == null || !others.Any())
                return 0;

            double distance = double.MaxValue;

            foreach (var other in others)
            {
                distance = Math.Min((point - other).Length, distance);
            }

            return distance;
        }

        /// <summary>
        /// Intelligently sample along the straight line connecting two points.
        /// </summary>
        /// <param name="point"><see cref="Point"/> to be sampled from.</param>
        /// <param name="other"><see cref="Point"/> to be sampled to.</param>
        /// <param name="spacing">The spacing between sample points.</param>
        /// <returns><see cref="Point[]"/> points sampled.</returns>
        public static Point[] GetSamples(this Point point, Point other, double spacing)
        {
            var vector = other - point;

            // For example, length 10 and spacing 3 give 4 samples at 0, 3, 6 and 9. The end point
            // is included only when the length is an exact multiple of spacing.
            var nsamples = (int)Math.Floor(vector.Length / spacing) + 1;
            var result = new Point[nsamples];
            result[0] = point;

            for (int i = 1; i < nsamples; i++)
            {
                // The vector is rescaled on every pass, so it must be normalized again before
                // scaling. Each sample is placed at spacing * i from the start, so no error
                // accumulates. A zero-length line gives one sample and never normalizes the zero
                // vector.
                vector.Normalize();
                vector *= spacing * i;
                result[i] = point + vector;
            }

            return result;
        }

        /// <summary>
        /// Convert from an enumerable of points to a <see cref="PathGeometry"/>.
        /// </summary>
        /// <param name="points"><see cref="IEnumerable<Point>" /> of points to draw.</param>
        /// <param name="isClosed"><see cref="bool" /> flag whether to create a closed figure.</param>
        /// <returns><see cref="PathGeometry" /> corresponding to the enumerable of points.</returns>
        public static PathGeometry ToPathGeometry(this IEnumerable<Point> points, bool isClosed)
        {
            // Every point, including the first, becomes a segment, and the figure starts at the
            // last point. The first segment therefore runs from the last point to the first. Empty
            // input throws at Last().
            var collection = new PathSegmentCollection(points.Select(p => new LineSegment(p, true)));

            var path = new PathFigure(points.Last(), collection, isClosed);

            return new PathGeometry(new PathFigure[] { path });
        }

        /// <summary>
        /// Convert from an enumerable of points to a <see cref="PathGeometry"/>.
        /// </summary>
        /// <param name="points"><see cref="IEnumerable<Point>" /> of points to draw.</param>
        /// <returns><see cref="PathGeometry" /> corresponding to the enumerable of points.</returns>
        public static PathGeometry ToOpenPathGeometry(this IEnumerable<Point> points)
        {
            // The figure starts at the first point and draws to each of the others; a single point
            // gives a figure with no segments. Empty input throws at First().
            var collection = new PathSegmentCollection(points.Skip(1).Select(p => new LineSegment(p, true)));

            var path = new PathFigure(points.First(), collection, false);

            return new PathGeometry(new PathFigure[] { path });
        }
    }
}
