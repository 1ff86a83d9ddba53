using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Melmedex.Toolkit.Wpf.Images
{
    /// <summary>
    /// Defines overrides for the color values within the <see cref="ImageDrawing"/> visual.
    /// </summary>
    public static class IconColorOverrides
    {
        /// <summary>
        /// Identifies the <c>IconColorOverrides.Overrides</c> WPF attached dependency property.
        /// </summary>
        public readonly static DependencyProperty OverridesProperty = DependencyProperty.RegisterAttached("Overrides", typeof(IconColorOverrideCollection), typeof(IconColorOverrides), new PropertyMetadata(null, OverridesPropertyChanged));

        /// <summary>
        /// Identifies the <c>IconColorOverrides.ResourceDictionary</c> WPF attached dependency property.
        /// </summary>
        public readonly static DependencyProperty ResourceDictionaryProperty = DependencyProperty.RegisterAttached("ResourceDictionary", typeof(ResourceDictionary), typeof(IconColorOverrides), new PropertyMetadata(null, OverridesPropertyChanged));

        /// <summary>
        /// Identifies the <c>IconColorOverrides.ColorOverrideBehaviorResourceKey</c> WPF resouce dictionary key.
        /// </summary>
        public const string ColorOverrideBehaviorResourceKey = "ColorOverrideBehaviorResourceKey";

        /// <summary>
        /// Gets the value of the attached <see cref="OverridesProperty"/> on the specified <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> for which to retrieve the attached property value.</param>
        /// <returns><see cref="IconColorOverrideCollection"/> of the overrides for the specified <see cref="DependencyObject"/>.</returns>
        public static IconColorOverrideCollection GetOverrides(DependencyObject obj)
        {
            // Returns null when no overrides are set; the cast throws if the stored value is of
            // another type.
            return (IconColorOverrideCollection)obj.GetValue(OverridesProperty);
        }

        /// <summary>
        /// Gets the value of the attached <see cref="ResourceDictionaryProperty"/> on the specified <see cref="DependencyObject"/>.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> for which to retrieve the attached property value.</param>
        /// <returns>
        /// <see cref="ResourceDictionary"/> to which icon brushes are added. 
        /// If not present, the icon brushes are added to objects <see cref="FrameworkElement"/> resources.
        /// </returns>
        public static ResourceDictionary GetResourceDictionary(DependencyObject obj)
        {
            // Null here means the behavior merges its wrapped images into the element's own
            // Resources instead.
            return (ResourceDictionary)obj.GetValue(ResourceDictionaryProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="ResourceDictionaryProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="ResourceDictionary"/> to which icon brushes are added.</param>
        public static void SetResourceDictionary(DependencyObject obj, ResourceDictionary value)
        {
            obj.SetValue(ResourceDictionaryProperty, value);
        }

        /// <summary>
        /// Sets the value of the <see cref="OverridesProperty"/> attached property, to the specified value, on the specified object.
        /// </summary>
        /// <param name="obj"><see cref="DependencyObject"/> on which to set the attached property.</param>
        /// <param name="value"><see cref="IconColorOverrideCollection"/> instance holding the overrides.</param>
        public static void SetOverrides(DependencyObject obj, IconColorOverrideCollection value)
        {
            obj.SetValue(OverridesProperty, value);
        }

        /// <summary>
        /// <see cref="IconColorOverrideCollection"/> property changed event handler. 
        /// </summary>
        /// <param name="d">Current object.</param>
        /// <param name="a">Event arguments.</param>
        private static void OverridesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs a)
        {
            // Only FrameworkElement has Resources, so the attached properties do nothing on any
            // other DependencyObject.
            if (d is FrameworkElement element)
            {
                // Remove existing behavior if available
                if (element.Resources.Contains(ColorOverrideBehaviorResourceKey))
                {
                    (element.Resources[ColorOverrideBehaviorResourceKey] as Behavior).Dispose();
                    // The old behavior is disposed before removal so its merged dictionary is
                    // taken out of the element or the provided dictionary; otherwise stale wrapped
                    // images would stay in lookup.
                    element.Resources.Remove(ColorOverrideBehaviorResourceKey);
                }

                // Add new behavior if defined
                var newOverrides = GetOverrides(element);
                // Both properties share this handler, so a change to either one rebuilds the
                // behavior from the current values of both.
                var newProvidedResources = GetResourceDictionary(element);
                // Setting Overrides to null leaves only the removal above, which clears any
                // earlier recoloring.
                if (newOverrides != null)
                {
                    // The behavior is kept in the element's Resources under a fixed key so the
                    // next change can find and dispose it.
                    var behavior = new Behavior(element, newOverrides, newProvidedResources);
                    element.Resources[ColorOverrideBehaviorResourceKey] = behavior;
                }
            }
        }

        /// <summary>
        /// Defines the behavior to use to override icon colors.
        /// </summary>
        private sealed class Behavior : FrameworkElement, IDisposable
        {
            /// <summary>
            /// Weak references let the element and dictionaries be collected even though the
            /// behavior lives in the element's own Resources.
            /// </summary>
            private readonly WeakReference<ResourceDictionary> _providedResources;
            private readonly WeakReference<ResourceDictionary> _resources;
            private readonly WeakReference<FrameworkElement> _element;
            private readonly WeakReference<ResourceDictionary> _suppliedResources;

            /// <summary>
            /// Initializes a new instance of the <see cref="Behavior"/> class.
            /// </summary>
            /// <param name="element">This <see cref="FrameworkElement"/>.</param>
            /// <param name="overrides">Collection of <see cref="IconColorOverride"/> objects to use.</param>
            /// <param name="providedResources">Resource dictionary in which to add the resulting resource.</param>
            public Behavior(FrameworkElement element, IconColorOverrideCollection overrides, ResourceDictionary providedResources)
            {
                _element = new WeakReference<FrameworkElement>(element);
                _providedResources = new WeakReference<ResourceDictionary>(providedResources);
                var resources = new ResourceDictionary();
                _resources = new WeakReference<ResourceDictionary>(resources);
                // Each override key is looked up from the element upward, so the original
                // DrawingImage must be resolvable there when the property is set.
                foreach (var resourceKey in overrides.Keys)
                {
                    var color = overrides[resourceKey];
                    // A key that does not resolve to a DrawingImage yields null, and null is still
                    // stored under that key, hiding any outer resource of the same key.
                    var resource = Wrap(element.TryFindResource(resourceKey) as DrawingImage, color);
                    resources[resourceKey] = resource;
                }

                if (providedResources != null)
                {
                    // Both dictionaries are merged into the provided one, and merged dictionaries
                    // added later win lookup, so the wrapped images take precedence over the
                    // supplied theme entries.
                    var suppliedResources = element.TryFindResource("MelmedexToolkitSuppliedThemeDictionary") as ResourceDictionary;
                    if (suppliedResources != null)
                    {
                        providedResources.MergedDictionaries.Add(suppliedResources);
                        _suppliedResources = new WeakReference<ResourceDictionary>(suppliedResources);
                    }
                    providedResources.MergedDictionaries.Add(resources);
                }
                else
                {
                    // Merging into the element's own Resources makes the wrapped images shadow
                    // same-keyed resources from ancestors.
                    element.Resources.MergedDictionaries.Add(resources);
                }
            }

            /// <summary>
            /// Wraps the provided resource within a <see cref="VisualBrush"/> and sets the mappings with the specified
            /// <see cref="IconColorOverride"/> object.
            /// </summary>
            /// <param name="resource"><see cref="ImageSource"/> to wrap within the <see cref="VisualBrush"/>.</param>
            /// <param name="colors"><see cref="IconColorOverride"/> defining the color overrides.</param>
            /// <returns><see cref="ImageSource"/> defining the overrides on the input image.</returns>
            private static ImageSource Wrap(ImageSource resource, IconColorOverride colors)
            {
                // A null value means that there was no resource found for the specified resource key.
                if (resource == null)
                {
                    return null;
                }

                // Cloning the image improves performance for multiple uses of the same DrawingImage
                var image = resource.Clone();

                // The brushes go into this Image's Resources so the image's dynamic brush lookups
                // resolve to the overrides before reaching app-level defaults.
                var b = new Image
                {
                    Source = image
                };
                // A null channel leaves that brush to be resolved from ancestors, so only the set
                // channels are recolored.
                if (colors.PrimaryColor != null)
                {
                    b.Resources[BrushKeys.IconPrimaryBrushKey] = colors.PrimaryColor;
                }
                if (colors.PrimaryShadowColor != null)
                {
                    b.Resources[BrushKeys.IconPrimaryShadowBrushKey] = colors.PrimaryShadowColor;
                }
                if (colors.AccentColor != null)
                {
                    b.Resources[BrushKeys.IconAccentBrushKey] = colors.AccentColor;
                }
                if (colors.AccentShadowColor != null)
                {
                    b.Resources[BrushKeys.IconAccentShadowBrushKey] = colors.AccentShadowColor;
                }
                if (colors.SecondAccentColor != null)
                {
                    b.Resources[BrushKeys.IconSecondAccentBrushKey] = colors.SecondAccentColor;
                }
                if (colors.SecondAccentShadowColor != null)
                {
                    b.Resources[BrushKeys.IconSecondAccentShadowBrushKey] = colors.SecondAccentShadowColor;
                }

                var vb = new VisualBrush
                {
                    Visual = b,
                };
                // The rectangle uses the source image's size so the new DrawingImage keeps the
                // original width and height, for example 16 by 16.
                var dr = new RectangleGeometry(new Rect(0, 0, image.Width, image.Height));
                var grp = new GeometryDrawing
                {
                    Brush = vb,
                    Geometry = dr,
                };
                return new DrawingImage
                {
                    Drawing = grp
                };
            }

            /// <summary>
            /// Dispose behavior.
            /// </summary>
            public void Dispose()
            {
                // Either target may already be gone; removal is attempted on whichever
                // dictionaries still exist.
                _element.TryGetTarget(out var element);
                _providedResources.TryGetTarget(out var providedResources);
                _resources.TryGetTarget(out var resources);

                if (resources != null)
                {
                    // The same dictionary is removed from both places because the constructor
                    // added it to only one of them.
                    element?.Resources.MergedDictionaries.Remove(resources);
                    providedResources?.MergedDictionaries.Remove(resources);
                }

                if (_suppliedResources != null && _suppliedResources.TryGetTarget(out var suppliedResources))
                {
                    providedResources?.MergedDictionaries.Remove(suppliedResources);
                }
            }
        }
    }
}
