/*
 * Draws a Smith chart on top of the polar base chart. DrawGrid draws resistance circles, reactance
 * arcs and the real axis in normalised reflection-coefficient coordinates, and DrawLabels places
 * the matching value labels. DrawPlotLines turns each plot line's complex values into a coloured
 * polyline with a dot on its last value. Grid and label points share one mapping taken from XAxis
 * and YAxis: the axis start pixel plus the value minus the axis minimum, times pixels per unit.
 * DrawPlotLines also refills PointsCollection with the screen position of each plotted value.
 * OnMouseMove searches that list to show a tooltip for the nearest value, so the tooltip always
 * reflects the most recent plot-line drawing.
 */
namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media;
    using Melmedex.Toolkit.Common.Extensions;
    using Melmedex.Toolkit.Common.Resources;
    using Melmedex.Toolkit.Wpf.Extensions;

    /// <summary>
    /// Plots the data using Smith Chart.
    /// </summary>
    public class MelmedexSmithChart : MelmedexPolarBaseChart
    {
        /// <summary>
        /// Dependency property identifier for <see cref="ImaginaryArcValues"/>.
        /// </summary>
        public static readonly DependencyProperty ImaginaryArcValuesProperty =
            DependencyProperty.Register(
                nameof(ImaginaryArcValues),
                typeof(IReadOnlyList<double>),
                typeof(MelmedexSmithChart),
                new PropertyMetadata(new System.Collections.ObjectModel.ReadOnlyCollection<double>(new double[] { 0, 0.2, 0.5, 1, 2, 5 })));

        /// <summary>
        /// Dependency property identifier for <see cref="RealArcValues"/>.
        /// </summary>
        public static readonly DependencyProperty RealArcValuesProperty =
            DependencyProperty.Register(
                nameof(RealArcValues),
                typeof(IReadOnlyList<double>),
                typeof(MelmedexSmithChart),
                new PropertyMetadata(new System.Collections.ObjectModel.ReadOnlyCollection<double>(new double[] { 0, 0.2, 0.5, 1, 2, 5 })));

        /// <summary>
        /// Dependency property identifier for <see cref="ArcSegments"/>.
        /// </summary>
        public static readonly DependencyProperty ArcSegmentsProperty =
            DependencyProperty.Register(
                nameof(ArcSegments),
                typeof(uint),
                typeof(MelmedexSmithChart),
                new PropertyMetadata(128u));

        /// <summary>
        /// Dependency property identifier for <see cref="PlotLines"/>.
        /// </summary>
        public static readonly DependencyProperty PlotLinesProperty =
            DependencyProperty.Register(
                nameof(PlotLines),
                typeof(IEnumerable<MelmedexSmithChartPlotLine>),
                typeof(MelmedexSmithChart),
                new PropertyMetadata(null, new PropertyChangedCallback(PlotLinesPropertyChanged)));

        /// <summary>
        /// Dependency property identifier for <see cref="EndPointRadius"/>.
        /// </summary>
        public static readonly DependencyProperty EndPointRadiusProperty =
            DependencyProperty.Register(
                nameof(EndPointRadius),
                typeof(double),
                typeof(MelmedexSmithChart),
                new PropertyMetadata(5d));

        /// <summary>
        /// Distance in pixels within which the tooltip is shown.
        /// </summary>
        private const int _mouseOverThreshold = 3;

        /// <summary>
        /// Tooltip that shows the values of the nearest point.
        /// </summary>
        private MelmedexToolTip _tooltip;

        /// <summary>
        /// Gets or sets the circle radius for end points.
        /// </summary>
        public double EndPointRadius
        {
            // Used as both radii of the filled circle on each line's last value, in the same pixel
            // units as the plotted points; the default is 5.
            get => (double)GetValue(EndPointRadiusProperty);
            set => SetValue(EndPointRadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the list of plot lines.
        /// </summary>
        public IEnumerable<MelmedexSmithChartPlotLine> PlotLines
        {
            get => (IEnumerable<MelmedexSmithChartPlotLine>)GetValue(PlotLinesProperty);
            // The property-changed callback fires only when a different enumerable is assigned, so
            // adding to or removing from the current collection does not by itself trigger a
            // refresh.
            set => SetValue(PlotLinesProperty, value);
        }

        /// <summary>
        /// Gets or sets the number arc segments.
        /// </summary>
        public uint ArcSegments
        {
            // Each resistance circle and each reactance arc is sampled with ArcSegments + 1
            // points, so larger values give smoother curves at the cost of more points; the
            // default is 128.
            get => (uint)GetValue(ArcSegmentsProperty);
            set => SetValue(ArcSegmentsProperty, value);
        }

        /// <summary>
        /// Gets or sets the imaginary arc values.
        /// </summary>
        public IReadOnlyList<double> ImaginaryArcValues
        {
            // Unless a chart sets its own list, the default 0, 0.2, 0.5, 1, 2, 5 is a single
            // read-only collection shared by every chart.
            get => (IReadOnlyList<double>)GetValue(ImaginaryArcValuesProperty);
            set => SetValue(ImaginaryArcValuesProperty, value);
        }

        /// <summary>
        /// Gets or sets the real arc value.
        /// </summary>
        public IReadOnlyList<double> RealArcValues
        {
            get => (IReadOnlyList<double>)GetValue(RealArcValuesProperty);
            set => SetValue(RealArcValuesProperty, value);
        }

        /// <summary>
        /// Callback to handle changes in <see cref="PlotLines"/> property.
        /// </summary>
        /// <param name="d">Instance of the dependency object.</param>
        /// <param name="e">Contains the old and new values.</param>
        private static void PlotLinesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Objects of any other type are ignored; for a Smith chart the callback only asks it
            // to refresh its plot lines.
            if (d is MelmedexSmithChart chart)
            {
                chart.RefreshPlotLines();
            }
        }

        /// <summary>
        /// Overriden method to draw the plot lines.
        /// </summary>
        /// <returns>Drawing Group</returns>
        protected override DrawingGroup DrawPlotLines()
        {
            // The list is cleared first so the hover lookup never finds points from an earlier
            // drawing, including when the method returns null just below.
            PointsCollection.Clear();

            // With no Y axis or no lines nothing is drawn and PointsCollection stays empty, which
            // keeps the tooltip closed.
            if (YAxis == null || PlotLines == null || !PlotLines.Any())
            {
                return null;
            }

            Point start = YAxis.Point1;

            // Both parts of a value are scaled by the length of the Y axis segment, so magnitude 1
            // lands dy pixels from YAxis.Point1; for example, with a 150-pixel axis, 0.5 + 0.5i
            // lands 75 pixels right of and 75 pixels above Point1.
            double dy = Math.Abs((YAxis.Point1 - YAxis.Point2).Length);
            DrawingGroup group = new DrawingGroup();

            // A transparent rectangle the size of the control gives the group bounds that cover
            // the whole control, so its extent does not depend on where the lines fall.
            RectangleGeometry rectangle_geometry = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
            GeometryDrawing gd1 = new GeometryDrawing
            {
                Geometry = rectangle_geometry,
                Brush = Brushes.Transparent,
            };
            group.Children.Add(gd1);

            foreach (MelmedexSmithChartPlotLine item in PlotLines)
            {
                List<Point> points = new List<Point>();
                // When Values is empty, endpoint stays the default point, and that is what skips
                // the end circle below.
                Point endpoint = new Point();
                foreach (System.Numerics.Complex value in item.Values)
                {
                    // Screen Y grows downward, so the imaginary part is subtracted to put positive
                    // reactance above the start point.
                    endpoint = new Point(start.X + (value.Real * dy), start.Y - (value.Imaginary * dy));
                    points.Add(endpoint);

                    // Each entry keeps the line name, the screen position and the original complex
                    // value so that OnMouseMove can report it.
                    PointsCollection.Add(new Tuple<string, Point, System.Numerics.Complex>(item.Name, endpoint, value));
                }

                GeometryDrawing gd = new GeometryDrawing
                {
                    Geometry = points.ToOpenPathGeometry(),
                    Pen = new Pen()
                    {
                        Brush = new SolidColorBrush(item.Color),
                        Thickness = 2,
                    },
                };
                group.Children.Add(gd);

                // Marks the last value of the line with a filled circle in the line colour.
                if (endpoint != default)
                {
                    EllipseGeometry ellipse_geometry = new EllipseGeometry(endpoint, EndPointRadius, EndPointRadius);
                    GeometryDrawing ellipse_drawing = new GeometryDrawing
                    {
                        Geometry = ellipse_geometry,
                        Brush = new SolidColorBrush(item.Color),
                    };
                    group.Children.Add(ellipse_drawing);
                }
            }

            return group;
        }

        /// <summary>
        /// Overriden method to draw the labels.
        /// </summary>
        /// <returns>Drawing Group</returns>
        protected override DrawingGroup DrawLabels()
        {
            if (YAxis == null || XAxis == null)
            {
                return null;
            }

            DrawingGroup group = new DrawingGroup();

            RectangleGeometry rectangle_geometry = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
            GeometryDrawing gd1 = new GeometryDrawing
            {
                Geometry = rectangle_geometry,
                Brush = Brushes.Transparent,
            };
            group.Children.Add(gd1);

            if (XAxis == null || YAxis == null)
            {
                return null;
            }

            Point start = XAxis.Point1;
            Point end = XAxis.Point2;

            // Equal limits would make the pixels-per-unit scale a division by zero, so no labels
            // are drawn.
            if (Math.Abs(XAxis.Maximum - XAxis.Minimum).IsEqualTo(0))
            {
                return null;
            }

            if (Math.Abs(YAxis.Maximum - YAxis.Minimum).IsEqualTo(0))
            {
                return null;
            }

            // dx and dy are pixels per axis unit, and dy is negative when Point2 lies above
            // Point1, which flips the Y direction; for example, an X axis from -1 to 1 between
            // pixels 0 and 200 gives dx = 100, so the value 0 maps to pixel 100.
            double dx = (end.X - start.X) / (XAxis.Maximum - XAxis.Minimum);
            double original_sx = start.X;

            start = YAxis.Point1;
            end = YAxis.Point2;

            double dy = (end.Y - start.Y) / (YAxis.Maximum - YAxis.Minimum);
            double original_sy = start.Y;

            double resistance_value = 1.0;

            Point value = new Point(0, 0);

            foreach (double r in RealArcValues)
            {
                // The resistance circle for a normalised value r has its centre at r/(r+1) on the
                // real axis and radius 1/(r+1); the label goes at its leftmost point, centre minus
                // radius, which is (r-1)/(r+1); for example, r = 1 gives centre 0.5 and radius
                // 0.5, so the label sits at 0, r = 0 gives -1 and r = 5 gives about 0.67.
                value.X = r / (r + 1);
                resistance_value = 1.0 / (r + 1);

                string r_text = string.Format(Format, "{0:N}", r);

                double x_pos = value.X - resistance_value;
                double y_pos = value.Y;

                var sx = original_sx + ((x_pos - XAxis.Minimum) * dx);
                var sy = original_sy + ((y_pos - YAxis.Minimum) * dy);

                DrawingGroup perimeter_label = new DrawingGroup();

                var dc = perimeter_label.Open();
                // The text uses the first typeface of FontFamily with the control's font size,
                // foreground and the DPI scale of this visual, and DrawText puts its top-left
                // corner at the mapped point.
                var ft = new FormattedText(
                    r_text,
                    System.Globalization.CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight,
                    FontFamily.GetTypefaces().First(),
                    FontSize,
                    Foreground,
                    VisualTreeHelper.GetDpi(this).PixelsPerDip);

                dc.DrawText(ft, new Point(sx, sy));

                dc.Close();

                group.Children.Add(perimeter_label);
            }

            double img_value = 1.0;

            Point img = new Point(1, 0);

            foreach (double r in ImaginaryArcValues)
            {
                if (YAxis == null || XAxis == null)
                {
                    return null;
                }

                // Zero has no finite reactance circle because the centre would be 1/0, so the
                // labels skip it. DrawGrid skips it too.
                if (r.IsEqualTo(0))
                {
                    continue;
                }

                // The reactance circle for r has its centre at (1, 1/r) and radius 1/r; its mirror
                // for -r has its centre at (1, -1/r).
                img.Y = 1 / r;

                img_value = 1.0 / r;

                double startAngle = 1.5 * Math.PI;
                // At angle 1.5π the circle touches (1, 0), and at 1.5π - 2·atan(r) it crosses the
                // unit circle at ((r²-1)/(r²+1), 2r/(r²+1)); for example, r = 1 gives atan2(1, 1)
                // = π/4, so startingangle = π and the crossing is (0, 1).
                double startingangle = startAngle - (2 * Math.Atan2(1, img.Y));
                double increment = (startAngle - startingangle) / ArcSegments;
                double endangle = Math.PI / 2;

                string r_text = string.Format(Format, "{0:N}", r);
                double x = img.X + (img_value * Math.Cos(startingangle));
                double y = img.Y + (img_value * Math.Sin(startingangle));
                Point qp = new Point(original_sx + ((x - XAxis.Minimum) * dx), original_sy + ((y - YAxis.Minimum) * dy));
                // The label for r goes at the upper crossing, and DrawPerimeterLabel receives
                // YAxis.Point1 as start because start was reassigned above.
                group.Children.Add(DrawPerimeterLabel(start, qp, r_text));

                r_text = string.Format(Format, "{0:N}", -r);
                // ArcSegments · increment equals 2·atan(r), so the mirrored arc ends at the same x
                // with negated y, where the label -r goes; for r = 1 that is (0, -1).
                x = img.X + (img_value * Math.Cos(endangle + (ArcSegments * increment)));
                y = -img.Y + (img_value * Math.Sin(endangle + (ArcSegments * increment)));
                qp = new Point(original_sx + ((x - XAxis.Minimum) * dx), original_sy + ((y - YAxis.Minimum) * dy));
                group.Children.Add(DrawPerimeterLabel(start, qp, r_text));
            }

            return group;
        }

        /// <summary>
        /// Overridden method to draw the grid.
        /// </summary>
        /// <returns>Drawing Group</returns>
        protected override DrawingGroup DrawGrid()
        {
            DrawingGroup group = new DrawingGroup();

            RectangleGeometry rectangle_geometry = new RectangleGeometry(new Rect(0, 0, ActualWidth, ActualHeight));
            GeometryDrawing gd1 = new GeometryDrawing
            {
                Geometry = rectangle_geometry,
                Brush = Brushes.Transparent,
            };
            group.Children.Add(gd1);

            double cx = 0;
            double cy = 0;

            if (XAxis == null || YAxis == null)
            {
                return null;
            }

            Point start = XAxis.Point1;
            Point end = XAxis.Point2;

            if (Math.Abs(XAxis.Maximum - XAxis.Minimum).IsEqualTo(0))
            {
                return null;
            }

            if (Math.Abs(YAxis.Maximum - YAxis.Minimum).IsEqualTo(0))
            {
                return null;
            }

            double dx = (end.X - start.X) / (XAxis.Maximum - XAxis.Minimum);
            double original_sx = start.X;

            start = YAxis.Point1;
            end = YAxis.Point2;

            double dy = (end.Y - start.Y) / (YAxis.Maximum - YAxis.Minimum);
            double original_sy = start.Y;

            double resistance_value = 1.0;

            Point resistance = new Point(0, 0);

            foreach (double r in RealArcValues)
            {
                List<Point> p = new List<Point>();
                resistance.X = r / (r + 1);

                resistance_value = 1.0 / (r + 1);

                // Angles step by 2π / ArcSegments and the loop runs ArcSegments + 1 times, so the
                // last point repeats the first at 2π and the circle closes; the default 128 gives
                // 129 points.
                double increment = 2 * Math.PI / ArcSegments;

                for (int i = 0; i <= ArcSegments; i++)
                {
                    cx = resistance.X + (resistance_value * Math.Cos(i * increment));
                    cy = resistance.Y + (resistance_value * Math.Sin(i * increment));
                    p.Add(new Point(original_sx + ((cx - XAxis.Minimum) * dx), original_sy + ((cy - YAxis.Minimum) * dy)));
                }

                GeometryDrawing gd = new GeometryDrawing
                {
                    Geometry = p.ToOpenPathGeometry(),
                };

                // r = 0 is the outer unit circle and r = 1 passes through the chart centre, so
                // these two get GridBrush and the rest IntermediateGridBrush; these pens set only
                // a brush, so the WPF default thickness of 1 applies.
                if (r.IsEqualTo(0) || r.IsEqualTo(1))
                {
                    gd.Pen = new Pen
                    {
                        Brush = GridBrush,
                    };
                }
                else
                {
                    gd.Pen = new Pen
                    {
                        Brush = IntermediateGridBrush,
                    };
                }

                group.Children.Add(gd);
            }

            double img_value = 1.0;

            Point img = new Point(1, 0);

            foreach (double r in ImaginaryArcValues)
            {
                List<Point> p1 = new List<Point>();
                List<Point> p2 = new List<Point>();
                // If the value is 0, this would give an infinite centre and radius, so the value
                // is skipped.
                if (r.IsEqualTo(0))
                {
                    continue;
                }

                img.Y = 1 / r;

                img_value = 1.0 / r;

                double startAngle = 1.5 * Math.PI;
                double startingangle = startAngle - (2 * Math.Atan2(1, img.Y));
                double increment = (startAngle - startingangle) / ArcSegments;
                double endangle = Math.PI / 2;

                // p1 runs around centre (1, 1/r) from the unit-circle crossing to (1, 0), and p2
                // starts at (1, 0) at angle π/2 around centre (1, -1/r) and sweeps the same angle
                // to the mirrored crossing, so both arcs meet at (1, 0) and only the part inside
                // the unit circle is drawn.
                for (int i = 0; i <= ArcSegments; i++)
                {
                    double s_angle = startingangle + (i * increment);

                    cx = img.X + (img_value * Math.Cos(s_angle));
                    cy = img.Y + (img_value * Math.Sin(s_angle));

                    p1.Add(new Point(original_sx + ((cx - XAxis.Minimum) * dx), original_sy + ((cy - YAxis.Minimum) * dy)));

                    double e_angle = endangle + (i * increment);

                    cx = img.X + (img_value * Math.Cos(e_angle));
                    cy = -img.Y + (img_value * Math.Sin(e_angle));

                    p2.Add(new Point(original_sx + ((cx - XAxis.Minimum) * dx), original_sy + ((cy - YAxis.Minimum) * dy)));
                }

                GeometryDrawing gd = new GeometryDrawing
                {
                    Geometry = p1.ToOpenPathGeometry(),
                };

                GeometryDrawing gd2 = new GeometryDrawing
                {
                    Geometry = p2.ToOpenPathGeometry(),
                };

                // Within this loop only r = 1 gets the main grid brush for both arcs.
                if (r.IsEqualTo(0) || r.IsEqualTo(1))
                {
                    gd.Pen = new Pen
                    {
                        Brush = GridBrush,
                    };

                    gd2.Pen = new Pen
                    {
                        Brush = GridBrush,
                    };
                }
                else
                {
                    gd.Pen = new Pen
                    {
                        Brush = IntermediateGridBrush,
                    };

                    gd2.Pen = new Pen
                    {
                        Brush = IntermediateGridBrush,
                    };
                }

                group.Children.Add(gd);
                group.Children.Add(gd2);
            }

            // The real axis from -1 to 1 stands for zero reactance, the value the loop above
            // skips, and it is drawn with the main grid brush.
            List<Point> points = new List<Point>();
            cy = 0;
            cx = -1;
            points.Add(new Point(original_sx + ((cx - XAxis.Minimum) * dx), original_sy + ((cy - YAxis.Minimum) * dy)));

            cx = 1;
            points.Add(new Point(original_sx + ((cx - XAxis.Minimum) * dx), original_sy + ((cy - YAxis.Minimum) * dy)));

            GeometryDrawing gd4 = new GeometryDrawing
            {
                Pen = new Pen
                {
                    Brush = GridBrush,
                },
                Geometry = points.ToOpenPathGeometry(),
            };

            group.Children.Add(gd4);

            return group;
        }

        /// <summary>
        /// List of tuples to hold names, screen points, and complex values for the smith chart.
        /// </summary>
        private List<Tuple<string, Point, System.Numerics.Complex>> PointsCollection { get; set; } = new List<Tuple<string, Point, System.Numerics.Complex>>();

        /// <summary>
        /// Handles mouse movement.
        /// </summary>
        /// <param name="e">Event Arguments.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The position is taken relative to this control and compared directly with the stored
            // screen points.
            Point mouse_point = e.GetPosition(this);

            double? min_dist = null;

            // The tooltip is created on the first move and then reused; it is placed relative to
            // this control, so the offsets set below are control coordinates.
            if (_tooltip == null)
            {
                _tooltip = new MelmedexToolTip
                {
                    PlacementTarget = this,
                    Placement = PlacementMode.RelativePoint,
                };
            }

            foreach ((string name, Point position, System.Numerics.Complex value) in PointsCollection)
            {
                double distance = GetPointToPointDistance(position.X, position.Y, mouse_point.X, mouse_point.Y);

                // Only a strictly smaller distance replaces the current choice, so on a tie the
                // earlier entry wins, and the header, text and offsets always describe the nearest
                // point found so far.
                if (min_dist == null || (distance < min_dist))
                {
                    min_dist = distance;
                    _tooltip.Header = name;
                    // Both parts use the N format under the current culture, with label text taken
                    // from the resource strings.
                    _tooltip.Content = $"{Strings.SmithChartRealText}: {value.Real:N}\n{Strings.SmithChartImaginaryText}: {value.Imaginary:N}";
                    _tooltip.HorizontalOffset = mouse_point.X;
                    _tooltip.VerticalOffset = mouse_point.Y;
                }
            }

            // With no stored points min_dist stays null, and the lifted comparison null < 3 is
            // false, so the tooltip closes; otherwise it opens only when the nearest point is
            // under 3 pixels away.
            _tooltip.IsOpen = (min_dist < _mouseOverThreshold);

            base.OnMouseMove(e);
        }
    }
}
