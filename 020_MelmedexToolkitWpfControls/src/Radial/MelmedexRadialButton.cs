using System.ComponentModel;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using Melmedex.Toolkit.Wpf.Controls.Geometry;
using System.Windows.Media;
using Melmedex.Toolkit.Wpf.Effects.Brushes;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// Represents a radial button control that may toggle its state or its selection.
    /// </summary>
    public sealed class MelmedexRadialButton : MelmedexRadialButtonBase
    {
        /// <summary>
        /// Identifies the <see cref="IsSelectionToggle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSelectionToggleProperty =
          DependencyProperty.Register(nameof(IsSelectionToggle), typeof(bool), typeof(MelmedexRadialButton), new PropertyMetadata(false));

        /// <summary>
        /// Identifies the <see cref="IndicatorDepth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IndicatorDepthProperty =
          DependencyProperty.Register(nameof(IndicatorDepth), typeof(double), typeof(MelmedexRadialButton), 
            new PropertyMetadata(5.0));

        /// <summary>
        /// Initializes static members of the <see cref="MelmedexRadialButton"/> class.
        /// </summary>
        static MelmedexRadialButton()
        {
            // The four brush properties are coerced, so gradient brushes are reshaped to fit this
            // button's wedge when they are set.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialButton), new FrameworkPropertyMetadata(typeof(MelmedexRadialButton)));
            BackgroundProperty.OverrideMetadata(typeof(MelmedexRadialButton), new FrameworkPropertyMetadata(null, null, BrushPropertyCoerceValue));
            BorderBrushProperty.OverrideMetadata(typeof(MelmedexRadialButton), new FrameworkPropertyMetadata(null, null, BrushPropertyCoerceValue));
            MelmedexThreeStateButton.IndicatorBackgroundProperty.OverrideMetadata(typeof(MelmedexRadialButton), new FrameworkPropertyMetadata(null, null, BrushPropertyCoerceValue));
            MelmedexThreeStateButton.IndicatorBorderBrushProperty.OverrideMetadata(typeof(MelmedexRadialButton), new FrameworkPropertyMetadata(null, null, BrushPropertyCoerceValue));
        }

        /// <summary>
        /// Gets or sets a value that indicates whether the <see cref="System.Windows.Controls.Primitives.ButtonBase"/> can 
        /// be toggled like a <see cref="System.Windows.Controls.CheckBox"/>.
        /// </summary>
        public bool IsSelectionToggle
        {
            get => (bool)GetValue(IsSelectionToggleProperty);
            set => SetValue(IsSelectionToggleProperty, value);
        }

        /// <summary>
        /// Gets or sets the depth of the indicator.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double IndicatorDepth { get => (double)GetValue(IndicatorDepthProperty); set => SetValue(IndicatorDepthProperty, value); }

        /// <summary>
        /// Rebuilds radial gradients, and visual brushes holding a CircularGradientVisual, from
        /// their stops so they follow the wedge. Any other brush, or any brush while no wedge
        /// geometry is known, is returned as is.
        /// </summary>
        private static object BrushPropertyCoerceValue(DependencyObject d, object value)
        {
            var wedge = RadialGeometry.GetActualGeometry(d);
            if (wedge != null)
            {
                if (value is RadialGradientBrush linear)
                {
                    return RadialWedgeDefinition.GetRadialGradient(wedge, linear.GradientStops);
                }
                else if (value is VisualBrush visual)
                {
                    if (visual.Visual is CircularGradientVisual circularRadialVisual)
                    {
                        return RadialWedgeDefinition.GetCircularGradient(wedge, circularRadialVisual.GradientStops);
                    }
                }
            }
            return value;
        }

        /// <inheritdoc />
        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            // A right-click flips the selection only when IsSelectionToggle is on. Base handling
            // runs either way.
            if (IsSelectionToggle)
            {
                IsSelected = !IsSelected;
            }

            base.OnMouseRightButtonDown(e);
        }

        /// <inheritdoc />
        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            // Brushes coerced before the wedge was known came back unchanged, so the four brush
            // properties are coerced again once the geometry changes.
            if (e.Property == RadialGeometry.ActualGeometryProperty)
            {
                CoerceValue(BackgroundProperty);
                CoerceValue(BorderBrushProperty);
                CoerceValue(MelmedexThreeStateButton.IndicatorBackgroundProperty);
                CoerceValue(MelmedexThreeStateButton.IndicatorBorderBrushProperty);
            }

            base.OnPropertyChanged(e);
        }

        /// <inheritdoc />
        protected override void RaiseClickEvents()
        {
            // IsToggle takes precedence, so with both flags set a click toggles the state and
            // leaves the selection unchanged.
            if (IsToggle)
            {
                OnToggle();
            }
            else if (IsSelectionToggle)
            {
                IsSelected = !IsSelected;
            }
        }
    }
}
