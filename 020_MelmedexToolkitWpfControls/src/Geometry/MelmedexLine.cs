/*
 * A templated line control that leaves its look to its default style. It holds line type, size,
 * geometry, thickness, dash pattern, semi-transparency, opacity-mask brush and theme-foreground
 * settings as dependency properties for that style to bind. Of these, the class itself reads only
 * LineColor. Whenever LineColor's value changes, ColorPropertyChanged builds a SolidColorBrush of
 * the new color and stores it in the read-only LineBrush, so bindings get a brush while callers
 * only ever set a color.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry
{
    public class MelmedexLine : Control
    {
        public static readonly DependencyProperty LineTypeProperty =
            DependencyProperty.Register(nameof(LineType),
                typeof(MelmedexLineType),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(MelmedexLineType.Solid));

        public static readonly DependencyProperty LineSizeProperty =
            DependencyProperty.Register(nameof(LineSize),
                typeof(MelmedexLineSize),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(MelmedexLineSize.Default));

        public static readonly DependencyProperty LineGeometryProperty =
            DependencyProperty.Register(nameof(LineGeometry),
                typeof(System.Windows.Media.Geometry),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Defaults to 0.0, and there is no validation or coercion, so negative or zero values are
        /// stored exactly as given.
        /// </summary>
        public static readonly DependencyProperty LineThicknessProperty =
            DependencyProperty.Register(nameof(LineThickness),
                typeof(double),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(0.0));

        /// <summary>
        /// Null by default, meaning no dash pattern is held until one is assigned.
        /// </summary>
        public static readonly DependencyProperty LineDashArrayProperty =
            DependencyProperty.Register(nameof(LineDashArray),
                typeof(DoubleCollection),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty IsSemiTransparentProperty =
            DependencyProperty.Register(nameof(IsSemiTransparent),
                typeof(bool),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(false));

        public static readonly DependencyProperty OpacityMaskLineBrushProperty =
            DependencyProperty.Register(nameof(OpacityMaskLineBrush),
                typeof(Brush),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(null));

        public static readonly DependencyProperty UseThemeForegroundProperty =
            DependencyProperty.Register(nameof(UseThemeForeground),
                typeof(bool),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(false));

        /// <summary>
        /// The default Colors.Transparent matches LineBrush's default Brushes.Transparent, so the
        /// two agree before any change; setting Transparent while it is still the default raises no
        /// callback and leaves LineBrush as Brushes.Transparent.
        /// </summary>
        public static readonly DependencyProperty LineColorProperty =
            DependencyProperty.Register(nameof(LineColor),
                typeof(Color),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(Colors.Transparent, ColorPropertyChanged));

        /// <summary>
        /// Writes to LineBrush must go through this key; LineBrushProperty, taken from it, is the
        /// identifier used for reading and binding.
        /// </summary>
        public static readonly DependencyPropertyKey LineBrushPropertyKey =
            DependencyProperty.RegisterReadOnly(nameof(LineBrush),
                typeof(Brush),
                typeof(MelmedexLine),
                new FrameworkPropertyMetadata(Brushes.Transparent));

        public static readonly DependencyProperty LineBrushProperty = LineBrushPropertyKey.DependencyProperty;

        static MelmedexLine()
        {
            // Points the default style key at this type, so WPF looks up the implicit style keyed
            // by MelmedexLine in the theme resources; without it the lookup would use the key
            // inherited from Control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexLine), new FrameworkPropertyMetadata(typeof(MelmedexLine)));
        }

        public MelmedexLineType LineType
        {
            get { return (MelmedexLineType)GetValue(LineTypeProperty); }
            set { SetValue(LineTypeProperty, value); }
        }

        public MelmedexLineSize LineSize
        {
            get { return (MelmedexLineSize)GetValue(LineSizeProperty); }
            set { SetValue(LineSizeProperty, value); }
        }

        public System.Windows.Media.Geometry LineGeometry
        {
            get { return (System.Windows.Media.Geometry)GetValue(LineGeometryProperty); }
            set { SetValue(LineGeometryProperty, value); }
        }

        public double LineThickness
        {
            get { return (double)GetValue(LineThicknessProperty); }
            set { SetValue(LineThicknessProperty, value); }
        }

        public DoubleCollection LineDashArray
        {
            get { return (DoubleCollection)GetValue(LineDashArrayProperty); }
            set { SetValue(LineDashArrayProperty, value); }
        }

        public bool IsSemiTransparent
        {
            get { return (bool)GetValue(IsSemiTransparentProperty); }
            set { SetValue(IsSemiTransparentProperty, value); }
        }

        public Brush OpacityMaskLineBrush
        {
            get { return (Brush)GetValue(OpacityMaskLineBrushProperty); }
            set { SetValue(OpacityMaskLineBrushProperty, value); }
        }

        public bool UseThemeForeground
        {
            get { return (bool)GetValue(UseThemeForegroundProperty); }
            set { SetValue(UseThemeForegroundProperty, value); }
        }

        public Color LineColor
        {
            get { return (Color)GetValue(LineColorProperty); }
            set { SetValue(LineColorProperty, value); }
        }

        public Brush LineBrush
        {
            get { return (Brush)GetValue(LineBrushProperty); }
            // Private, so within this class only ColorPropertyChanged updates the brush, by way of
            // the key.
            private set { SetValue(LineBrushPropertyKey, value); }
        }

        /// <summary>
        /// Example: setting LineColor to Colors.Red replaces LineBrush with a new red
        /// SolidColorBrush; a later change to Colors.Blue creates another brush instead of editing
        /// the first, so anything still holding the earlier brush keeps red.
        /// </summary>
        private static void ColorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is registered on this type only, so d is a MelmedexLine or a subclass
            // of it.
            if (d is MelmedexLine line)
                line.LineBrush = new SolidColorBrush(line.LineColor);
        }
    }
}
