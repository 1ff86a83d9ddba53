/*
 * Hosts each item in a MelmedexSparklineSliderMarkItem: items that already are one serve as their
 * own container, and any other item is wrapped in a new one.
 */
using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls.Visualization
{
    public class MelmedexSparklineSliderMarkItemsControl : ItemsControl
    {
        static MelmedexSparklineSliderMarkItemsControl()
        {
            // Makes WPF look up the theme style keyed by this type instead of inheriting
            // ItemsControl's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSparklineSliderMarkItemsControl), new FrameworkPropertyMetadata(typeof(MelmedexSparklineSliderMarkItemsControl)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MelmedexSparklineSliderMarkItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MelmedexSparklineSliderMarkItem;
        }
    }
}
