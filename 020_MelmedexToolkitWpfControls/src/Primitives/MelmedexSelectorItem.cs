/*
 * Base content control for selectable items, whose static constructor turns off tab stops by
 * default and makes instances look up a default style keyed to their own type.
 */
namespace Melmedex.Toolkit.Wpf.Controls.Primitives
{
    using System.Windows.Controls;
    using System.Windows;

    /// <summary>
    /// Represents a base class for selectable content items.
    /// </summary>
    public class MelmedexSelectorItem : ContentControl
    {
        static MelmedexSelectorItem()
        {
            IsTabStopProperty.OverrideMetadata(typeof(MelmedexSelectorItem), new FrameworkPropertyMetadata(false));
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexSelectorItem), new FrameworkPropertyMetadata(typeof(MelmedexSelectorItem)));
        }
    }
}
