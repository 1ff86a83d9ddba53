using System.Windows;
using System.Windows.Controls;
using Melmedex.Toolkit.Wpf.Controls.Primitives;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents a component that contains a collection of <see cref="FrameworkElement"/> objects. The collection is presented as a group at the top of an application surface.
    /// </summary>
    public class MelmedexRibbonGroup : MelmedexHeaderedItemsControl
    {
        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(MelmedexRibbonGroup), new FrameworkPropertyMetadata(Orientation.Vertical, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Initializes the <see cref="MelmedexRibbonGroup"/> class.
        /// </summary>
        static MelmedexRibbonGroup()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRibbonGroup), new FrameworkPropertyMetadata(typeof(MelmedexRibbonGroup)));
        }

        /// <summary>
        /// Gets or sets the direction in which items are laid out in a ribbon group.
        /// </summary>
        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        /// <summary>
        /// Gets the value of the orientation dependency property.
        /// </summary>
        public static Orientation GetOrientation(DependencyObject obj)
        {
            return (Orientation)obj.GetValue(OrientationProperty);
        }

        /// <summary>
        /// Sets the value of the orientation dependency property.
        /// </summary>
        public static void SetOrientation(DependencyObject obj, Orientation value)
        {
            obj.SetValue(OrientationProperty, value);
        }
    }
}
