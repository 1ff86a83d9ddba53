/*
 * Maps values in the Minimum to Maximum range onto a trapezoid drawn in perspective, and maps
 * points back to values. The bottom edge lies at y = TrapezoidSize.Height and spans x from 0 to
 * TrapezoidSize.Width, while the top edge lies at y = 0. Each value's line runs from its bottom
 * point toward VanishingPoint. Derived shapes get points from the conversion methods and close
 * them into an outline with ConvertPointsToGeometry, and GetValueFromCoordinates inverts the same
 * mapping.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Shapes
{
    public abstract class VPTrapezoidBase : System.Windows.Shapes.Shape
    {
        /// <summary> 
        /// Dependency property for <see cref="Minimum"/> property.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(
          nameof(Minimum), typeof(double), typeof(VPTrapezoidBase),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="Maximum"/> property.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(
          nameof(Maximum), typeof(double), typeof(VPTrapezoidBase),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="TrapezoidSize"/> property.
        /// </summary>
        public static readonly DependencyProperty TrapezoidSizeProperty = DependencyProperty.Register(
          nameof(TrapezoidSize), typeof(Size), typeof(VPTrapezoidBase),
          new FrameworkPropertyMetadata(default(Size), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="VanishingPoint"/> property.
        /// </summary>
        public static readonly DependencyProperty VanishingPointProperty = DependencyProperty.Register(
          nameof(VanishingPoint), typeof(Point), typeof(VPTrapezoidBase),
          new FrameworkPropertyMetadata(new Point(100, 100), FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets a <see cref="double"/> value that represents the minimum value of the control.
        /// </summary>
        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        /// <summary>
        /// Gets or sets a <see cref="double"/> value that represents the maximum value of the control.
        /// </summary>
        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        /// <summary>
        /// Width and height of the bottom scale; the conversions put the bottom edge at y = Height
        /// and the top edge at y = 0.
        /// </summary>
        public Size TrapezoidSize
        {
            get => (Size)GetValue(TrapezoidSizeProperty);
            set => SetValue(TrapezoidSizeProperty, value);
        }

        /// <summary>
        /// Point where the lines of constant value meet; each value's top point lies on the line
        /// from its bottom point to here.
        /// </summary>
        public Point VanishingPoint
        {
            get => (Point)GetValue(VanishingPointProperty);
            set => SetValue(VanishingPointProperty, value);
        }

        public Point ConvertValueToBottomCoordinates(double value)
        {
            // Linear map: with Minimum 0, Maximum 100 and Width 200, value 25 gives x = 50.
            double width = (value - Minimum) / (Maximum - Minimum) * TrapezoidSize.Width;
            double height = TrapezoidSize.Height;
            return new Point(width, height);
        }

        public Point ConvertValueToTopCoordinates(double value)
        {
            // Finds where the line from the bottom point to VanishingPoint crosses y = 0. With
            // Height 100, Width 200 and VanishingPoint (100, -100), factorTop is 100 and the
            // offset is 50, so value 25 lands at x = 75.
            double factorTop = (1 - (TrapezoidSize.Height / (TrapezoidSize.Height - VanishingPoint.Y))) * TrapezoidSize.Width;
            double width = (TrapezoidSize.Height * (VanishingPoint.X / (-VanishingPoint.Y + TrapezoidSize.Height))) + ((value - Minimum) / (Maximum - Minimum) * factorTop);
            int height = 0;
            return new Point(width, height);
        }

        public Point ConvertValueToCoordinates(double value, double y)
        {
            Point pTop = ConvertValueToTopCoordinates(value);
            Point pBottom = ConvertValueToBottomCoordinates(value);
            // Interpolates x between the top and bottom points by y / Height; with top 75, bottom
            // 50 and y = 50 of 100, the result is 62.5.
            double factor = y / TrapezoidSize.Height;
            double height = pBottom.X - pTop.X;
            double width = pTop.X + (factor * height);
            return new Point(width, y);
        }

        public System.Windows.Media.Geometry ConvertPointsToGeometry(List<Point> points)
        {
            var segments = new List<PathSegment>();
            // The first segment leads back to the start point and has zero length; points[0]
            // requires the list to hold at least one point.
            points.ForEach((p) => { segments.Add(new LineSegment(p, isStroked: true)); });

            var figures = new List<PathFigure>(1);
            var pathFigure = new PathFigure(points[0], segments, closed: true);
            figures.Add(pathFigure);

            return new PathGeometry(figures);
        }

        public double GetValueFromCoordinates(Point point)
        {
            // A point beyond VanishingPoint, on the side away from the bottom edge, lies where the
            // value lines have crossed, so its X is mirrored about VanishingPoint.X before
            // mapping.
            if ((VanishingPoint.Y <= 0 && point.Y < VanishingPoint.Y) || (VanishingPoint.Y > 0 && point.Y > VanishingPoint.Y))
            {
                point.X = VanishingPoint.X + (VanishingPoint.X - point.X);
            }

            // factorTop is the span of the whole range at row point.Y and right is where Minimum
            // sits on that row; for (62.5, 50) with the sizes above they are 150 and 25, giving
            // 25.
            double factorTop = TrapezoidSize.Width * (1 - ((TrapezoidSize.Height - point.Y) / (TrapezoidSize.Height - VanishingPoint.Y)));
            double right = ((TrapezoidSize.Height - point.Y) * VanishingPoint.X) / (TrapezoidSize.Height - VanishingPoint.Y);
            double result = Minimum + (((point.X - right) / factorTop) * (Maximum - Minimum));
            // Results are clamped to Minimum..Maximum, so points outside the trapezoid return the
            // nearer bound.
            if (result < Minimum)
            {
                result = Minimum;
            }

            if (result > Maximum)
            {
                result = Maximum;
            }

            return result;
        }
    }
}
