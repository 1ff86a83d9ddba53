using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Radial
{
    /// <summary>
    /// The radial picker flyout list item.
    /// </summary>
    public class MelmedexRadialFlyoutListItem : MelmedexRadialListItem
    {
        /// <summary>
        /// The flyout property
        /// </summary>
        public static readonly DependencyProperty FlyoutProperty = DependencyProperty.Register("Flyout",
            typeof(object), typeof(MelmedexRadialFlyoutListItem),
            new PropertyMetadata(null, FlyoutPropertyChanged));

        /// <summary>
        /// The flyout template property
        /// </summary>
        public static readonly DependencyProperty FlyoutTemplateProperty = DependencyProperty.Register("FlyoutTemplate",
            typeof(DataTemplate), typeof(MelmedexRadialFlyoutListItem),
            new PropertyMetadata(null, FlyoutPropertyChanged));

        /// <summary>
        /// The flyout template selector property.
        /// </summary>
        public static readonly DependencyProperty FlyoutTemplateSelectorProperty = DependencyProperty.Register(
            "FlyoutTemplateSelector", typeof(DataTemplateSelector), typeof(MelmedexRadialFlyoutListItem),
            new PropertyMetadata(null, FlyoutPropertyChanged));

        /// <summary>
        /// The has flyout property
        /// </summary>
        public static readonly DependencyProperty HasFlyoutProperty = DependencyProperty.Register("HasFlyout",
            typeof(bool), typeof(MelmedexRadialFlyoutListItem),
            new FrameworkPropertyMetadata(false, null, HasFlyoutPropertyCoerceValue));

        /// <summary>
        /// Gets or sets the flyout.
        /// </summary>
        /// <value>
        /// The flyout.
        /// </value>
        public object Flyout
        {
            get { return GetValue(FlyoutProperty); }
            set { SetValue(FlyoutProperty, value); }
        }

        /// <summary>
        /// Gets or sets the flyout template.
        /// </summary>
        /// <value>
        /// The flyout template.
        /// </value>
        public DataTemplate FlyoutTemplate
        {
            get { return (DataTemplate) GetValue(FlyoutTemplateProperty); }
            set { SetValue(FlyoutTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the flyout template selector.
        /// </summary>
        /// <value>
        /// The flyout template selector.
        /// </value>
        public DataTemplateSelector FlyoutTemplateSelector
        {
            get { return (DataTemplateSelector) GetValue(FlyoutTemplateSelectorProperty); }
            set { SetValue(FlyoutTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has flyout.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has flyout; otherwise, <c>false</c>.
        /// </value>
        public bool HasFlyout
        {
            get { return (bool) GetValue(HasFlyoutProperty); }
            set { SetValue(HasFlyoutProperty, value); }
        }

        /// <summary>
        /// Shared change callback for Flyout, FlyoutTemplate and FlyoutTemplateSelector, so
        /// HasFlyout is recomputed whenever any of the three sources changes.
        /// </summary>
        private static void FlyoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            d.CoerceValue(HasFlyoutProperty);
        }

        /// <summary>
        /// HasFlyout ignores any value set directly; it is derived from the three flyout sources,
        /// in the order Flyout, then FlyoutTemplate, then FlyoutTemplateSelector.
        /// </summary>
        private static object HasFlyoutPropertyCoerceValue(DependencyObject d, object value)
        {
            var item = (MelmedexRadialFlyoutListItem) d;

            // A non-null Flyout counts as a flyout even when no template is given.
            if (item.Flyout != null)
            {
                return true;
            }

            // Returning false here also guarantees the selector is non-null when the next line
            // needs it.
            if ((item.FlyoutTemplate == null) && (item.FlyoutTemplateSelector == null))
            {
                return false;
            }

            // An explicit FlyoutTemplate wins over the selector; the selector is asked with the
            // current DataContext, so the result depends on the data at coercion time.
            var template = item.FlyoutTemplate ?? item.FlyoutTemplateSelector.SelectTemplate(item.DataContext, item);
            // A template with no content, or a selector that returns null, yields false.
            return (template != null) && template.HasContent;
        }
    }
}
