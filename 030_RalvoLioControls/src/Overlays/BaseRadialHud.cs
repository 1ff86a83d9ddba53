/*
 * Declares a UserControl base that holds the tunable settings of a radial HUD as dependency
 * properties, so they can be set from styles, bindings or markup. It has no logic of its own. No
 * change callbacks, coercion or validation are registered, so every value, including zero or
 * negative ones, is stored exactly as given and read back by the typed getters. Until a value is
 * set, each getter returns the default from its metadata. The CLR wrappers only forward to
 * GetValue and SetValue, so code that calls SetValue directly behaves the same.
 */
using System.Windows;
using System.Windows.Controls;

namespace RalvoLio.Controls.Overlays
{
    public class BaseRadialHud : UserControl
    {
        /// <summary>
        /// Defaults to true, so a HUD that never sets this flag starts with it on.
        /// </summary>
        public static readonly DependencyProperty IsStalkingProperty =
            DependencyProperty.Register(nameof(IsStalking), typeof(bool), typeof(BaseRadialHud),
                new PropertyMetadata(true));
        public bool IsStalking
        {
            get { return (bool)GetValue(IsStalkingProperty); }
            set { SetValue(IsStalkingProperty, value); }
        }

        /// <summary>
        /// Default 200.0. The property is registered as double, so WPF type checking rejects a
        /// boxed int passed straight to SetValue rather than converting it.
        /// </summary>
        public static readonly DependencyProperty AngleProperty =
            DependencyProperty.Register(nameof(Angle), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(200.0));

        public double Angle
        {
            get { return (double)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        /// <summary>
        /// Default 130.0. Nothing here ties Depth to ArcDepth, so the two can be set independently.
        /// </summary>
        public static readonly DependencyProperty DepthProperty =
            DependencyProperty.Register(nameof(Depth), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(130.0));

        public double Depth
        {
            get { return (double)GetValue(DepthProperty); }
            set { SetValue(DepthProperty, value); }
        }

        /// <summary>
        /// Default 8. The 8d suffix keeps the boxed default a double, which registration requires
        /// because the default must match the property type.
        /// </summary>
        public static readonly DependencyProperty HandleSweepProperty =
            DependencyProperty.Register(nameof(HandleSweep), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(8d));

        public double HandleSweep
        {
            get { return (double)GetValue(HandleSweepProperty); }
            set { SetValue(HandleSweepProperty, value); }
        }


        /// <summary>
        /// Default 300. OuterRadius below reads it back.
        /// </summary>
        public static readonly DependencyProperty OuterRadiusProperty =
            DependencyProperty.Register(nameof(OuterRadius), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(300d));

        /// <summary>
        /// OuterRadius defines the radius of the arcs in this radial HUD
        /// </summary>
        public double OuterRadius
        {
            get { return (double)GetValue(OuterRadiusProperty); }
            set { SetValue(OuterRadiusProperty, value); }
        }

        /// <summary>
        /// Default 30. No check relates it to OuterRadius, so a depth larger than the radius is
        /// accepted.
        /// </summary>
        public static readonly DependencyProperty ArcDepthProperty =
            DependencyProperty.Register(nameof(ArcDepth), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(30d));

        /// <summary>
        /// Defines how deep the arcs are.
        /// </summary>
        public double ArcDepth
        {
            get { return (double)GetValue(ArcDepthProperty); }
            set { SetValue(ArcDepthProperty, value); }
        }

        /// <summary>
        /// Default 6. A value of zero or less is stored without complaint.
        /// </summary>
        public static readonly DependencyProperty ArcSweepPerItemProperty =
            DependencyProperty.Register(nameof(ArcSweepPerItem), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(6d));

        /// <summary>
        /// Controls how large each item in the angular arc is.
        /// </summary>
        public double ArcSweepPerItem
        {
            get { return (double)GetValue(ArcSweepPerItemProperty); }
            set { SetValue(ArcSweepPerItemProperty, value); }
        }

        /// <summary>
        /// Default 25. The name is spelled the same in nameof and the CLR wrapper, so bindings must
        /// use this exact spelling.
        /// </summary>
        public static readonly DependencyProperty OuterRadiusButtonArcPadingProperty =
            DependencyProperty.Register(nameof(OuterRadiusButtonArcPading), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(25d));

        /// <summary>
        /// Controls the space between the control edge and the radial of the items
        /// </summary>
        public double OuterRadiusButtonArcPading
        {
            get { return (double)GetValue(OuterRadiusButtonArcPadingProperty); }
            set { SetValue(OuterRadiusButtonArcPadingProperty, value); }
        }

        /// <summary>
        /// Default 1, the smallest of the spacing defaults; DepthSpacing below defaults to 5.
        /// </summary>
        public static readonly DependencyProperty AngularSpacingProperty =
            DependencyProperty.Register(nameof(AngularSpacing), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(1d));

        public double AngularSpacing
        {
            get { return (double)GetValue(AngularSpacingProperty); }
            set { SetValue(AngularSpacingProperty, value); }
        }

        /// <summary>
        /// Default 5. Like every property here, it is not range-checked.
        /// </summary>
        public static readonly DependencyProperty DepthSpacingProperty =
            DependencyProperty.Register(nameof(DepthSpacing), typeof(double), typeof(BaseRadialHud),
                new PropertyMetadata(5d));

        public double DepthSpacing
        {
            get { return (double)GetValue(DepthSpacingProperty); }
            set { SetValue(DepthSpacingProperty, value); }
        }
    }
}
