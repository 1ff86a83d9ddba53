using System.Windows;
using System.Windows.Controls;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// The container of an item of a <see cref="MelmedexTileGallery"/>: a list box item that takes the gallery's tile
    /// properties through inheritance and is drawn by the default style keyed by its own type.
    /// </summary>
    public class MelmedexTileGalleryItem : ListBoxItem
    {
        static MelmedexTileGalleryItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTileGalleryItem), new FrameworkPropertyMetadata(typeof(MelmedexTileGalleryItem)));
        }
    }
}
