using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls.Geometry.TransitionShapes
{
    /// <summary>
    /// A shape that morphs from an initial to a final outline: <see cref="Geometry"/> is the outline at
    /// <see cref="TransitionFactor"/> (0 the initial outline, 1 the final one), rebuilt by <see cref="UpdateShape"/>
    /// whenever the factor changes.
    /// </summary>
    public abstract class TransitionShape : DependencyObject
    {
        /// <summary>
        /// Identifies the <see cref="TransitionFactor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty TransitionFactorProperty = DependencyProperty.Register(nameof(TransitionFactor), typeof(double),
            typeof(TransitionShape), new PropertyMetadata(0.0, OnShapePropertyChanged));

        private static readonly DependencyPropertyKey GeometryPropertyKey = DependencyProperty.RegisterReadOnly(nameof(Geometry),
            typeof(System.Windows.Media.Geometry), typeof(TransitionShape), new PropertyMetadata(null));

        /// <summary>
        /// Identifies the <see cref="Geometry"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty GeometryProperty = GeometryPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets or sets how far the shape has morphed, from 0 (initial) to 1 (final).
        /// </summary>
        public double TransitionFactor
        {
            get => (double)GetValue(TransitionFactorProperty);
            set => SetValue(TransitionFactorProperty, value);
        }

        /// <summary>
        /// Gets the outline of the shape at the current <see cref="TransitionFactor"/>.
        /// </summary>
        public System.Windows.Media.Geometry Geometry
        {
            get => (System.Windows.Media.Geometry)GetValue(GeometryProperty);
            protected set => SetValue(GeometryPropertyKey, value);
        }

        /// <summary>
        /// Rebuilds <see cref="Geometry"/> for the current <see cref="TransitionFactor"/>.
        /// </summary>
        public abstract void UpdateShape();

        /// <summary>
        /// Rebuilds the shape when a property it is made from changes.
        /// </summary>
        protected static void OnShapePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TransitionShape)d).UpdateShape();
        }
    }
}
