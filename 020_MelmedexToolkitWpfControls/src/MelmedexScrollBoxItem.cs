using System.Windows;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Represents an item of the <see cref="MelmedexScrollBox"/>.
    /// </summary>
    public class MelmedexScrollBoxItem : MelmedexComboBoxItem
    {
        static MelmedexScrollBoxItem()
        {
            // Makes WPF look up this type's own theme style instead of inheriting the base item's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexScrollBoxItem),
                new FrameworkPropertyMetadata(typeof(MelmedexScrollBoxItem)));
        }
    }
}
