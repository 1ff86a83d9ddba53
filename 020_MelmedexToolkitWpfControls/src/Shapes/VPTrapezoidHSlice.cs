using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Shapes
{
    /// <summary>
    /// A horizontal band of the trapezoid between LowValue and HighValue, Thickness high and
    /// centered vertically in TrapezoidSize.
    /// </summary>
    public class VPTrapezoidHSlice : VPTrapezoidBase
    {
        /// <summary> 
        /// Dependency property for <see cref="LowValue"/> property.
        /// </summary>
        public static readonly DependencyProperty LowValueProperty = DependencyProperty.Register(
          nameof(LowValue), typeof(double), typeof(VPTrapezoidHSlice),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="HighValue"/> property.
        /// </summary>
        public static readonly DependencyProperty HighValueProperty = DependencyProperty.Register(
          nameof(HighValue), typeof(double), typeof(VPTrapezoidHSlice),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="Thickness"/> property.
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty = DependencyProperty.Register(
          nameof(Thickness), typeof(double), typeof(VPTrapezoidHSlice),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Initializes static members of the <see cref="VPTrapezoidHSlice"/> class.
        /// </summary>
        static VPTrapezoidHSlice()
        {
            // Lets the theme pick a default style keyed to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VPTrapezoidHSlice), new FrameworkPropertyMetadata(typeof(VPTrapezoidHSlice)));
        }

        /// <summary>
        /// Gets the geometry used to draw the trapezoid.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Media.Geometry"/> that specifies the shape of the trapezoid.</returns>
        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            // With Height 100 and Thickness 20, the band spans y 40 to 60. Each corner follows the
            // slanted perspective edge at its own height, so the band's sides are not vertical.
            get
            {
                // Vertical coordinates (reversed Y orientation)
                double top = (TrapezoidSize.Height - Thickness) / 2.0;
                // Measured from the opposite side so the band stays centered. A Thickness larger
                // than Height makes top negative and bottom greater than Height.
                double bottom = TrapezoidSize.Height - top;

                // Positional coordinates
                var points = new List<Point>()
                {
                    ConvertValueToCoordinates(LowValue, top),       // Low Value Top Point
                    ConvertValueToCoordinates(HighValue, top),      // High Value Top Point
                    ConvertValueToCoordinates(HighValue, bottom),   // High Value Bottom Point
                    ConvertValueToCoordinates(LowValue, bottom),    // Low Value Bottom Point
                };

                // The points run top-low, top-high, bottom-high, bottom-low, so the closed outline
                // does not cross itself.
                return ConvertPointsToGeometry(points);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="double"/> value that represents the lower bound of the trapezoid.
        /// </summary>
        public double LowValue
        {
            get => (double)GetValue(LowValueProperty);
            set => SetValue(LowValueProperty, value);
        }

        /// <summary>
        /// Gets or sets a <see cref="double"/> value that represents the upper bound of the trapezoid.
        /// </summary>
        public double HighValue
        {
            get => (double)GetValue(HighValueProperty);
            set => SetValue(HighValueProperty, value);
        }

        /// <summary>
        /// Vertical height of the band, in the same units as TrapezoidSize.Height.
        /// </summary>
        public double Thickness
        {
            get => (double)GetValue(ThicknessProperty);
            set => SetValue(ThicknessProperty, value);
        }
    }
}
