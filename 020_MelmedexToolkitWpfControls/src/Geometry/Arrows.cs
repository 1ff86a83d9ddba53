namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    // Namespaces.
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Media;

    using Common.Extensions;

    using Wpf.Extensions;

    /// <summary>
    /// Provides methods for drawing arrows.
    /// </summary>
    public static class Arrows
    {
        /// <summary>
        /// Defines the arrowhead type.
        /// </summary>
        public enum Arrowheads
        {
            /// <summary>
            /// An open arrow consisting of two line segments.
            /// </summary>
            OpenPath
        }

        #region Path geometries

        /// <summary>
        /// Gets a straight arrow from the specified tail and tip coordinates.
        /// </summary>
        /// <param name="tail">The tail <see cref="Point"/>.</param>
        /// <param name="tip">The tip <see cref="Point"/>.</param>
        /// <param name="arrowhead">A <see cref="Arrowheads"/> that indicates the desired arrowhead.</param>
        /// <param name="arrowheadLength">A <see cref="double"/> that indicates the arrowhead length.</param>
        /// <returns>An arrow geometry.</returns>
        public static Geometry GetStraightArrowGeometry(
            Point tail,
            Point tip,
            Arrowheads arrowhead,
            double arrowheadLength)
        {
            // Determine the shaft length considering the arrowheads.
            var shaft = tip - tail;
            // The length must be captured before Normalize, which rescales the vector to unit
            // length.
            var shaftLength = shaft.Length;
            shaft.Normalize();
            // This vector has the arrowhead's length and points along the shaft from tail to tip.
            // It becomes the arrowhead direction.
            var adjustedArrowheadLength = shaft * arrowheadLength;
            // The shaft is shortened so that the arrowhead's beak lands exactly on the original
            // tip. For example, with a shaft of 10 and an arrowheadLength of 2, the shaft is drawn
            // to 8 and the head spans the last 2. When arrowheadLength exceeds the shaft length,
            // the factor is negative and the adjusted tip falls behind the tail.
            shaft *= (shaftLength - arrowheadLength);
            var adjustedTip = tail + shaft;

            // The arrowhead points are appended after adjustedTip in the order left, beak, right,
            // bottom. This keeps the whole arrow a single open polyline.
            var arrowheadPoints = GetArrowhead(adjustedTip, adjustedArrowheadLength, arrowhead);

            // Generate the arrowhead.
            var segments = new PathSegmentCollection { new LineSegment(adjustedTip, isStroked: true) };

            foreach (var arrowheadPoint in arrowheadPoints)
            {
                segments.Add(new LineSegment(arrowheadPoint, isStroked: true));
            }

            // The figure is left open, so the arrowhead stays a stroke rather than a filled
            // triangle.
            var figure = new PathFigure(tail, segments, closed: false);

            var pathGeometry = new PathGeometry { Figures = new PathFigureCollection { figure } };

            return pathGeometry;
        }

        /// <summary>
        /// Gets an arc-shaped arrow from the specified tail and tip coordinates.
        /// </summary>
        /// <param name="arcCenter">The center <see cref="Point"/> of the underlying arc.</param>
        /// <param name="startAngle">A <see cref="double"/> value that indicates the start angle of the underlying arc.</param>
        /// <param name="sweep">A <see cref="double"/> value that indicates the sweep of the underlying arc.</param>
        /// <param name="radius">A <see cref="double"/> value that indicates the radius of the underlying arc.</param>
        /// <param name="arrowhead">A <see cref="Arrowheads"/> that indicates the desired arrowhead.</param>
        /// <param name="arrowheadLength">A <see cref="double"/> that indicates the arrowhead length.</param>
        /// <returns>An arc arrow geometry.</returns>
        public static Geometry GetArcArrowGeometry(
            Point arcCenter,
            double startAngle,
            double sweep,
            double radius,
            Arrowheads arrowhead,
            double arrowheadLength)
        {
            // Angles are given in degrees. Each direction vector is normalized and then scaled, so
            // the arc endpoints sit exactly at the given radius from the center.
            var start = startAngle.DegreesToVector();
            start.Normalize();
            start *= radius;
            var startPoint = arcCenter + start;

            var end = (startAngle + sweep).DegreesToVector();
            end.Normalize();
            end *= radius;
            var endPoint = arcCenter + end;

            // Determine the adjusted end point considering the arrowhead length.
            // Law of cosines.
            var alpha = 2 * Math.Asin(arrowheadLength / radius / 2);

            alpha = alpha.RadiansToDegrees();
            // The sign of the sweep decides both which way the sweep is shortened and which
            // SweepDirection the arc uses.
            var isNegativeSweep = sweep.IsLessThan(0);

            // positive alpha used if sweep < 0.
            var adjustedSweep = isNegativeSweep ? sweep + alpha : sweep - alpha;

            // This is the point on the circle where the arc stops. It lies one chord of length
            // arrowheadLength before the true end point.
            var adjustedEnd = (startAngle + adjustedSweep).DegreesToVector();
            adjustedEnd.Normalize();
            adjustedEnd *= radius;
            var adjustedEndPoint = arcCenter + adjustedEnd;

            // Determine the arrowhead direction.
            var arrowheadVector = endPoint - adjustedEndPoint;

            // The chord from the adjusted end point to the true end point serves as the arrowhead
            // vector. Its length equals arrowheadLength, so the beak lands on the true end of the
            // arc.
            var arrowheadPoints = GetArrowhead(adjustedEndPoint, arrowheadVector, arrowhead);

            // Generate the arrowhead.
            var arcSize = new Size(radius, radius);

            // An ArcSegment starts at the current point, which is the figure's startPoint. Its
            // size is used as both radii, which makes the arc circular.
            var arc = new ArcSegment(
                adjustedEndPoint,
                arcSize,
                Math.Abs(adjustedSweep),
                isLargeArc: Math.Abs(adjustedSweep).IsGreaterThan(180),
                isNegativeSweep ? SweepDirection.Counterclockwise : SweepDirection.Clockwise,
                isStroked: true);

            var segments = new PathSegmentCollection { arc };

            foreach (var arrowheadPoint in arrowheadPoints)
            {
                segments.Add(new LineSegment(arrowheadPoint, isStroked: true));
            }

            // Start, arc and arrowhead together form one open figure, drawn in that order.
            var figure = new PathFigure(startPoint, segments, closed: false);

            var pathGeometry = new PathGeometry { Figures = new PathFigureCollection { figure } };

            return pathGeometry;
        }

        #endregion

        #region Arrowhead generators

        /// <summary>
        /// Gets a collection of points defining the selected arrowhead.
        /// </summary>
        /// <param name="origin">The <see cref="Point"/> of the arrowhead origin.</param>
        /// <param name="vector">A <see cref="Vector"/> defining the direction of the arrowhead.</param>
        /// <param name="arrowhead">A <see cref="Arrowheads"/> that indicates the desired arrowhead.</param>
        /// <returns>A list of <see cref="Point"/> objects describing the arrowhead shape.</returns>
        private static IEnumerable<Point> GetArrowhead(Point origin, Vector vector, Arrowheads arrowhead)
        {
            if (arrowhead == Arrowheads.OpenPath)
            {
                return GetOpenPathArrowhead(origin, vector);
            }

            // Any arrowhead value other than OpenPath is rejected, including values cast from
            // integers outside the enum.
            throw new ArgumentOutOfRangeException(nameof(arrowhead));
        }

        /// <summary>
        /// Each arrowhead side is 1.2 times the vector's length and is rotated 22.5 degrees to
        /// either side of the reversed vector. For example, a vector of length 5 gives sides of
        /// length 6. A zero vector yields NaN points, because Normalize divides by zero.
        /// </summary>
        private static IEnumerable<Point> GetOpenPathArrowhead(Point origin, Vector vector)
        {
            var points = new List<Point>();

            // Use reference length for calculations.
            var length = vector.Length;

            // Rough estimation of arrowhead design.
            var top = origin + vector;

            // A rotation of 202.5 degrees is 180 + 22.5, so this side points back from the tip at
            // 22.5 degrees off the shaft.
            var rotatedVector = vector.Rotate(202.5.DegreesToRadians());
            rotatedVector.Normalize();
            rotatedVector *= length * 1.2;
            var leftSide = top + rotatedVector;

            // Beak of the arrowhead.
            var middle = top;

            // A rotation of 157.5 degrees is 180 - 22.5, which mirrors the left side.
            rotatedVector = vector.Rotate(157.5.DegreesToRadians());
            rotatedVector.Normalize();
            rotatedVector *= length * 1.2;
            var rightSide = top + rotatedVector;

            // Bottom of the arrowhead, which is the bisector of the right side.
            var dif = (origin - rightSide) / 2;
            // The bottom point is the midpoint between the right side's end and the origin. The
            // polyline's last stroke therefore runs back toward the shaft.
            var bottom = rightSide + dif;

            // The order matters. The path draws from the origin to the left end, then to the beak,
            // then to the right end, then to the bottom.
            points.Add(leftSide);
            points.Add(middle);
            points.Add(rightSide);
            points.Add(bottom);

            return points;
        }

        #endregion
    }
}
