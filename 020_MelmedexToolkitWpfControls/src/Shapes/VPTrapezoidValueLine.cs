using System.Windows;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls.Shapes
{
    /// <summary>
    /// A single line marking Value, drawn from the bottom edge upward along the perspective slant
    /// of that value.
    /// </summary>
    public class VPTrapezoidValueLine : VPTrapezoidBase
    {
        /// <summary> 
        /// Dependency property for <see cref="Value"/> property.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
          nameof(Value), typeof(double), typeof(VPTrapezoidValueLine),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary> 
        /// Dependency property for <see cref="LineHeight"/> property.
        /// </summary>
        public static readonly DependencyProperty LineHeightProperty = DependencyProperty.Register(
          nameof(LineHeight), typeof(double), typeof(VPTrapezoidValueLine),
          new FrameworkPropertyMetadata((double)0, FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>
        /// Initializes static members of the <see cref="VPTrapezoidValueLine"/> class.
        /// </summary>
        static VPTrapezoidValueLine()
        {
            // Lets the theme pick a default style keyed to this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(VPTrapezoidValueLine), new FrameworkPropertyMetadata(typeof(VPTrapezoidValueLine)));
        }

        /// <summary>
        /// Gets the geometry used to draw the value line.
        /// </summary>
        /// <returns>A <see cref="System.Windows.Media.Geometry"/> that specifies the value line.</returns>
        protected override System.Windows.Media.Geometry DefiningGeometry
        {
            get
            {
                // Positional coordinates
                var ptBottom = ConvertValueToBottomCoordinates(Value);
                // The upper end sits LineHeight above the bottom edge. A LineHeight equal to
                // Height reaches the top edge, and 0 draws a zero-length line.
                var ptTop = ConvertValueToCoordinates(Value, TrapezoidSize.Height - LineHeight);
                return new LineGeometry(ptBottom, ptTop);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="double"/> value that represents the value the control.
        /// </summary>
        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Length of the line measured vertically from the bottom edge.
        /// </summary>
        public double LineHeight
        {
            get => (double)GetValue(LineHeightProperty);
            set => SetValue(LineHeightProperty, value);
        }
    }
}
