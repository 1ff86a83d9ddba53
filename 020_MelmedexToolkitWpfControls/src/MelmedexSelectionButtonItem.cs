using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// An item of a <see cref="MelmedexSelectionButton"/>: drawn in the shape its button gives it, styled by the
    /// toolkit's theme.
    /// </summary>
    public class MelmedexSelectionButtonItem : ComboBoxItem
    {
        /// <summary>
        /// Identifies the <see cref="Shape"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShapeProperty = DependencyProperty.Register(nameof(Shape), typeof(System.Windows.Media.Geometry),
            typeof(MelmedexSelectionButtonItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        static MelmedexSelectionButtonItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSelectionButtonItem), new FrameworkPropertyMetadata(typeof(MelmedexSelectionButtonItem)));
        }

        /// <summary>
        /// Gets or sets the outline of the item (first or intermediate item of the button).
        /// </summary>
        public System.Windows.Media.Geometry Shape
        {
            get => (System.Windows.Media.Geometry)GetValue(ShapeProperty);
            set => SetValue(ShapeProperty, value);
        }
    }
}
