using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Shapes
{
    /// <summary>
    /// A filled trapezoid band between LowValue and HighValue, drawn across the full height of the
    /// perspective area.
    /// </summary>
    public class VPTrapezoid : VPTrapezoidBase
    {
        /// <summary> 
        /// Dependency property for <see cref="LowValue"/> property.
        /// </summary>
        public static readonly DependencyProperty LowValueProperty = DependencyProperty.Register(
          nameof(LowValue), typeof(double), typeof(VPTrapezoid),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="HighValue"/> property.
        /// </summary>
        public static readonly DependencyProperty HighValueProperty = DependencyProperty.Register(
          nameof(HighValue), typeof(double), typeof(VPTrapezoid),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Initializes static members of the <see cref="VPTrapezoid"/> class.
        /// </summary>
        static VPTrapezoid()
        {
            // Lets the theme pick a default style keyed to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VPTrapezoid), new FrameworkPropertyMetadata(typeof(VPTrapezoid)));
        }

        /// <summary>
        /// Gets the geometry used to draw the trapezoid.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Media.Geometry"/> that specifies the shape of the trapezoid.</returns>
        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            // The points run top-low, top-high, bottom-high, bottom-low, so the outline is a
            // single loop that does not cross itself. For example, with Minimum 0, Maximum 100, a
            // 200x100 area, vanishing point (100,-100) and values 25 to 75, the top edge runs from
            // x 75 to 125 and the bottom edge from x 150 back to 50.
            get
            {
                // Positional coordinates
                var points = new List<Point>()
                {
                    ConvertValueToTopCoordinates(LowValue),     // Low Value Top Point
                    ConvertValueToTopCoordinates(HighValue),    // High Value Top Point
                    ConvertValueToBottomCoordinates(HighValue), // High Value Bottom Point
                    ConvertValueToBottomCoordinates(LowValue),  // Low Value Bottom Point
                };

                // The figure is closed, so the last point joins back to the first.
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
    }
}
