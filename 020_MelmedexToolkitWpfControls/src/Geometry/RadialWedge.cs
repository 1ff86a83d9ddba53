using System;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    /// <summary>
    /// The settings of a radial wedge, settable and bindable from markup: a radial control reads it as the wedge it
    /// lays its items out in and turns it into a <see cref="RadialWedgeDefinition"/> with <see cref="ToDefinition"/>.
    /// It is not in the visual tree; its owner hands it its data context.
    /// </summary>
    public class RadialWedge : FrameworkContentElement
    {
        /// <summary>
        /// Identifies the <see cref="Center"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(nameof(Center), typeof(Point),
            typeof(RadialWedge), new PropertyMetadata(new Point()));

        /// <summary>
        /// Identifies the <see cref="StartAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register(nameof(StartAngle), typeof(double),
            typeof(RadialWedge), new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="SweepAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SweepAngleProperty = DependencyProperty.Register(nameof(SweepAngle), typeof(double),
            typeof(RadialWedge), new PropertyMetadata(360.0));

        /// <summary>
        /// Identifies the <see cref="Radius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(nameof(Radius), typeof(double),
            typeof(RadialWedge), new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="Depth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DepthProperty = DependencyProperty.Register(nameof(Depth), typeof(double),
            typeof(RadialWedge), new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="Direction"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register(nameof(Direction),
            typeof(RadialWedgeLayoutDirection), typeof(RadialWedge), new PropertyMetadata(RadialWedgeLayoutDirection.AwayFromCenter));

        /// <summary>
        /// Identifies the <see cref="SweepDirection"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SweepDirectionProperty = DependencyProperty.Register(nameof(SweepDirection),
            typeof(SweepDirection), typeof(RadialWedge), new PropertyMetadata(SweepDirection.Clockwise));

        /// <summary>
        /// Identifies the <see cref="ItemSpacing"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemSpacingProperty = DependencyProperty.Register(nameof(ItemSpacing), typeof(double),
            typeof(RadialWedge), new PropertyMetadata(0.0));

        /// <summary>
        /// Identifies the <see cref="Padding"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register(nameof(Padding), typeof(double),
            typeof(RadialWedge), new PropertyMetadata(0.0));

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialWedge"/> class.
        /// </summary>
        public RadialWedge()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RadialWedge"/> class.
        /// </summary>
        /// <param name="center">The centre of the arcs.</param>
        /// <param name="startAngle">The angle the wedge starts at, in degrees.</param>
        /// <param name="sweepAngle">The angle the wedge spans, in degrees.</param>
        /// <param name="radius">The base radius (see <see cref="RadialWedgeDefinition"/>).</param>
        /// <param name="depth">The radial depth.</param>
        /// <param name="direction">The side of <paramref name="radius"/> the depth is laid out on.</param>
        /// <param name="sweepDirection">The direction the wedge sweeps from <paramref name="startAngle"/>.</param>
        /// <param name="itemSpacing">The angle, in degrees, left between the wedges of neighbouring items.</param>
        /// <param name="padding">The distance the wedge is inset from its radii on both sides.</param>
        public RadialWedge(Point center, double startAngle, double sweepAngle, double radius, double depth,
                           RadialWedgeLayoutDirection direction, SweepDirection sweepDirection, double itemSpacing, double padding)
        {
            Center = center;
            StartAngle = startAngle;
            SweepAngle = sweepAngle;
            Radius = radius;
            Depth = depth;
            Direction = direction;
            SweepDirection = sweepDirection;
            ItemSpacing = itemSpacing;
            Padding = padding;
        }

        /// <summary>
        /// Occurs when one of the wedge's own values changes.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Gets or sets the centre of the arcs.
        /// </summary>
        public Point Center
        {
            get => (Point)GetValue(CenterProperty);
            set => SetValue(CenterProperty, value);
        }

        /// <summary>
        /// Gets or sets the start angle in degrees.
        /// </summary>
        public double StartAngle
        {
            get => (double)GetValue(StartAngleProperty);
            set => SetValue(StartAngleProperty, value);
        }

        /// <summary>
        /// Gets or sets the swept angle in degrees.
        /// </summary>
        public double SweepAngle
        {
            get => (double)GetValue(SweepAngleProperty);
            set => SetValue(SweepAngleProperty, value);
        }

        /// <summary>
        /// Gets or sets the base radius.
        /// </summary>
        public double Radius
        {
            get => (double)GetValue(RadiusProperty);
            set => SetValue(RadiusProperty, value);
        }

        /// <summary>
        /// Gets or sets the radial depth.
        /// </summary>
        public double Depth
        {
            get => (double)GetValue(DepthProperty);
            set => SetValue(DepthProperty, value);
        }

        /// <summary>
        /// Gets or sets the side of <see cref="Radius"/> the depth is laid out on.
        /// </summary>
        public RadialWedgeLayoutDirection Direction
        {
            get => (RadialWedgeLayoutDirection)GetValue(DirectionProperty);
            set => SetValue(DirectionProperty, value);
        }

        /// <summary>
        /// Gets or sets the sweep direction.
        /// </summary>
        public SweepDirection SweepDirection
        {
            get => (SweepDirection)GetValue(SweepDirectionProperty);
            set => SetValue(SweepDirectionProperty, value);
        }

        /// <summary>
        /// Gets or sets the angle, in degrees, a layout leaves between the wedges of neighbouring items.
        /// </summary>
        public double ItemSpacing
        {
            get => (double)GetValue(ItemSpacingProperty);
            set => SetValue(ItemSpacingProperty, value);
        }

        /// <summary>
        /// Gets or sets the distance the wedge is inset from its inner and outer radius.
        /// </summary>
        public double Padding
        {
            get => (double)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        /// <summary>
        /// Gets the wedge these settings describe, inset by <see cref="Padding"/>.
        /// </summary>
        public RadialWedgeDefinition ToDefinition()
        {
            double depth = Math.Max(0.0, Depth - (2.0 * Padding));
            double radius = Direction == RadialWedgeLayoutDirection.TowardCenter ? Radius - Padding : Radius + Padding;
            return new RadialWedgeDefinition(Center, StartAngle, SweepAngle, SweepDirection, Math.Max(0.0, radius), depth, Direction);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.OwnerType == typeof(RadialWedge))
            {
                Changed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
