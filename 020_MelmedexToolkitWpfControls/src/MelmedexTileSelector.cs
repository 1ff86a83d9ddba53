using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Custom listbox used to select tile items.
    /// </summary>
    public class MelmedexTileSelector : ListBox
    {
        /// <summary>
        /// Initializes static members of the <see cref="MelmedexTileSelector"/> class.
        /// </summary>
        static MelmedexTileSelector()
        {
            // Makes the theme style keyed by this type apply instead of the inherited ListBox
            // style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTileSelector), new FrameworkPropertyMetadata(typeof(MelmedexTileSelector)));
        }

        /// <summary>
        /// Method called to determine if the item is a <see cref="MelmedexTileSelectorItem"/>.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Plain ListBoxItems and null are not tiles, so they get wrapped too.
            return item is MelmedexTileSelectorItem;
        }

        /// <summary>
        /// Method used to create a new <see cref="MelmedexTileSelectorItem"/> as the container item.
        /// </summary>
        /// <returns>A new instance of <see cref="MelmedexTileSelectorItem"/>.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Only reached for items the check above rejected.
            return new MelmedexTileSelectorItem();
        }
    }
}
