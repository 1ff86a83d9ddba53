namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    // Namespaces.
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    /// <summary>
    /// Represents an Melmedex-styled line composed by three lines.
    /// </summary>
    public class MelmedexLineGroup : MelmedexLine
    {
        #region Fields

        /// <summary>
        /// Identifies the dependency property <see cref="LineHorizontalAlignment"/>.
        /// </summary>
        public static readonly DependencyProperty LineHorizontalAlignmentProperty = DependencyProperty.Register(
            nameof(LineHorizontalAlignment),
            typeof(HorizontalAlignment),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(HorizontalAlignment.Left));

        /// <summary>
        /// Identifies the dependency property <see cref="LineVerticalAlignment"/>.
        /// </summary>
        public static readonly DependencyProperty LineVerticalAlignmentProperty = DependencyProperty.Register(
            nameof(LineVerticalAlignment),
            typeof(VerticalAlignment),
            typeof(MelmedexLineGroup),
            new PropertyMetadata(VerticalAlignment.Top));

        /// <summary>
        /// Identifies the dependency property <see cref="LineOrientation"/>.
        /// </summary>
        public static readonly DependencyProperty LineOrientationProperty = DependencyProperty.Register(
            nameof(LineOrientation),
            typeof(Orientation),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(Orientation.Vertical));

        /// <summary>
        /// Identifies the dependency property <see cref="LineMinHeight"/>.
        /// </summary>
        public static readonly DependencyProperty LineMinHeightProperty = DependencyProperty.Register(
            nameof(LineMinHeight),
            typeof(double),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the dependency property <see cref="LineMinWidth"/>.
        /// </summary>
        public static readonly DependencyProperty LineMinWidthProperty = DependencyProperty.Register(
            nameof(LineMinWidth),
            typeof(double),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Identifies the dependency property <see cref="TopLineBackgroundBrush"/>.
        /// </summary>
        public static readonly DependencyProperty TopLineBackgroundBrushProperty = DependencyProperty.Register(
            nameof(TopLineBackgroundBrush),
            typeof(Brush),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Identifies the dependency property <see cref="MiddleLineBackgroundBrush"/>.
        /// </summary>
        public static readonly DependencyProperty MiddleLineBackgroundBrushProperty = DependencyProperty.Register(
            nameof(MiddleLineBackgroundBrush),
            typeof(Brush),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Identifies the dependency property <see cref="BottomLineBackgroundBrush"/>.
        /// </summary>
        public static readonly DependencyProperty BottomLineBackgroundBrushProperty = DependencyProperty.Register(
            nameof(BottomLineBackgroundBrush),
            typeof(Brush),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(Brushes.Transparent));

        /// <summary>
        /// Identifies the dependency property <see cref="LineMargin"/>.
        /// </summary>
        public static readonly DependencyProperty LineMarginProperty = DependencyProperty.Register(
            nameof(LineMargin),
            typeof(Thickness),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(new Thickness(0.0)));

        /// <summary>
        /// Identifies the dependency property <see cref="LinePadding"/>.
        /// </summary>
        public static readonly DependencyProperty LinePaddingProperty = DependencyProperty.Register(
            nameof(LinePadding),
            typeof(Thickness),
            typeof(MelmedexLineGroup),
            new FrameworkPropertyMetadata(new Thickness(0.0)));

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexLineGroup"/> class.
        /// </summary>
        static MelmedexLineGroup()
        {
            // Setting the default style key makes WPF look up this control's template by the
            // MelmedexLineGroup type. Without it, the control would keep the template of its base
            // class and none of the line properties below would be drawn.
            DefaultStyleKeyProperty.OverrideMetadata(
                typeof(MelmedexLineGroup),
                new FrameworkPropertyMetadata(typeof(MelmedexLineGroup)));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value that indicates horizontal alignment of the line group.
        /// </summary>
        public HorizontalAlignment LineHorizontalAlignment
        {
            // The line group properties only store values for the control template to bind to.
            // Nothing in this class reads them, so each one takes effect only if the template
            // binds it.
            get => (HorizontalAlignment)GetValue(LineHorizontalAlignmentProperty);
            set => SetValue(LineHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates vertical alignment of the line group.
        /// </summary>
        public VerticalAlignment LineVerticalAlignment
        {
            // The default is Top. It is registered with plain PropertyMetadata, while the other
            // properties here use FrameworkPropertyMetadata.
            get => (VerticalAlignment)GetValue(LineVerticalAlignmentProperty);
            set => SetValue(LineVerticalAlignmentProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the orientation of the line group.
        /// </summary>
        public Orientation LineOrientation
        {
            // The default is Vertical. The template decides how the three lines are arranged for
            // each orientation.
            get => (Orientation)GetValue(LineOrientationProperty);
            set => SetValue(LineOrientationProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the minimum height of the line group.
        /// </summary>
        public double LineMinHeight
        {
            // The default is 0.0, so no minimum height applies unless one is set. The value is not
            // validated, so negative or NaN values are accepted as given.
            get => (double)GetValue(LineMinHeightProperty);
            set => SetValue(LineMinHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the minimum width of the line group.
        /// </summary>
        public double LineMinWidth
        {
            // The default is 0.0, so no minimum width applies unless one is set. The value is not
            // validated, so negative or NaN values are accepted as given.
            get => (double)GetValue(LineMinWidthProperty);
            set => SetValue(LineMinWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the background brush of the top line inside the line group.
        /// </summary>
        public Brush TopLineBackgroundBrush
        {
            // The default is Brushes.Transparent, so the top line is invisible until a brush is
            // assigned. All three line brushes share this default, and setting null is not
            // prevented.
            get => (Brush)GetValue(TopLineBackgroundBrushProperty);
            set => SetValue(TopLineBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the background brush of the middle line inside the line group.
        /// </summary>
        public Brush MiddleLineBackgroundBrush
        {
            get => (Brush)GetValue(MiddleLineBackgroundBrushProperty);
            set => SetValue(MiddleLineBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the background brush of the bottom line inside the line group.
        /// </summary>
        public Brush BottomLineBackgroundBrush
        {
            get => (Brush)GetValue(BottomLineBackgroundBrushProperty);
            set => SetValue(BottomLineBackgroundBrushProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the margin of the line items inside the line group.
        /// </summary>
        public Thickness LineMargin
        {
            // Every property default is a single shared instance. Brushes.Transparent is frozen,
            // and Thickness is a value type, so sharing the default across instances is harmless.
            get => (Thickness)GetValue(LineMarginProperty);
            set => SetValue(LineMarginProperty, value);
        }

        /// <summary>
        /// Gets or sets a value that indicates the padding of the line items inside the line group.
        /// </summary>
        public Thickness LinePadding
        {
            // The default is a zero Thickness on all four sides.
            get => (Thickness)GetValue(LinePaddingProperty);
            set => SetValue(LinePaddingProperty, value);
        }

        #endregion
    }
}
