/*
 * Shows one or more images by turning Source or ResourceKey into a list of child elements that
 * becomes the ItemsSource. The ItemsSource metadata gets a coerce callback that discards whatever
 * value is assigned and returns a freshly built list. OnPropertyChanged re-runs that coercion
 * whenever Source or ResourceKey changes, so those two properties drive the items. Each built
 * child binds its stretch, alignment, margin or maximum size back to this control, so later
 * changes to those properties reach existing children without a rebuild. GetImageFromKey is also
 * called by MelmedexImageLayer, and AreEqual compares two controls by their built items and their
 * inputs.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;

using Melmedex.Toolkit.Wpf.Controls.Automation;
using Melmedex.Toolkit.Wpf.Controls.Converters;
using Melmedex.Toolkit.Wpf.Extensions.Images;

using Binding = System.Windows.Data.Binding;

#endregion

namespace Melmedex.Toolkit.Wpf.Controls
{
    /// <summary>
    ///   Represents a  control that displays one or more images.
    /// </summary>
    public class MelmedexImage : ItemsControl
    {
        #region Fields

        /// <summary>Identifies the <see cref="ResourceKey"/> dependency property.</summary>
        public static readonly DependencyProperty ResourceKeyProperty = DependencyProperty.Register("ResourceKey", typeof(object), typeof(MelmedexImage), new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="Source"/> dependency property.</summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(object), typeof(MelmedexImage), new FrameworkPropertyMetadata(null));

        /// <summary>Identifies the <see cref="Stretch"/> dependency property.</summary>
        public static readonly DependencyProperty StretchProperty = DependencyProperty.Register("Stretch", typeof(Stretch), typeof(MelmedexImage), new FrameworkPropertyMetadata(Stretch.Uniform));

        static MelmedexImage()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MelmedexImage), new FrameworkPropertyMetadata(typeof(MelmedexImage)));
            // The coerce callback ignores the incoming value, so an ItemsSource set from XAML or
            // code is replaced by the list built from Source and ResourceKey.
            ItemsSourceProperty.OverrideMetadata(typeof(MelmedexImage), new FrameworkPropertyMetadata(null, null, ItemsSourcePropertyCoerceValue));
        }

        #endregion Fields

        #region Properties

        /// <summary>Gets or sets a <see cref="Stretch"/> that describes how this  should be stretched to fit its allocated space.</summary>
        public Stretch Stretch
        {
            get => (Stretch)GetValue(StretchProperty);
            set => SetValue(StretchProperty, value);
        }

        /// <summary>Gets or sets a <see cref="object"/> that is the resource key.</summary>
        public object ResourceKey
        {
            get => GetValue(ResourceKeyProperty);
            set => SetValue(ResourceKeyProperty, value);
        }

        /// <summary>Gets or sets a <see cref="object"/> that is the source.</summary>
        public object Source
        {
            get => GetValue(SourceProperty);
            set => SetValue(SourceProperty, value);
        }

        #endregion Properties

        #region Methods

        /// <summary>
        ///   Gets an image <see cref="Image"/> with <see cref="Image.Source"/> bound by a <see cref="Binding"/>
        ///   or a resource reference, depending on the type of the specified key.
        /// </summary>
        /// <param name="key">
        ///   A collection of <see cref="ImageGeometryColor"/>, a <see cref="Color"/> or a resource key that represents the
        ///   <see cref="Image.Source"/>.
        /// </param>
        /// <returns>
        ///   A new <see cref="Image"/>.
        /// </returns>
        public static Image GetImageFromKey(object key)
        {
            var image = new Image();
            // The geometry-colour list check comes first because such a list is drawn by the
            // converter rather than looked up as a resource.
            if (key is IEnumerable<ImageGeometryColor> || key is Color || key is System.Drawing.Color)
            {
                // With no Path, the binding hands the key itself to the converter, which produces
                // the ImageSource.
                var binding = new Binding { Source = key, Converter = new ColorToImageSourceConverter() };
                image.SetBinding(Image.SourceProperty, binding);
            }
            else if (key != null)
            {
                // Any other non-null key is looked up as a dynamic resource, so the image follows
                // later changes to the resource stored under that key.
                image.SetResourceReference(Image.SourceProperty, key);
            }
            else
            {
                // A null key leaves Source without a value, giving an Image that shows nothing.
                image.SetValue(Image.SourceProperty, DependencyProperty.UnsetValue);
            }
            return image;
        }

        /// <summary>
        ///   Verifies the <see cref="Source"/>s and the <see cref="ResourceKey"/>s are equal.
        /// </summary>
        /// <param name="image1">Image 1</param>
        /// <param name="image2">Image 2</param>
        /// <returns>
        ///   <c>true</c> if the two <see cref="MelmedexImage"/> instance<see cref="Source"/>s and the
        ///   <see cref="ResourceKey"/>s are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool AreEqual(MelmedexImage image1, MelmedexImage image2)
        {
            if (image1 == null || image2 == null)
                return false;

            var items1 = image1.ItemsSource;
            var items2 = image2.ItemsSource;
            if (items1 == null || items2 == null)
                return false;

            // The items are the elements built by GetItems. A control whose inputs produced
            // nothing has zero items and is never equal to anything, not even to another empty
            // control.
            var sourceCount1 = items1.Cast<object>().Count();
            var sourceCount2 = items2.Cast<object>().Count();
            if (sourceCount1 <= 0 || sourceCount2 <= 0 || sourceCount1 != sourceCount2)
                return false;

            var source1 = image1.Source;
            var source2 = image2.Source;

            var key1 = image1.ResourceKey;
            var key2 = image2.ResourceKey;
            // These four checks reject a pair where one side lacks an input the other has, unless
            // both sides still share the other input. For example, image1 with only Source and
            // image2 with only ResourceKey fails here, because key2 is set but source2 is null.
            if (key1 == null && key2 != null)
            {
                if (source1 == null || source2 == null)
                    return false;
            }

            if (key1 != null && key2 == null)
            {
                if (source1 == null || source2 == null)
                    return false;
            }

            if (source1 == null && source2 != null)
            {
                if (key1 == null || key2 == null)
                    return false;
            }

            if (source1 != null && source2 == null)
            {
                if (key1 == null || key2 == null)
                    return false;
            }

            // Begin Source verification
            if (source1 is IEnumerable enumerable1 && source2 is IEnumerable enumerable2)
            {
                // Only ImageSource elements are counted, so both enumerables need the same
                // positive number of them; a string Source yields none and fails. When this branch
                // completes, the key branches below are skipped and the method returns true
                // without comparing ResourceKey.
                IEnumerable<ImageSource> candidates1 = enumerable1.OfType<ImageSource>();
                IEnumerable<ImageSource> candidates2 = enumerable2.OfType<ImageSource>();
                int candidateCount1 = candidates1.Count();
                int candidateCount2 = candidates2.Count();
                if (candidateCount1 <= 0 || candidateCount2 <= 0 || candidateCount1 != candidateCount2)
                    return false;

                foreach (ImageSource imageSource in candidates1)
                {
                    // Matching is by presence, not by count. Each element of the first list only
                    // needs some Equals match in the second, so [a, a, b] and [a, b, b] pass.
                    if (imageSource != null && !candidates2.Any(imgSrc => imgSrc != null && imageSource.Equals(imgSrc)))
                        return false;
                }
            }
            else if (source1 is ImageSource isource1 && source2 is ImageSource isource2)
            {
                // Two single sources decide the result alone, and the keys are not looked at.
                return isource1.Equals(isource2);
            }
            // End Source verification

            // Begin ResourceKey verification
            else if (key1 is IEnumerable<ImageGeometryColor> igc1 && key2 is IEnumerable<ImageGeometryColor> igc2)
            {
                // Reached only when the sources are neither both enumerables nor both ImageSource.
                // Two geometry-colour lists must have the same positive length.
                var count1 = igc1.Count();
                var count2 = igc2.Count();
                if (count1 <= 0 || count2 <= 0 || count1 != count2)
                    return false;

                foreach (ImageGeometryColor geometryColor in igc1)
                {
                    // An entry matches when its colour is equal and AreGeometryEqual holds.
                    // Entries with a null geometry never match, because that helper returns false
                    // for null.
                    if (geometryColor != null && !igc2.Any(gc => gc != null && geometryColor.Color.Equals(gc.Color) && AreGeometryEqual(gc.Geometry, geometryColor.Geometry)))
                        return false;
                }
            }
            else if (key1 is IEnumerable<ImageLayerDefinition> ild1 && key2 is IEnumerable<ImageLayerDefinition> ild2)
            {
                var count1 = ild1.Count();
                var count2 = ild2.Count();
                if (count1 <= 0 || count2 <= 0 || count1 != count2)
                    return false;

                foreach (ImageLayerDefinition imageLayer in ild1)
                {
                    if (imageLayer != null && !ild2.Any(il => il != null && imageLayer.Equals(il)))
                        return false;
                }
            }
            else if (key1 is IEnumerable ie1 && key2 is IEnumerable ie2)
            {
                // A string key is IEnumerable, so two string keys land here and are compared
                // character by character by presence; for example, "ab" and "ba" pass.
                IEnumerable<object> keys1 = ie1.Cast<object>();
                IEnumerable<object> keys2 = ie2.Cast<object>();
                int keyCount1 = keys1.Count();
                int keyCount2 = keys2.Count();
                if (keyCount1 <= 0 || keyCount2 <= 0 || keyCount1 != keyCount2)
                    return false;

                foreach (var key in keys1)
                {
                    if (key != null && !keys2.Any(o => o != null && o.Equals(key)))
                        return false;
                }
            }
            else if (key1 != null && key2 != null)
            {
                // If only one key is set, no key check runs. The earlier checks have then already
                // required both sources to be set.
                if (!key1.Equals(key2))
                    return false;
            }
            // End ResourceKey verification

            return true;
        }

        private static bool AreGeometryEqual(System.Windows.Media.Geometry geom1, System.Windows.Media.Geometry geom2)
        {
            if (geom1 == null || geom2 == null)
                return false;

            // Geometries count as equal when their bounding rectangles and their areas match
            // exactly; no point-by-point comparison is made.
            return geom1.Bounds == geom2.Bounds && geom1.GetArea() == geom2.GetArea();
        }

        private static object ItemsSourcePropertyCoerceValue(DependencyObject d, object value)
        {
            var image = (MelmedexImage)d;
            // The result is always a new list from GetItems, whatever value was assigned.
            return image.GetItems();
        }

        /// <summary><see cref="FrameworkElement.OnPropertyChanged"/>.</summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == SourceProperty || e.Property == ResourceKeyProperty)
            {
                // Recomputes ItemsSource from the new inputs before the base handler runs.
                CoerceValue(ItemsSourceProperty);
            }

            base.OnPropertyChanged(e);
        }

        private List<FrameworkElement> GetItems()
        {
            var images = new List<FrameworkElement>();

            // Source takes precedence over ResourceKey. Strings are excluded because they are
            // IEnumerable of char. Cast throws InvalidCastException during AddRange if any element
            // is not an ImageSource.
            if (Source is IEnumerable enumerable && !(Source is string))
            {
                images.AddRange(enumerable.Cast<ImageSource>().Select(s => GetImageFromSource(s)));
            }
            else if (Source is ImageSource source)
            {
                images.Add(GetImageFromSource(source));
            }
            else if (ResourceKey is IEnumerable<ImageGeometryColor> geometryColors)
            {
                // The whole geometry-colour list is passed as a single key and yields one image.
                // This branch must come before the generic IEnumerable branch, or each entry would
                // become a separate key.
                images.Add(GetBoundImageFromKey(geometryColors));
            }
            else if (ResourceKey is IEnumerable keys && !(ResourceKey is string))
            {
                // Each element becomes its own key: ImageLayerDefinition elements become layers,
                // and all others go through GetImageFromKey.
                images.AddRange(keys.Cast<object>().Select(k => GetBoundImageFromKey(k)));
            }
            else if (ResourceKey != null)
            {
                images.Add(GetBoundImageFromKey(ResourceKey));
            }

            foreach (FrameworkElement image in images)
            {
                // Children follow the control's HorizontalContentAlignment and use its Padding as
                // their margin, so changes to either take effect without rebuilding the items.
                var bindingHorizontal = new Binding { Path = new PropertyPath(HorizontalContentAlignmentProperty), Source = this };
                image.SetBinding(HorizontalAlignmentProperty, bindingHorizontal);

                var bindingPadding = new Binding { Path = new PropertyPath(PaddingProperty), Source = this };
                image.SetBinding(MarginProperty, bindingPadding);
            }

            return images;
        }

        private Image GetImageFromSource(ImageSource source)
        {
            var image = new Image { Source = source };
            // Binding Stretch, rather than copying it, keeps existing images in step when the
            // control's Stretch changes.
            var bindingStretch = new Binding { Path = new PropertyPath(StretchProperty), Source = this };
            image.SetBinding(Image.StretchProperty, bindingStretch);
            return image;
        }

        private FrameworkElement GetBoundImageFromKey(object key)
        {
            // A layer definition gets a MelmedexImageLayer whose MaxWidth and MaxHeight follow
            // this control's values instead of a Stretch binding.
            if (key is ImageLayerDefinition imageLayer)
            {
                var image = new MelmedexImageLayer(imageLayer);
                var bindingWidth = new Binding { Path = new PropertyPath(MaxWidthProperty), Source = this };
                var bindingHeight = new Binding { Path = new PropertyPath(MaxHeightProperty), Source = this };
                image.SetBinding(FrameworkElement.MaxWidthProperty, bindingWidth);
                image.SetBinding(FrameworkElement.MaxHeightProperty, bindingHeight);
                return image;
            }
            else
            {
                var image = GetImageFromKey(key);
                var bindingStretch = new Binding { Path = new PropertyPath(StretchProperty), Source = this };
                image.SetBinding(Image.StretchProperty, bindingStretch);
                return image;
            }
        }

        #endregion

        /// <summary><see cref="FrameworkElement.OnCreateAutomationPeer"/>.</summary>
        protected override AutomationPeer OnCreateAutomationPeer()
        {
            // Supplies the control's own automation peer for UI Automation clients.
            return new MelmedexImageAutomationPeer(this);
        }
    }
}
