using System;
using System.Windows;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Effects.Brushes;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    /// <summary>
    /// An annular wedge: the ring between <see cref="InnerRadius"/> and <see cref="OuterRadius"/> around
    /// <see cref="ArcCenter"/>, swept by <see cref="SweepAngle"/> degrees from <see cref="StartAngle"/>.
    /// Angles are in degrees in screen coordinates: 0 points right, 90 points down, clockwise is increasing angle.
    /// </summary>
    public class RadialWedgeDefinition
    {
        /// <summary>
        /// The geometry, built on first use.
        /// </summary>
        private System.Windows.Media.Geometry _geometry;

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialWedgeDefinition"/> class.
        /// </summary>
        /// <param name="arcCenter">The centre of the arcs.</param>
        /// <param name="startAngle">The angle the wedge starts at, in degrees.</param>
        /// <param name="sweepAngle">The angle the wedge spans, in degrees.</param>
        /// <param name="sweepDirection">The direction the wedge sweeps from <paramref name="startAngle"/>.</param>
        /// <param name="radius">The base radius: the inner radius when laid out away from the centre, the outer radius when laid out toward it.</param>
        /// <param name="depth">The radial depth of the wedge.</param>
        /// <param name="direction">The side of <paramref name="radius"/> the depth is laid out on.</param>
        public RadialWedgeDefinition(Point arcCenter, double startAngle, double sweepAngle, SweepDirection sweepDirection,
                                     double radius, double depth,
                                     RadialWedgeLayoutDirection direction = RadialWedgeLayoutDirection.AwayFromCenter)
        {
            ArcCenter = arcCenter;
            StartAngle = startAngle;
            SweepAngle = sweepAngle;
            SweepDirection = sweepDirection;
            Depth = depth;
            Direction = direction;
            InnerRadius = direction == RadialWedgeLayoutDirection.TowardCenter ? Math.Max(0, radius - depth) : radius;
            OuterRadius = direction == RadialWedgeLayoutDirection.TowardCenter ? radius : radius + depth;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialWedgeDefinition"/> class, as a
        /// <see cref="RadialWedge"/> with <see cref="RadialWedge.ItemSpacing"/> and <see cref="RadialWedge.Padding"/> gives it:
        /// the sweep leaves <paramref name="itemSpacing"/> degrees free (half at each end) and the depth is inset by
        /// <paramref name="padding"/> at the inner and the outer radius.
        /// </summary>
        public RadialWedgeDefinition(Point arcCenter, double startAngle, double sweepAngle, SweepDirection sweepDirection,
                                     double radius, double depth, RadialWedgeLayoutDirection direction, double itemSpacing, double padding)
            : this(arcCenter,
                   startAngle + ((sweepDirection == SweepDirection.Clockwise ? 1.0 : -1.0) * Math.Min(itemSpacing, sweepAngle) / 2.0),
                   Math.Max(0.0, sweepAngle - itemSpacing), sweepDirection,
                   Math.Max(0.0, direction == RadialWedgeLayoutDirection.TowardCenter ? radius - padding : radius + padding),
                   Math.Max(0.0, depth - (2.0 * padding)), direction)
        {
        }

        /// <summary>
        /// Gets the centre of the arcs.
        /// </summary>
        public Point ArcCenter { get; }

        /// <summary>
        /// Gets the start angle in degrees.
        /// </summary>
        public double StartAngle { get; }

        /// <summary>
        /// Gets the swept angle in degrees.
        /// </summary>
        public double SweepAngle { get; }

        /// <summary>
        /// Gets the sweep direction.
        /// </summary>
        public SweepDirection SweepDirection { get; }

        /// <summary>
        /// Gets the radial depth.
        /// </summary>
        public double Depth { get; }

        /// <summary>
        /// Gets the layout direction of the depth.
        /// </summary>
        public RadialWedgeLayoutDirection Direction { get; }

        /// <summary>
        /// Gets the inner radius.
        /// </summary>
        public double InnerRadius { get; }

        /// <summary>
        /// Gets the outer radius.
        /// </summary>
        public double OuterRadius { get; }

        /// <summary>
        /// Gets the middle of the wedge: half way through its sweep, half way through its depth.
        /// </summary>
        public Point WedgeCenter => GetPoint(StartAngle + (SignedSweep / 2.0), (InnerRadius + OuterRadius) / 2.0);

        /// <summary>
        /// Gets the outline of the wedge.
        /// </summary>
        public System.Windows.Media.Geometry Geometry => _geometry ?? (_geometry = CreateGeometry());

        /// <summary>
        /// Gets the sweep with the sign of its direction (clockwise positive).
        /// </summary>
        private double SignedSweep => SweepDirection == SweepDirection.Clockwise ? SweepAngle : -SweepAngle;

        /// <summary>
        /// Gets a radial gradient centred on the arc centre whose stops run from the inner radius (offset 0) to the
        /// outer radius (offset 1) of <paramref name="wedge"/>.
        /// </summary>
        /// <param name="wedge">The wedge.</param>
        /// <param name="gradientStops">The stops, with offsets over the wedge's depth.</param>
        /// <returns>The brush.</returns>
        public static Brush GetRadialGradient(RadialWedgeDefinition wedge, GradientStopCollection gradientStops)
        {
            GradientStopCollection stops = new GradientStopCollection();
            if (gradientStops != null && wedge.OuterRadius > 0)
            {
                foreach (GradientStop stop in gradientStops)
                {
                    stops.Add(new GradientStop(stop.Color, (wedge.InnerRadius + (stop.Offset * wedge.Depth)) / wedge.OuterRadius));
                }
            }

            return new RadialGradientBrush(stops)
            {
                MappingMode = BrushMappingMode.Absolute,
                Center = wedge.ArcCenter,
                GradientOrigin = wedge.ArcCenter,
                RadiusX = wedge.OuterRadius,
                RadiusY = wedge.OuterRadius,
            };
        }

        /// <summary>
        /// Gets a radial gradient over the depth of <paramref name="wedge"/> in <paramref name="color"/>, its opacity
        /// running from <paramref name="innerOpacity"/> at the inner radius to <paramref name="outerOpacity"/> at the outer
        /// radius along the curve t^<paramref name="power"/>, in <paramref name="numberOfStops"/> stops (at least two).
        /// </summary>
        public static RadialGradientBrush GetRadialGradient(RadialWedgeDefinition wedge, Color color, double innerOpacity,
                                                            double outerOpacity, double power, int numberOfStops)
        {
            GradientStopCollection stops = new GradientStopCollection();
            int count = Math.Max(2, numberOfStops);
            for (int i = 0; i < count; i++)
            {
                double t = (double)i / (count - 1);
                double opacity = innerOpacity + ((outerOpacity - innerOpacity) * Math.Pow(t, power));
                // The opacity is the stop's alpha (the colour's own alpha is not used), so a transparent colour still
                // gives a gradient usable as an opacity mask.
                double alpha = Math.Max(0.0, Math.Min(1.0, opacity));
                stops.Add(new GradientStop(Color.FromArgb((byte)Math.Round(alpha * 255.0), color.R, color.G, color.B), t));
            }

            return (RadialGradientBrush)GetRadialGradient(wedge, stops);
        }

        /// <summary>
        /// Gets a brush whose colours run around the arc centre of <paramref name="wedge"/>.
        /// </summary>
        /// <param name="wedge">The wedge.</param>
        /// <param name="gradientStops">The stops, with offsets over the full turn.</param>
        /// <returns>The brush.</returns>
        public static Brush GetCircularGradient(RadialWedgeDefinition wedge, GradientStopCollection gradientStops)
        {
            // The brush fills the wedge's bounds; the gradient's centre is the arc centre relative to them.
            Rect bounds = wedge.Geometry.Bounds;
            Point center = new Point(0.5, 0.5);
            if (!bounds.IsEmpty && bounds.Width > 0 && bounds.Height > 0)
            {
                center = new Point((wedge.ArcCenter.X - bounds.X) / bounds.Width, (wedge.ArcCenter.Y - bounds.Y) / bounds.Height);
            }

            return new VisualBrush(new CircularGradientVisual
            {
                Center = center,
                GradientStops = gradientStops,
            })
            {
                Stretch = Stretch.Fill,
            };
        }

        /// <summary>
        /// Gets a copy of <paramref name="wedge"/> moved by <paramref name="offset"/>.
        /// </summary>
        /// <param name="wedge">The wedge.</param>
        /// <param name="offset">The offset.</param>
        /// <returns>The moved wedge.</returns>
        public static RadialWedgeDefinition Translate(RadialWedgeDefinition wedge, Vector offset)
        {
            return new RadialWedgeDefinition(wedge.ArcCenter + offset, wedge.StartAngle, wedge.SweepAngle, wedge.SweepDirection,
                                             wedge.InnerRadius, wedge.Depth, RadialWedgeLayoutDirection.AwayFromCenter);
        }

        /// <summary>
        /// Gets the point at <paramref name="angle"/> degrees and <paramref name="radius"/> from the arc centre.
        /// </summary>
        private Point GetPoint(double angle, double radius)
        {
            double radians = angle * Math.PI / 180.0;
            return new Point(ArcCenter.X + (radius * Math.Cos(radians)), ArcCenter.Y + (radius * Math.Sin(radians)));
        }

        /// <summary>
        /// Builds the outline: outer arc, inner arc back; a full turn is a ring.
        /// </summary>
        private System.Windows.Media.Geometry CreateGeometry()
        {
            if (Math.Abs(SweepAngle) >= 360.0)
            {
                System.Windows.Media.Geometry outer = new EllipseGeometry(ArcCenter, OuterRadius, OuterRadius);
                if (InnerRadius <= 0)
                {
                    return outer;
                }

                return new CombinedGeometry(GeometryCombineMode.Exclude, outer, new EllipseGeometry(ArcCenter, InnerRadius, InnerRadius));
            }

            double endAngle = StartAngle + SignedSweep;
            bool isLargeArc = Math.Abs(SweepAngle) > 180.0;
            SweepDirection back = SweepDirection == SweepDirection.Clockwise ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;

            PathFigure figure = new PathFigure { StartPoint = GetPoint(StartAngle, OuterRadius), IsClosed = true, IsFilled = true };
            figure.Segments.Add(new ArcSegment(GetPoint(endAngle, OuterRadius), new Size(OuterRadius, OuterRadius), 0, isLargeArc, SweepDirection, true));
            figure.Segments.Add(new LineSegment(GetPoint(endAngle, InnerRadius), true));
            if (InnerRadius > 0)
            {
                figure.Segments.Add(new ArcSegment(GetPoint(StartAngle, InnerRadius), new Size(InnerRadius, InnerRadius), 0, isLargeArc, back, true));
            }

            PathGeometry geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return geometry;
        }
    }
}
