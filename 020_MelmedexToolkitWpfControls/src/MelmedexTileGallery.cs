using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    /// Implements the 'TileGallery' control which can be used as a main page for navigating between tools.
    /// </summary>
    public class MelmedexTileGallery : ListBox
    {
        #region Dependency properties

        /// <summary>
        /// The SelectedTileHeightProperty property defines the height of the selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileHeightProperty = DependencyProperty.RegisterAttached(
            "SelectedTileHeight", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(350.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The SelectedTileWidthProperty property defines the width of the selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileWidthProperty = DependencyProperty.RegisterAttached(
            "SelectedTileWidth", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(350.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The TileWidthProperty property defines the width of the default (non-selected) tile.
        /// </summary>
        public static readonly DependencyProperty TileWidthProperty = DependencyProperty.RegisterAttached(
            "TileWidth", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(140.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The TileHeightProperty property defines the height of the default (non-selected) tile.
        /// </summary>
        public static readonly DependencyProperty TileHeightProperty = DependencyProperty.RegisterAttached(
            "TileHeight", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(300.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The SelectedTileHeaderBackgroundProperty property defines the background of the tile header
        /// of the currently selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileHeaderBackgroundProperty = DependencyProperty.RegisterAttached(
            "SelectedTileHeaderBackground", typeof(Brush), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The SelectedTileHeaderHeightProperty property defines the Height of the tile header
        /// of the currently selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileHeaderHeightProperty = DependencyProperty.RegisterAttached(
            "SelectedTileHeaderHeight", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(60.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The SelectedTileIconWidthProperty property defines the Width of the icon within the tile header
        /// of the currently selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileIconWidthProperty = DependencyProperty.RegisterAttached(
            "SelectedTileIconWidth", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(70.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The TileIconWidthProperty property defines the Width of the icon within the tile header
        /// of the default (non-selected) tiles.
        /// </summary>
        public static readonly DependencyProperty TileIconWidthProperty = DependencyProperty.RegisterAttached(
            "TileIconWidth", typeof(double), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(70.0, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The SelectedTileIconBackgroundColorProperty property defines the background of the icon within the tile
        /// header of the currently selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileIconBackgroundColorProperty = DependencyProperty.RegisterAttached(
            "SelectedTileIconBackgroundColor", typeof(Brush), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The TileIconBackgroundColorProperty property defines the background of the icon within the tile header
        /// of the default (non-selected) tiles.
        /// </summary>
        public static readonly DependencyProperty TileIconBackgroundColorProperty = DependencyProperty.RegisterAttached(
            "TileIconBackgroundColor", typeof(Brush), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The SelectedTileBorderColorProperty property defines the border color of the tile header
        /// of the currently selected tile.
        /// </summary>
        public static readonly DependencyProperty SelectedTileBorderColorProperty = DependencyProperty.RegisterAttached(
            "SelectedTileBorderColor", typeof(Brush), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The TileBorderColorProperty property defines the border color of the tile header
        /// of the default (non-selected) tiles.
        /// </summary>
        public static readonly DependencyProperty TileBorderColorProperty = DependencyProperty.RegisterAttached(
            "TileBorderColor", typeof(Brush), typeof(MelmedexTileGallery),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        #endregion

        /// <summary>
        /// Runs once per type, before any instance or static member is used, so the style key is in
        /// place before the first gallery is created.
        /// </summary>
        static MelmedexTileGallery()
        {
            // Points WPF at a default style keyed by this type, not the plain ListBox style.
            // Without this, the gallery would render with the ListBox template and none of the
            // tile properties below would be used. The style itself must be supplied by a theme
            // resource dictionary for this key.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexTileGallery), new FrameworkPropertyMetadata(typeof(MelmedexTileGallery)));
        }

        /// <summary>
        /// Gets or sets the height of the selected tile.
        /// </summary>
        public double SelectedTileHeight
        {
            // Reads the effective value on this gallery. That value can be inherited from an
            // ancestor where the attached property was set, not only a value set here.
            get => (double) GetValue(SelectedTileHeightProperty);
            // A value set here becomes the local value on the gallery and is inherited by every
            // item container in it, unless a container sets its own.
            set => SetValue(SelectedTileHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the SelectedTileWidthProperty property defines the width of the selected tile.
        /// </summary>
        public double SelectedTileWidth
        {
            get => (double) GetValue(SelectedTileWidthProperty);
            set => SetValue(SelectedTileWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the TileWidthProperty property defines the width of the default (non-selected) tile.
        /// </summary>
        public double TileWidth
        {
            get => (double) GetValue(TileWidthProperty);
            set => SetValue(TileWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the TileHeightProperty property defines the height of the default (non-selected) tile.
        /// </summary>
        public double TileHeight
        {
            get => (double) GetValue(TileHeightProperty);
            set => SetValue(TileHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the background of the tile header of the currently selected tile.
        /// </summary>
        public Brush SelectedTileHeaderBackground
        {
            // Returns null unless a brush has been set or inherited, because the registered
            // default is null.
            get => (Brush) GetValue(SelectedTileHeaderBackgroundProperty);
            set => SetValue(SelectedTileHeaderBackgroundProperty, value);
        }

        /// <summary>
        /// Gets or sets the Height of the tile header of the currently selected tile.
        /// </summary>
        public double SelectedTileHeaderHeight
        {
            // Reads the effective value, which falls back to the registered default of 60 when
            // nothing is set.
            get => (double) GetValue(SelectedTileHeaderHeightProperty);
            set => SetValue(SelectedTileHeaderHeightProperty, value);
        }

        /// <summary>
        /// Gets or sets the Width of the icon within the tile header of the currently selected tile.
        /// </summary>
        public double SelectedTileIconWidth
        {
            get => (double) GetValue(SelectedTileIconWidthProperty);
            set => SetValue(SelectedTileIconWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the Width of the icon within the tile header of the default (non-selected) tiles.
        /// </summary>
        public double TileIconWidth
        {
            get => (double) GetValue(TileIconWidthProperty);
            set => SetValue(TileIconWidthProperty, value);
        }

        /// <summary>
        /// Gets or sets the background of the icon within the tile header of the currently selected tile.
        /// </summary>
        public Brush SelectedTileIconBackgroundColor
        {
            get => (Brush) GetValue(SelectedTileIconBackgroundColorProperty);
            set => SetValue(SelectedTileIconBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the background of the icon within the tile header of the default (non-selected) tiles.
        /// </summary>
        public Brush TileIconBackgroundColor
        {
            get => (Brush) GetValue(TileIconBackgroundColorProperty);
            set => SetValue(TileIconBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border color of the tile header of the currently selected tile.
        /// </summary>
        public Brush SelectedTileBorderColor
        {
            get => (Brush) GetValue(SelectedTileBorderColorProperty);
            set => SetValue(SelectedTileBorderColorProperty, value);
        }

        /// <summary>
        /// Gets or sets the border color of the tile header of the default (non-selected) tiles.
        /// </summary>
        public Brush TileBorderColor
        {
            get => (Brush) GetValue(TileBorderColorProperty);
            set => SetValue(TileBorderColorProperty, value);
        }

        #region Helper methods

        /// <summary>
        /// Gets the height of the selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Height of the selected tile.</returns>
        public static double GetSelectedTileHeight(DependencyObject obj)
        {
            // Both the static helpers and the instance properties read the same attached property,
            // so a value set through either is seen by the other. The property is registered as an
            // attached double, so the stored value is always a double and the unboxing cast holds.
            // If no value is set locally or inherited, this returns the registered default of 350.
            // A null obj throws before GetValue is reached.
            return (double)obj.GetValue(SelectedTileHeightProperty);
        }

        /// <summary>
        /// Sets the height of the selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileHeightProperty.</param>
        public static void SetSelectedTileHeight(DependencyObject obj, double value)
        {
            // Sets a local value on obj. A local value takes precedence over one inherited from an
            // enclosing gallery, and it flows on to obj's own descendants. This lets one tile, or
            // one group of tiles, be sized differently from the rest.
            obj.SetValue(SelectedTileHeightProperty, value);
        }

        /// <summary>
        /// Gets the width of the selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Width of the selected tile.</returns>
        public static double GetSelectedTileWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(SelectedTileWidthProperty);
        }

        /// <summary>
        /// Sets the width of the selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileWidthProperty.</param>
        public static void SetSelectedTileWidth(DependencyObject obj, double value)
        {
            obj.SetValue(SelectedTileWidthProperty, value);
        }

        /// <summary>
        /// Gets the width of the default (non-selected) tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Width of the default tile.</returns>
        public static double GetTileWidth(DependencyObject obj)
        {
            // The default is 140 wide, against 300 for the height, so a normal tile is a tall
            // narrow column unless both are overridden. The selected tile defaults to 350 by 350.
            return (double)obj.GetValue(TileWidthProperty);
        }

        /// <summary>
        /// Sets the width of the default (non-selected) tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the TileWidthProperty.</param>
        public static void SetTileWidth(DependencyObject obj, double value)
        {
            obj.SetValue(TileWidthProperty, value);
        }

        /// <summary>
        /// Gets the height of the default (non-selected) tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Height of the default tile.</returns>
        public static double GetTileHeight(DependencyObject obj)
        {
            // Defaults to 300. Only the width differs between normal and selected tiles unless
            // both sizes are set, because their default heights are 300 and 350.
            return (double)obj.GetValue(TileHeightProperty);
        }

        /// <summary>
        /// Sets the height of the default (non-selected) tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the TileHeightProperty.</param>
        public static void SetTileHeight(DependencyObject obj, double value)
        {
            obj.SetValue(TileHeightProperty, value);
        }

        /// <summary>
        /// Gets the background of the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Header background of the selected tile.</returns>
        public static Brush GetSelectedTileHeaderBackground(DependencyObject obj)
        {
            // The registered default is null, so nothing is painted by this brush until a style,
            // the gallery or an ancestor sets it. A null brush is a valid value here and reads
            // back as null rather than throwing.
            return (Brush)obj.GetValue(SelectedTileHeaderBackgroundProperty);
        }

        /// <summary>
        /// Sets the background of the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileHeaderBackgroundProperty.</param>
        public static void SetSelectedTileHeaderBackground(DependencyObject obj, Brush value)
        {
            obj.SetValue(SelectedTileHeaderBackgroundProperty, value);
        }

        /// <summary>
        /// Gets the height of the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Header height of the selected tile.</returns>
        public static double GetSelectedTileHeaderHeight(DependencyObject obj)
        {
            // Defaults to 60. There is no matching header-height property for normal tiles, so any
            // header height they use has to come from the template.
            return (double)obj.GetValue(SelectedTileHeaderHeightProperty);
        }

        /// <summary>
        /// Sets the height of the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileHeaderHeightProperty.</param>
        public static void SetSelectedTileHeaderHeight(DependencyObject obj, double value)
        {
            obj.SetValue(SelectedTileHeaderHeightProperty, value);
        }

        /// <summary>
        /// Gets the width of the icon within the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Icon width of the selected tile.</returns>
        public static double GetSelectedTileIconWidth(DependencyObject obj)
        {
            // Defaults to 70, the same as TileIconWidth, so by default the icon keeps its width
            // when a tile becomes selected.
            return (double)obj.GetValue(SelectedTileIconWidthProperty);
        }

        /// <summary>
        /// Sets the width of the icon within the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileIconWidthProperty.</param>
        public static void SetSelectedTileIconWidth(DependencyObject obj, double value)
        {
            obj.SetValue(SelectedTileIconWidthProperty, value);
        }

        /// <summary>
        /// Gets the width of the icon within the tile header of the default (non-selected) tiles.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Icon width of the default tiles.</returns>
        public static double GetTileIconWidth(DependencyObject obj)
        {
            return (double)obj.GetValue(TileIconWidthProperty);
        }

        /// <summary>
        /// Sets the width of the icon within the tile header of the default (non-selected) tiles.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the TileIconWidthProperty.</param>
        public static void SetTileIconWidth(DependencyObject obj, double value)
        {
            obj.SetValue(TileIconWidthProperty, value);
        }

        /// <summary>
        /// Gets the background of the icon within the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Icon background of the selected tile.</returns>
        public static Brush GetSelectedTileIconBackgroundColor(DependencyObject obj)
        {
            // Defaults to null. A brush set on the gallery is inherited by every tile, so the
            // tiles share the same Brush instance.
            return (Brush)obj.GetValue(SelectedTileIconBackgroundColorProperty);
        }

        /// <summary>
        /// Sets the background of the icon within the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileIconBackgroundColorProperty.</param>
        public static void SetSelectedTileIconBackgroundColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(SelectedTileIconBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets the background of the icon within the tile header of the default (non-selected) tiles.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Icon background of the default tiles.</returns>
        public static Brush GetTileIconBackgroundColor(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TileIconBackgroundColorProperty);
        }

        /// <summary>
        /// Sets the background of the icon within the tile header of the default (non-selected) tiles.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the TileIconBackgroundColorProperty.</param>
        public static void SetTileIconBackgroundColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(TileIconBackgroundColorProperty, value);
        }

        /// <summary>
        /// Gets the border color of the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Border color of the selected tile.</returns>
        public static Brush GetSelectedTileBorderColor(DependencyObject obj)
        {
            // Defaults to null, like all the brush properties here; a border only appears once a
            // brush is supplied.
            return (Brush)obj.GetValue(SelectedTileBorderColorProperty);
        }

        /// <summary>
        /// Sets the border color of the tile header of the currently selected tile.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the SelectedTileBorderColorProperty.</param>
        public static void SetSelectedTileBorderColor(DependencyObject obj, Brush value)
        {
            obj.SetValue(SelectedTileBorderColorProperty, value);
        }

        /// <summary>
        /// Gets the border color of the tile header of the default (non-selected) tiles.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be retrieved.</param>
        /// <returns>Border color of the default tiles.</returns>
        public static Brush GetTileBorderColor(DependencyObject obj)
        {
            return (Brush)obj.GetValue(TileBorderColorProperty);
        }

        /// <summary>
        /// Sets the border color of the tile header of the default (non-selected) tiles.
        /// </summary>
        /// <param name="obj">Dependency object for which the property needs to be set.</param>
        /// <param name="value">Value for the TileBorderColorProperty.</param>
        public static void SetTileBorderColor(DependencyObject obj, Brush value)
        {
            // Setting null is allowed and stores null as a local value. That local null still
            // overrides any brush inherited from an ancestor, which is different from clearing the
            // value.
            obj.SetValue(TileBorderColorProperty, value);
        }

        #endregion

        /// <summary>
        /// Override to return a custom container type when an item container is implicitly created.
        /// </summary>
        /// <returns>A new MelmedexTileGalleryItem.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Every generated item is wrapped in a MelmedexTileGalleryItem rather than a
            // ListBoxItem. Because all the tile properties are registered with Inherits, each
            // container picks up the gallery's values through the element tree without any
            // explicit binding. A template that expects the tile properties can therefore rely on
            // them being present on its container.
            return new MelmedexTileGalleryItem();
        }

        /// <summary>
        /// Override to check that we are not creating nested classes.
        /// </summary>
        /// <param name="item">Item to be checked.</param>
        /// <returns>Returns true if Item is MelmedexTileGalleryItem.</returns>
        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            // Items that are already MelmedexTileGalleryItem are used as their own container, so
            // no second item is wrapped around them. Any other object, including a plain
            // ListBoxItem, returns false and is wrapped by the container above.
            return item is MelmedexTileGalleryItem;
        }
    }
}
