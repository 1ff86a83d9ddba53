using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// An item of a radial list. Each item sets the inherited attached <see cref="ListItemProperty"/> to itself, so the
    /// elements of its content (a radial button) find the item that holds them.
    /// </summary>
    public class MelmedexRadialListItem : ListBoxItem
    {
        /// <summary>
        /// Identifies the inherited attached ListItem property: the radial list item an element lies in.
        /// </summary>
        public static readonly DependencyProperty ListItemProperty = DependencyProperty.RegisterAttached("ListItem",
            typeof(MelmedexRadialListItem), typeof(MelmedexRadialListItem),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        static MelmedexRadialListItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexRadialListItem), new FrameworkPropertyMetadata(typeof(MelmedexRadialListItem)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MelmedexRadialListItem"/> class.
        /// </summary>
        public MelmedexRadialListItem()
        {
            SetListItem(this, this);
        }

        /// <summary>
        /// Gets the radial list item the element lies in, or null.
        /// </summary>
        public static MelmedexRadialListItem GetListItem(DependencyObject element)
        {
            return (MelmedexRadialListItem) element.GetValue(ListItemProperty);
        }

        /// <summary>
        /// Sets the radial list item the element lies in.
        /// </summary>
        public static void SetListItem(DependencyObject element, MelmedexRadialListItem value)
        {
            element.SetValue(ListItemProperty, value);
        }
    }
}
