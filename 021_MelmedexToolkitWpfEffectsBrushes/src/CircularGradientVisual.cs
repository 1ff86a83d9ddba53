namespace Melmedex.Toolkit.Wpf.Effects.Brushes
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Media3D;
    using Melmedex.Toolkit.Wpf.Extensions;

    /// <summary>
    /// Provides an user control which is used to create a circular gradient effect onto <see cref="UIElement"/>.
    /// </summary>
    /// <remarks>
    /// The following template can be used when using the <see cref="CircularGradientVisual"/>:
    ///
    ///     <!--Template for a two colors gradient-->
    ///     <Control.Resources>
    ///         <Style TargetType="{x:Type melmedexBrushes:CircularGradientVisual}">
    ///             <Setter Property="GradientStops">
    ///                 <Setter.Value>
    ///                     <GradientStopCollection>
    ///                         <GradientStop Offset="0" Color="#FF000000" />
    ///                         <GradientStop Offset="1" Color="#FFFFFFFF" />
    ///                     </GradientStopCollection>
    ///                 </Setter.Value>
    ///             </Setter>
    ///         </Style>
    ///     </Control.Resources>
    /// </remarks>
    [TemplatePart(Name = "Part_Quarter1", Type = typeof(Viewport3D))]
    [TemplatePart(Name = "Part_Quarter2", Type = typeof(Viewport3D))]
    [TemplatePart(Name = "Part_Quarter3", Type = typeof(Viewport3D))]
    [TemplatePart(Name = "Part_Quarter4", Type = typeof(Viewport3D))]
    public class CircularGradientVisual : UserControl
    {
        #region Internal fields

        /// <summary>
        /// Viewport width in the <see cref="UIElement"/>-space.
        /// </summary>
        /// <remarks>
        /// While you cannot see anything outside the Viewport, the Viewport can contain more complex 3D scenes
        /// and viewer models, which sometimes need to be translated along one or more axes onto the Viewport.
        /// </remarks>
        public const double ViewPortWidth = 0.1;

        /// <summary>
        /// View port look direction.
        /// </summary>
        public static readonly Vector3D ViewPortLookDirection = new Vector3D(0, 0, -1);

        /// <summary>
        /// View port up direction.
        /// </summary>
        public static readonly Vector3D ViewPortUpDirection = new Vector3D(0, 1, 0);

        /// <summary>
        /// Transform for positive Y quarter.
        /// </summary>
        public static readonly MatrixTransform3D TransformPositiveY = new MatrixTransform3D(
            MatrixExtensions.CalculateNonAffineTransform(
                new Point3D(0.4999, 0.5001, 0),
                new Point3D(0, 1, 0),
                new Point3D(0.5001, 0.5001, 0),
                new Point3D(1, 1, 0)));

        /// <summary>
        /// Transform for negative Y quarter.
        /// </summary>
        public static readonly MatrixTransform3D TransformNegativeY = new MatrixTransform3D(
            MatrixExtensions.CalculateNonAffineTransform(
                new Point3D(0, 0, 0),
                new Point3D(0.4999, 0.4999, 0),
                new Point3D(1, 0, 0),
                new Point3D(0.5001, 0.4999, 0)));

        /// <summary>
        /// Transform for negative X quarter.
        /// </summary>
        public static readonly MatrixTransform3D TransformNegativeX = new MatrixTransform3D(
            MatrixExtensions.CalculateNonAffineTransform(
                new Point3D(0, 0, 0),
                new Point3D(0, 1, 0),
                new Point3D(0.4999, 0.4999, 0),
                new Point3D(0.4999, 0.5001, 0)));

        /// <summary>
        /// Transform for positive X quarter.
        /// </summary>
        public static readonly MatrixTransform3D TransformPositiveX = new MatrixTransform3D(
            MatrixExtensions.CalculateNonAffineTransform(
                new Point3D(0.5001, 0.4999, 0),
                new Point3D(0.5001, 0.5001, 0),
                new Point3D(1, 0, 0),
                new Point3D(1, 1, 0)));

        #endregion Internal fields

        #region DependencyProperty & RoutedEvent

        /// <summary>
        /// Center of the circular gradient.
        /// </summary>
        /// <remarks>
        /// During the gradient calculation, the progress of the gradient colors is updated based on the angle
        /// between two angles:
        /// <list type="bullet">
        /// <item>Y axis</item>
        /// <item>Vector created from the center of the ellipse and the current point considered.</item>
        /// </list>
        /// </remarks>
        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(
            "Center", typeof(Point), typeof(CircularGradientVisual), new PropertyMetadata(new Point(0.5, 0.5), CanterPropertyChanged));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="Center"/>
        /// </summary>
        private static readonly DependencyPropertyKey ViewPortCameraPropertyKey = DependencyProperty.RegisterReadOnly(
            "ViewPortCamera",
            typeof(Camera),
            typeof(CircularGradientVisual),
            new FrameworkPropertyMetadata(null, null, ViewPortCameraPropertyCoerceValue));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="Center"/>
        /// </summary>
        public static readonly DependencyProperty ViewPortCameraProperty =
            ViewPortCameraPropertyKey.DependencyProperty;

        /// <summary>
        /// Gradient stops used to render the circular gradient.
        /// </summary>
        public static readonly DependencyProperty GradientStopsProperty = DependencyProperty.Register(
            "GradientStops", typeof(GradientStopCollection), typeof(CircularGradientVisual), new FrameworkPropertyMetadata(null, GradientStopsPropertyChanged));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        private static readonly DependencyPropertyKey QuarterGradient1PropertyKey =
            DependencyProperty.RegisterReadOnly("QuarterGradient1", typeof(GradientStopCollection), typeof(CircularGradientVisual), new PropertyMetadata(null));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public static readonly DependencyProperty QuarterGradient1Property = QuarterGradient1PropertyKey.DependencyProperty;

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        private static readonly DependencyPropertyKey QuarterGradient2PropertyKey =
            DependencyProperty.RegisterReadOnly("QuarterGradient2", typeof(GradientStopCollection), typeof(CircularGradientVisual), new PropertyMetadata(null));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public static readonly DependencyProperty QuarterGradient2Property = QuarterGradient2PropertyKey.DependencyProperty;

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        private static readonly DependencyPropertyKey QuarterGradient3PropertyKey =
            DependencyProperty.RegisterReadOnly("QuarterGradient3", typeof(GradientStopCollection), typeof(CircularGradientVisual), new PropertyMetadata(null));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public static readonly DependencyProperty QuarterGradient3Property = QuarterGradient3PropertyKey.DependencyProperty;

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        private static readonly DependencyPropertyKey QuarterGradient4PropertyKey =
            DependencyProperty.RegisterReadOnly("QuarterGradient4", typeof(GradientStopCollection), typeof(CircularGradientVisual), new PropertyMetadata(null));

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public static readonly DependencyProperty QuarterGradient4Property = QuarterGradient4PropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets the angle to set on a half quadrant.
        /// </summary>
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register(
            "Angle", typeof(double), typeof(CircularGradientVisual), new PropertyMetadata(0.0));

        #endregion DependencyProperty & RoutedEvent

        /// <summary>
        /// Initializes static members of the <see cref="CircularGradientVisual"/> class.
        /// </summary>
        static CircularGradientVisual()
        {
            // Points the default style lookup at this type instead of UserControl, so the theme
            // style for CircularGradientVisual supplies the template with the Part_Quarter
            // viewports.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(CircularGradientVisual), new FrameworkPropertyMetadata(typeof(CircularGradientVisual)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CircularGradientVisual"/> class.
        /// </summary>
        public CircularGradientVisual()
        {
            // ViewPortCamera defaults to null and is only computed when coerced. Without this call
            // the viewports would have no camera until Center first changes. With the default
            // Center the camera starts at (0.5, 0.5, 1).
            CoerceValue(ViewPortCameraProperty);
        }

        /// <summary>
        /// Center of the circular gradient.
        /// </summary>
        /// <remarks>
        /// During the gradient calculation, the progress of the gradient colors is updated based on the angle
        /// between two angles:
        /// <list type="bullet">
        /// <item>Y axis</item>
        /// <item>Vector created from the center of the ellipse and the current point considered.</item>
        /// </list>
        /// </remarks>
        public Point Center
        {
            // Center uses relative coordinates where (0.5, 0.5) is the middle and the default. The
            // changed callback re-coerces the camera whenever this value changes.
            get { return (Point)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="Center"/>
        /// </summary>
        public Camera ViewPortCamera
        {
            // Read-only: the value is always the camera produced by
            // ViewPortCameraPropertyCoerceValue.
            get { return (Camera)GetValue(ViewPortCameraProperty); }
        }

        /// <summary>
        /// Gets or sets the angle to set on a half quadrant.
        /// </summary>
        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        /// <summary>
        /// Gradient stops used to render the circular gradient.
        /// </summary>
        public GradientStopCollection GradientStops
        {
            // Replacing this collection recomputes all four quarter collections.
            get { return (GradientStopCollection)GetValue(GradientStopsProperty); }
            set { SetValue(GradientStopsProperty, value); }
        }

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public GradientStopCollection QuarterGradient1
        {
            // Set only from GradientStopsPropertyChanged through the private key, so it always
            // holds the 0 to 0.25 range of the current GradientStops, or null.
            get { return (GradientStopCollection)GetValue(QuarterGradient1Property); }
            private set { SetValue(QuarterGradient1PropertyKey, value); }
        }

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public GradientStopCollection QuarterGradient2
        {
            // Holds the 0.25 to 0.5 range of the current GradientStops, or null.
            get { return (GradientStopCollection)GetValue(QuarterGradient2Property); }
            private set { SetValue(QuarterGradient2PropertyKey, value); }
        }

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public GradientStopCollection QuarterGradient3
        {
            // Holds the 0.5 to 0.75 range of the current GradientStops, or null.
            get { return (GradientStopCollection)GetValue(QuarterGradient3Property); }
            private set { SetValue(QuarterGradient3PropertyKey, value); }
        }

        /// <summary>
        /// This property is needed by the internal <see cref="Viewport3D"/> and cannot be changed. Please use the
        /// property <see cref="GradientStops"/>.
        /// </summary>
        public GradientStopCollection QuarterGradient4
        {
            // Holds the 0.75 to 1 range of the current GradientStops, or null.
            get { return (GradientStopCollection)GetValue(QuarterGradient4Property); }
            private set { SetValue(QuarterGradient4PropertyKey, value); }
        }

        /// <summary>
        /// Updates the camera <see cref="ViewPortCamera"/> based on the gradient center.
        /// </summary>
        /// <param name="d"><see cref="CircularGradientVisual"/> associated.</param>
        /// <param name="value">New ellipse center to consider.</param>
        /// <returns>New camera.</returns>
        private static object ViewPortCameraPropertyCoerceValue(DependencyObject d, object value)
        {
            // This coercion callback belongs to a property registered on this type, so d is always
            // a CircularGradientVisual.
            CircularGradientVisual visual = (CircularGradientVisual)d;

            // The camera moves opposite to Center on X and with it on Y, and only by a tenth of
            // the offset, the same factor as ViewPortWidth. Center (0.5, 0.5) gives x = 0.5, y =
            // 0.5; Center (1, 1) gives x = -(0.5 * 0.1) + 0.5 = 0.45, y = 0.55. Center values from
            // 0 to 1 therefore keep the camera between 0.45 and 0.55 on both axes.
            double x = (-(visual.Center.X - 0.5) * ViewPortWidth) + 0.5;

            // Y keeps its sign: WPF 2D coordinates grow downward while the camera's up direction
            // is +Y. Negating this as well would mirror the gradient vertically around the chosen
            // center.
            double y = ((visual.Center.Y - 0.5) * ViewPortWidth) + 0.5;

            // The incoming value is ignored; the camera depends only on Center. It sits at z = 1
            // looking along -Z, so it sees the z = 0 plane where all four quarter transforms place
            // their points. Its width equals ViewPortWidth, so it spans 0.1 units around (x, y).
            return new OrthographicCamera(new Point3D(x, y, 1), ViewPortLookDirection, ViewPortUpDirection, ViewPortWidth);
        }

        /// <summary>
        /// Callback function when <see cref="CenterProperty"/> changed.
        /// </summary>
        /// <param name="d"><see cref="CircularGradientVisual"/> associated.</param>
        /// <param name="e">Arguments information regarding the property's changes.</param>
        private static void CanterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // ViewPortCamera has no public setter, so re-coercing it here is how a new Center
            // reaches the viewports.
            d.CoerceValue(ViewPortCameraProperty);
        }

        /// <summary>
        /// Callback function when <see cref="GradientStopsProperty"/> changed.
        /// </summary>
        /// <param name="d"><see cref="CircularGradientVisual"/> associated.</param>
        /// <param name="e">Arguments information regarding the property's changes.</param>
        private static void GradientStopsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((CircularGradientVisual)d).GradientStopsPropertyChanged();
        }

        /// <summary>
        /// Callback function when <see cref="GradientStopsProperty"/> changed.
        /// </summary>
        private void GradientStopsPropertyChanged()
        {
            // Each quarter receives the stops whose offsets fall in its quarter of 0 to 1, in
            // clockwise order of the four ranges. A null GradientStops sets all four quarters to
            // null.
            QuarterGradient1 = GradientStops?.ExtractRange(0, 0.25);
            QuarterGradient2 = GradientStops?.ExtractRange(0.25, 0.5);
            QuarterGradient3 = GradientStops?.ExtractRange(0.5, 0.75);
            // This runs only when the GradientStops property gets a new value. Adding to or
            // editing the same collection instance does not go through this method.
            QuarterGradient4 = GradientStops?.ExtractRange(0.75, 1);
        }
    }
}
