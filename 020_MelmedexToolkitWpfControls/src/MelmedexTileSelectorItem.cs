using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Custom listbox item used as selection item in the <see cref="MelmedexTileSelector"/>.
    /// </summary>
    public class MelmedexTileSelectorItem : ListBoxItem
    {
        /// <summary>
        /// Initializes static members of the <see cref="MelmedexTileSelectorItem"/> class.
        /// </summary>
        static MelmedexTileSelectorItem()
        {
            // Without this the tile keeps the inherited ListBoxItem style, since the theme lookup
            // uses the ListBoxItem key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTileSelectorItem),
                new FrameworkPropertyMetadata(typeof(MelmedexTileSelectorItem)));
        }
    }
}
