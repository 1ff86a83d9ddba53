namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    using System;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Base of the charts drawn on a circle (polar and Smith charts). The circle of radius one is centred in the
    /// control; <see cref="XAxis"/> runs from the centre (0) to the right rim (1), <see cref="YAxis"/> from the centre
    /// (0) up to the top rim (1). Derived charts draw the grid, the labels and the plot lines.
    /// </summary>
    public abstract class MelmedexPolarBaseChart : Control
    {
        /// <summary>
        /// Dependency property identifier for <see cref="GridBrush"/>.
        /// </summary>
        public static readonly DependencyProperty GridBrushProperty =
            DependencyProperty.Register(
                nameof(GridBrush),
                typeof(Brush),
                typeof(MelmedexPolarBaseChart),
                new FrameworkPropertyMetadata(Brushes.Gray, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Dependency property identifier for <see cref="IntermediateGridBrush"/>.
        /// </summary>
        public static readonly DependencyProperty IntermediateGridBrushProperty =
            DependencyProperty.Register(
                nameof(IntermediateGridBrush),
                typeof(Brush),
                typeof(MelmedexPolarBaseChart),
                new FrameworkPropertyMetadata(Brushes.DimGray, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Dependency property identifier for <see cref="Format"/>.
        /// </summary>
        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register(
                nameof(Format),
                typeof(IFormatProvider),
                typeof(MelmedexPolarBaseChart),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Gets or sets the brush of the main grid lines.
        /// </summary>
        public Brush GridBrush
        {
            get => (Brush)GetValue(GridBrushProperty);
            set => SetValue(GridBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the brush of the intermediate grid lines.
        /// </summary>
        public Brush IntermediateGridBrush
        {
            get => (Brush)GetValue(IntermediateGridBrushProperty);
            set => SetValue(IntermediateGridBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets the format provider of the labels (null: the current culture).
        /// </summary>
        public IFormatProvider Format
        {
            get => (IFormatProvider)GetValue(FormatProperty);
            set => SetValue(FormatProperty, value);
        }

        /// <summary>
        /// Gets the horizontal axis, or null while the control has no size.
        /// </summary>
        protected MelmedexChartAxis XAxis { get; private set; }

        /// <summary>
        /// Gets the vertical axis, or null while the control has no size.
        /// </summary>
        protected MelmedexChartAxis YAxis { get; private set; }

        /// <summary>
        /// Redraws the chart after its plot lines changed.
        /// </summary>
        public void RefreshPlotLines()
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Draws the grid.
        /// </summary>
        /// <returns>The drawing, or null for none.</returns>
        protected abstract DrawingGroup DrawGrid();

        /// <summary>
        /// Draws the labels.
        /// </summary>
        /// <returns>The drawing, or null for none.</returns>
        protected abstract DrawingGroup DrawLabels();

        /// <summary>
        /// Draws the plot lines.
        /// </summary>
        /// <returns>The drawing, or null for none.</returns>
        protected abstract DrawingGroup DrawPlotLines();

        /// <summary>
        /// Gets the distance between two screen points.
        /// </summary>
        protected static double GetPointToPointDistance(double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1;
            double dy = y2 - y1;
            return Math.Sqrt((dx * dx) + (dy * dy));
        }

        /// <summary>
        /// Draws <paramref name="text"/> just outside the rim at <paramref name="point"/>, on the far side from
        /// <paramref name="center"/>.
        /// </summary>
        /// <param name="center">The centre of the chart.</param>
        /// <param name="point">The point on the rim the label belongs to.</param>
        /// <param name="text">The label.</param>
        /// <returns>The drawing of the label.</returns>
        protected DrawingGroup DrawPerimeterLabel(Point center, Point point, string text)
        {
            DrawingGroup label = new DrawingGroup();
            FormattedText ft = new FormattedText(
                text,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                FontFamily.GetTypefaces().First(),
                FontSize,
                Foreground,
                VisualTreeHelper.GetDpi(this).PixelsPerDip);

            Vector direction = point - center;
            if (direction.Length > 0)
            {
                direction.Normalize();
            }

            // The text box is centred on a point pushed out from the rim by half its size along the direction.
            Point origin = new Point(
                point.X + (direction.X * ((ft.Width / 2) + 2)) - (ft.Width / 2),
                point.Y + (direction.Y * ((ft.Height / 2) + 2)) - (ft.Height / 2));

            using (DrawingContext dc = label.Open())
            {
                dc.DrawText(ft, origin);
            }

            return label;
        }

        /// <inheritdoc />
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            base.OnRenderSizeChanged(sizeInfo);
            UpdateAxes();
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            drawingContext.DrawRectangle(Background ?? Brushes.Transparent, null, new Rect(0, 0, ActualWidth, ActualHeight));

            if (XAxis == null || YAxis == null)
            {
                UpdateAxes();
            }

            foreach (DrawingGroup drawing in new[] { DrawGrid(), DrawLabels(), DrawPlotLines() })
            {
                if (drawing != null)
                {
                    drawingContext.DrawDrawing(drawing);
                }
            }
        }

        /// <summary>
        /// Lays the unit circle out in the middle of the control, leaving room for the perimeter labels.
        /// </summary>
        private void UpdateAxes()
        {
            double margin = (FontSize * 2) + 4;
            double radius = (Math.Min(ActualWidth, ActualHeight) / 2) - margin;
            if (radius <= 0)
            {
                XAxis = null;
                YAxis = null;
                return;
            }

            Point center = new Point(ActualWidth / 2, ActualHeight / 2);
            XAxis = new MelmedexChartAxis { Point1 = center, Point2 = new Point(center.X + radius, center.Y), Minimum = 0, Maximum = 1 };
            YAxis = new MelmedexChartAxis { Point1 = center, Point2 = new Point(center.X, center.Y - radius), Minimum = 0, Maximum = 1 };
        }
    }
}
